using System;
using System.ComponentModel.DataAnnotations;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Représente un enregistrement de la table DOCUMENT_COMPTE.
	/// </summary>
	[BRIDATOAttributTableBdd("DOCUMENT_COMPTE", false, false)]
	public  class BRIDATOEnrDocument_compte : BRIDATOEnr
	{
		#region Constructeur
		/// <summary>
		/// New records start with "" for every string and default values for everything else.
		/// </summary>
		public BRIDATOEnrDocument_compte() : base()
		{
		}
		#endregion Constructeur
		
		#region Methodes Publiques
		/// <summary>
		/// Retourne la table à laquelle appartient ce type d'enregistrement.
		/// </summary> 
		public override System.Type getTypeBRIDATOTable() 
		{
			// Links this record type back to its table class. It must stay consistent with
			// BRIDATOTableDocument_compte.getTypeEnregistrement.
			return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableDocument_compte); 
		}
		#endregion Methodes Publiques

		#region Proprietes
		/// <summary>
		/// Nom originale de la propriété : DCPT_CODE.
		 /// </summary>
		[BRIDATOAttributRubriqueBdd("DCPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cSqlParamDef)]

		private int private_iId;
		public int iId
		{
			get  { return private_iId; }
			// A change is logged only when the value differs, so setting the same value again
			// leaves the record unmarked.
			set { if(value != private_iId){private_iId = value;  AjouteHistoriqueModification("private_iId");}}
		}


		/// <summary>
		/// Nom originale de la propriéte : CPT_CODE. 
		/// La valeur max autorisée de la propriété est 13 caractères.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cSqlParamDef, true, false, 1, 13)]
		private string private_sCptCode = "";
		public string sCptCode
		{
			get  { return private_sCptCode; }
			set 
			{
				// Null is stored as "", so sCptCode never returns null.
				if(string.IsNullOrEmpty(value)){ value = "";}
				// The comparison runs before truncation. A long value whose first 13 characters
				// equal the stored value is still logged as a change.
				if(value != private_sCptCode) 
				{
					// Longer values are cut silently instead of rejected. For example, a
					// 20-character code keeps its first 13 characters.
					if(!string.IsNullOrEmpty(value) && value.Length > 13){value = value.Substring(0, 13);}
					private_sCptCode = value;  
					AjouteHistoriqueModification("private_sCptCode");
				}
			}
		}


		/// <summary>
		/// Nom originale de la propriété : DAA_ID.
		 /// </summary>
		[BRIDATOAttributRubriqueBdd("DAA_ID", false, "0")]

		private int private_iDaaId;
		public int iDaaId
		{
			get  { return private_iDaaId; }
			set { if(value != private_iDaaId){private_iDaaId = value;  AjouteHistoriqueModification("private_iDaaId");}}
		}


		/// <summary>
		/// Nom originale de la propriéte : ARBOGED_CH. 
		/// La valeur max autorisée de la propriété est 255 caractères.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ARBOGED_CH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cSqlParamDef, true, false, 1, 255)]
		private string private_sArbogedCh = "";
		public string sArbogedCh
		{
			get  { return private_sArbogedCh; }
			set 
			{
				if(string.IsNullOrEmpty(value)){ value = "";}
				if(value != private_sArbogedCh) 
				{
					if(!string.IsNullOrEmpty(value) && value.Length > 255){value = value.Substring(0, 255);}
					private_sArbogedCh = value;  
					AjouteHistoriqueModification("private_sArbogedCh");
				}
			}
		}


		/// <summary>
		/// Nom originale de la propriéte : DCPT_LIB. 
		/// La valeur max autorisée de la propriété est 200 caractères.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DCPT_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cSqlParamDef, true, false, 1, 200)]
		private string private_sLib = "";
		public string sLib
		{
			get  { return private_sLib; }
			set 
			{
				if(string.IsNullOrEmpty(value)){ value = "";}
				if(value != private_sLib) 
				{
					if(!string.IsNullOrEmpty(value) && value.Length > 200){value = value.Substring(0, 200);}
					private_sLib = value;  
					AjouteHistoriqueModification("private_sLib");
				}
			}
		}


		/// <summary>
		/// Nom originale de la propriété : DCPT_DATE.
		 /// </summary>
		[BRIDATOAttributRubriqueBdd("DCPT_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cSqlParamDef, true, false, 1, 8)]

		private DateTime private_dDate;
		public DateTime dDate
		{
			get  { return private_dDate; }
			set { if(value != private_dDate){private_dDate = value;  AjouteHistoriqueModification("private_dDate");}}
		}


		/// <summary>
		/// Nom originale de la propriété : DOC_INCLUS_DA.
		 /// </summary>
		[BRIDATOAttributRubriqueBdd("DOC_INCLUS_DA", false, "false")]

		private bool private_bDocInclusDa;
		public bool bDocInclusDa
		{
			get  { return private_bDocInclusDa; }
			set { if(value != private_bDocInclusDa){private_bDocInclusDa = value;  AjouteHistoriqueModification("private_bDocInclusDa");}}
		}
		#endregion Proprietes
	}
}

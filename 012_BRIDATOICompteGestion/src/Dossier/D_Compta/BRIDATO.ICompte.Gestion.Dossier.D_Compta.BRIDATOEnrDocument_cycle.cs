using System;
using System.ComponentModel.DataAnnotations;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Représente un enregistrement de la table DOCUMENT_CYCLE.
	/// </summary>
	[BRIDATOAttributTableBdd("DOCUMENT_CYCLE", false, false)]
	public  class BRIDATOEnrDocument_cycle : BRIDATOEnr
	{
		#region Constructeur
		/// <summary>
		/// Strings start as "" and flags start as false.
		/// </summary>
		public BRIDATOEnrDocument_cycle() : base()
		{
		}
		#endregion Constructeur
		
		#region Methodes Publiques
		/// <summary>
		/// Retourne la table à laquelle appartient ce type d'enregistrement.
		/// </summary> 
		public override System.Type getTypeBRIDATOTable() 
		{
			// Must name the table class that uses this record type.
			return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableDocument_cycle); 
		}

		/// <summary>
		/// Gives the numeric key as text. For example, 42 gives "42".
		/// </summary>
		public override string ToString()
		{
			return iId.ToString();
		}

		#endregion Methodes Publiques

		#region Proprietes
		/// <summary>
		/// Nom originale de la propriété : DOC_CODE.
		 /// </summary>
		[BRIDATOAttributRubriqueBdd("DOC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.cSqlParamDef)]

		
		private int private_iId;
		
		public int iId
		{
			get  { return private_iId; }
			// The change is logged only when the value differs.
			set {if(value != private_iId){private_iId = value;  AjouteHistoriqueModification("private_iId");}  }
		}


		/// <summary>
		/// Nom originale de la propriéte : DOC_CHEMIN. 
		/// La valeur max autorisée de la propriété est 255 caractères.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DOC_CHEMIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cSqlParamDef, true, false, 1, 255)]
		private string private_sChemin = "";
		public string sChemin
		{
			get  { return private_sChemin; }
			set 
			{
				if(string.IsNullOrEmpty(value)){ value = "";}
				if(value != private_sChemin) 
				{
					if(!string.IsNullOrEmpty(value) && value.Length > 255){value = value.Substring(0, 255);}
					private_sChemin = value;  
					AjouteHistoriqueModification("private_sChemin");
				}
			}
		}


		/// <summary>
		/// Nom originale de la propriéte : CYC_CODE. 
		/// La valeur max autorisée de la propriété est 1 caractères.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CYC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cSqlParamDef, true, false, 1, 1)]
		private string private_sCycCode = "";
		public string sCycCode
		{
			get  { return private_sCycCode; }
			set 
			{
				// Null is stored as "", so sCycCode never returns null.
				if(string.IsNullOrEmpty(value)){ value = "";}
				if(value != private_sCycCode) 
				{
					// Anything longer is cut to its first character. For example, "AB" is stored
					// as "A".
					if(!string.IsNullOrEmpty(value) && value.Length > 1){value = value.Substring(0, 1);}
					private_sCycCode = value;  
					AjouteHistoriqueModification("private_sCycCode");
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
		/// Nom originale de la propriété : DOC_MODELE_GED.
		 /// </summary>
		[BRIDATOAttributRubriqueBdd("DOC_MODELE_GED", false, "false")]

		private bool private_bModeleGed;
		public bool bModeleGed
		{
			get  { return private_bModeleGed; }
			set { if(value != private_bModeleGed){private_bModeleGed = value;  AjouteHistoriqueModification("private_bModeleGed");}}
		}


		/// <summary>
		/// Nom originale de la propriété : DOC_INCLUS_DA.
		 /// </summary>
		[BRIDATOAttributRubriqueBdd("DOC_INCLUS_DA", false, "false")]

		private bool private_bInclusDa;
		public bool bInclusDa
		{
			get  { return private_bInclusDa; }
			set { if(value != private_bInclusDa){private_bInclusDa = value;  AjouteHistoriqueModification("private_bInclusDa");}}
		}
		#endregion Proprietes
	}
}

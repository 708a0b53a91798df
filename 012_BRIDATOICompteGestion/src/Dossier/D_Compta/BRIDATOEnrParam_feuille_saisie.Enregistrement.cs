using System;
using BRIDATO.SQL;
//--------------------------------------------
// Table PARAM_FEUILLE_SAISIE (DOSSIER)
//--------------------------------------------

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	[BRIDATOAttributTableBdd("PARAM_FEUILLE_SAISIE", false, false)]
	public class BRIDATOEnrParam_feuille_saisie : BRIDATOEnr
	{
		#region variables
		/// <summary>
		/// Autoincremented key; it keeps 0 until the base class saves the row, so 0 is taken as
		/// "not yet saved".
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PFS_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTOINCREMENT, true, false, 1, 0)]
		private int		private_iId				= 0;	// PFS : Code feuille de saisie
		[BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
		private string	private_sCptCode		= "";	// CPT : Code compte général
		[BRIDATOAttributRubriqueBdd("PFS_TITRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 30)]
		private string	private_sTitre			= "";	// PFS : Titre
		[BRIDATOAttributRubriqueBdd("PFS_ORDRE", false, "0", true, false, 1, 0)]
		private int 	private_iOrdre			= 0;	// PFS : N° d'ordre dans la liste de la fenêtre
		[BRIDATOAttributRubriqueBdd("PFS_TYPE", false, "false", true, false, 1, 0)]
		private bool	private_bType			= false;	// PFS : true=saisie simple, false=saisie par compte

		#endregion
		//---------- Constructeur --------------------------
		public BRIDATOEnrParam_feuille_saisie()
			: base ()
		{
		}
		//---------- Retourne le type de la table ----------
		public override Type getTypeBRIDATOTable()
		{
			return (typeof (BRIDATOTableParam_feuille_saisie));
		}
		//----------Fonction --------------------------
		public override string ToString()
		{
			// The text form is only the key, so every unsaved record shows "0".
			return private_iId.ToString();
		}

		#region propriétés
		//---------- Saisie du champ PFS_CODE : Code feuille de saisie ----------
		public int iId
		{
			get {return private_iId;}
			set 
			{
				// The change is logged only when the value differs, so setting the same value
				// again leaves the history untouched.
				if (value != private_iId)
				{
					private_iId  = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}
		//---------- Saisie du champ PFS_ORDRE : N° d'ordre dans la liste de la fenêtre ----------
		public int iOrdre
		{
			get {return private_iOrdre;}
			set 
			{
				if (value != private_iOrdre)
				{
					private_iOrdre  = value;
					AjouteHistoriqueModification("private_iOrdre");
				}
			}
		}
		//---------- Saisie du champ CPT_CODE : Code compte général ----------
		public string sCptCode
		{
			get {return private_sCptCode;}
			set 
			{
				// Null becomes "" before the compare, so the field is never null and setting null
				// on an empty field logs nothing.
				if (value == null) value = "";
				//--------- Ajustement à la longueur du champ dans la table SQL ---------
				if (value != private_sCptCode)
				{
					// Always true after the null swap above; the cut to 13 matches the CPT_CODE
					// width in the attribute.
					if (value != null)
						if (value.Length > 13)
							value = value.Substring(0, 13);
					// The trimmed value is stored, so a 20-character input keeps its first 13
					// characters and logs a change even when those equal the old value.
					private_sCptCode  = value;
					AjouteHistoriqueModification("private_sCptCode");
				}
			}
		}
		//---------- Saisie du champ PFS_TITRE : Titre ----------
		public string sTitre
		{
			get {return private_sTitre;}
			set 
			{
				// Null becomes "", so the title is never null.
				if (value == null) value = "";
				//--------- Ajustement à la longueur du champ dans la table SQL ---------
				if (value != private_sTitre)
				{
					// Cuts to 30 characters, the PFS_TITRE width. A 40-character title keeps its
					// first 30, and the change is logged because the untrimmed value was compared.
					if (value != null)
						if (value.Length > 30)
							value = value.Substring(0, 30);
					private_sTitre  = value;
					AjouteHistoriqueModification("private_sTitre");
				}
			}
		}
		//---------- Saisie du champ PFS_TYPE : true=saisie simple, false=saisie par compte ----------
		public bool bType
		{
			get {return private_bType;}
			set 
			{
				if (value != private_bType)
				{
					private_bType  = value;
					AjouteHistoriqueModification("private_bType");
				}
			}
		}
		#endregion

	}
}

/*
 * Holds one row of PARAM_FEUILLE_SAISIE: the integer key PFS_CODE, an order number, an account
 * code of up to 100 characters, a title of up to 128 characters and a boolean type kept in a
 * tinyint column. Each setter returns early on an unchanged value. Otherwise it calls
 * AjouteHistoriqueModification with the private field name. The text setters first turn null into
 * an empty string and cut overlong input. BRIDATOTableParam_feuille_saisie converts these records
 * to and from ParamFeuilleSaisie and selects or deletes them by account code.
 */
using System;
using System.Data.SqlClient;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
#pragma warning disable IDE1006

	/// <summary>
	/// TABLE : PARAM_FEUILLE_SAISIE
	/// Enregistrement de classe BRIDATOEnrParam_feuille_saisie
	/// </summary> 
	[BRIDATOAttributTableBdd("PARAM_FEUILLE_SAISIE", false, false)]
	public class BRIDATOEnrParam_feuille_saisie : BRIDATOEnr
	{
		#region Enregistrement de la structure de la table
		/// <summary>
		/// RUBRIQUE : PFS_CODE
		/// TYPE     : int
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PFS_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private int private_iId;


		/// <summary>
		/// RUBRIQUE : PFS_ORDRE
		/// TYPE     : int
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PFS_ORDRE", false, "0", true, false, pintPositionTable: 1, pintTaille: 0)]
		private int private_iOrdre;


		/// <summary>
		/// RUBRIQUE : PFS_CPT_CODE
		/// TYPE     : nvarchar
		/// TAILLE   : 100
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PFS_CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 100)]
		private string private_sCptCode = "";


		/// <summary>
		/// RUBRIQUE : PFS_TITRE
		/// TYPE     : nvarchar
		/// TAILLE   : 128
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PFS_TITRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 128)]
		private string private_sTitre = "";


		/// <summary>
		/// RUBRIQUE : PFS_TYPE
		/// TYPE     : tinyint
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PFS_TYPE", false, "false", true, false, pintPositionTable: 1, pintTaille: 0)]
		private bool private_bType;
		#endregion Enregistrement de la structure de la table

		#region Constructeurs

		/// <summary>
		/// A new record has iId 0, which the table class reads as a row that is not yet stored.
		/// </summary>
		public BRIDATOEnrParam_feuille_saisie() : base()
		{ }

		#endregion Constructeurs

		#region Accesseurs
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableParam_feuille_saisie);
		}
		public override string ToString()
		{
			// Text form is the PFS_CODE key only; for example, a record with iId 7 gives "7".
			return private_iId.ToString();
		}
		#endregion

		#region get/set

        /// <summary>
        /// Key setter with no range check. Reassigning the same id records nothing.
        /// </summary>
        public int iId
        {
            get { return private_iId; }
            set
            {
                if (value == private_iId) { return; }
                private_iId = value;
                AjouteHistoriqueModification("private_iId");
            }
        }

        /// <summary>
        /// The order number is stored as given, and negative values are accepted.
        /// </summary>
        public int iOrdre
        {
            get { return private_iOrdre; }
            set
            {
                if (value == private_iOrdre) { return; }
                private_iOrdre = value;
                AjouteHistoriqueModification("private_iOrdre");
            }
        }

        public string sCptCode
        {
            get { return private_sCptCode; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCptCode) { return; }
                // Account codes longer than 100 characters keep their first 100. This stored value
                // is what SelectEnrsParCptCode and DeleteParCptCode later compare against.
                if ((!string.IsNullOrEmpty(value)) && (value.Length > 100)) { value = value.Substring(0, 100); }
                private_sCptCode = value;
                AjouteHistoriqueModification("private_sCptCode");
            }
        }

        public string sTitre
        {
            get { return private_sTitre; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sTitre) { return; }
                // Titles are cut to 128 characters, the PFS_TITRE size.
                if ((!string.IsNullOrEmpty(value)) && (value.Length > 128)) { value = value.Substring(0, 128); }
                private_sTitre = value;
                AjouteHistoriqueModification("private_sTitre");
            }
        }

        /// <summary>
        /// Boolean kept in the tinyint PFS_TYPE column. The field starts false, matching the
        /// "false" carried by its attribute.
        /// </summary>
        public bool bType
        {
            get { return private_bType; }
            set
            {
                if (value == private_bType) { return; }
                private_bType = value;
                AjouteHistoriqueModification("private_bType");
            }
        }
        #endregion get set


	}
}
#pragma warning restore IDE1006

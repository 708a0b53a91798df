/*
 * Holds one row of PARAM_EDITION_DA: an integer key, an order number, an inclusion flag, a
 * one-character cycle code, a name and an options string. Each setter returns early when the value
 * does not change. Otherwise it calls AjouteHistoriqueModification with the private field name.
 * The text setters also turn null into an empty string and cut input to the column sizes, which
 * are 1, 128 and 255. BRIDATOTableParam_edition_da, later in this document, copies these
 * properties to and from ParamEditionDa entities.
 */
using System;
using System.Data.SqlClient;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
#pragma warning disable IDE1006

	/// <summary>
	/// TABLE : PARAM_EDITION_DA
	/// Enregistrement de classe BRIDATOEnrParam_edition_da
	/// </summary> 
	[BRIDATOAttributTableBdd("PARAM_EDITION_DA", false, false)]
	public class BRIDATOEnrParam_edition_da : BRIDATOEnr
	{
		#region Enregistrement de la structure de la table
		/// <summary>
		/// RUBRIQUE : PED_CODE
		/// TYPE     : int
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PED_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 0)]
		private int private_iId;


		/// <summary>
		/// RUBRIQUE : PED_ORDRE
		/// TYPE     : int
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PED_ORDRE", false, "-1", true, false, pintPositionTable: 1, pintTaille: 0)]
		private int private_iOrdre;


		/// <summary>
		/// RUBRIQUE : PED_INCLUS
		/// TYPE     : tinyint
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PED_INCLUS", false, "false", true, false, pintPositionTable: 1, pintTaille: 0)]
		private bool private_bInclus;


		/// <summary>
		/// RUBRIQUE : CYC_CODE
		/// TYPE     : nchar
		/// TAILLE   : 1
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CYC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 1)]
		private string private_sCycCode = "";


		/// <summary>
		/// RUBRIQUE : PED_NOM
		/// TYPE     : nvarchar
		/// TAILLE   : 128
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PED_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 128)]
		private string private_sNom = "";


		/// <summary>
		/// RUBRIQUE : PED_OPTIONS
		/// TYPE     : nvarchar
		/// TAILLE   : 255
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PED_OPTIONS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULLABLE, true, false, pintPositionTable: 1, pintTaille: 255)]
		private string private_sOptions = "";
		#endregion Enregistrement de la structure de la table

		#region Constructeurs

		/// <summary>
		/// A new record starts with iId 0. The table class treats an entity with Id 0 as not yet
		/// stored and builds a fresh record like this one for it.
		/// </summary>
		public BRIDATOEnrParam_edition_da() : base()
		{ }

		#endregion Constructeurs

		#region Accesseurs
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableParam_edition_da);
		}
		/// <summary>
		/// Returns the PED_CODE key as text; for example, a record with iId 42 gives "42".
		/// </summary>
		public override string ToString()
		{
			return private_iId.ToString();
		}
		#endregion

        /// <summary>
        /// Key setter. Any int is accepted, including zero or a negative number, and only a real
        /// change is recorded.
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
        #region get/set
        public string sCycCode
        {
            get { return private_sCycCode; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sCycCode) { return; }
                // Keeps only the first character, matching the one-character CYC_CODE column. For
                // example, "AB" is stored as "A".
                if ((!string.IsNullOrEmpty(value)) && (value.Length > 1)) { value = value.Substring(0, 1); }
                private_sCycCode = value;
                AjouteHistoriqueModification("private_sCycCode");
            }
        }

        public string sNom
        {
            get { return private_sNom; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sNom) { return; }
                // Names longer than 128 characters, the PED_NOM size, are cut to their first 128
                // characters.
                if ((!string.IsNullOrEmpty(value)) && (value.Length > 128)) { value = value.Substring(0, 128); }
                private_sNom = value;
                AjouteHistoriqueModification("private_sNom");
            }
        }

        public string sOptions
        {
            get { return private_sOptions; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value == private_sOptions) { return; }
                // Options are cut to 255 characters, the PED_OPTIONS size.
                if ((!string.IsNullOrEmpty(value)) && (value.Length > 255)) { value = value.Substring(0, 255); }
                private_sOptions = value;
                AjouteHistoriqueModification("private_sOptions");
            }
        }

        /// <summary>
        /// The attribute for PED_ORDRE carries "-1", but the C# field itself starts at 0 in a new
        /// object until this setter changes it.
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

        /// <summary>
        /// The flag is held in a tinyint column. Setting false on a new record records nothing,
        /// because the field already starts false.
        /// </summary>
        public bool bInclus
        {
            get { return private_bInclus; }
            set
            {
                if (value == private_bInclus) { return; }
                private_bInclus = value;
                AjouteHistoriqueModification("private_bInclus");
            }
        }
		#endregion get set


	}
}
#pragma warning restore IDE1006

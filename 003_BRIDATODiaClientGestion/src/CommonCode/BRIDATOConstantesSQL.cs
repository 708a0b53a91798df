namespace BRIDATO.DiaClient.CommonCode
{
    /// <summary>
    /// Noms des tables et des champs de la base DiaClient écrits dans les requêtes.
    /// </summary>
    public static class BRIDATOConstantesSQL
    {
        /// <summary>Séparateur entre le nom d'une table et celui d'un de ses champs.</summary>
        public const string sCHAMP_SEPARATEUR_TABLE = ".";

        /// <summary>
        /// Several constants below hold the same column name in different tables (DAA_ID, DOC_ID).
        /// In a join, prefix them with the table name and sCHAMP_SEPARATEUR_TABLE, as in "DOC_CRIT"
        /// + "." + "DAA_ID", which gives DOC_CRIT.DAA_ID.
        /// </summary>
        public const string sNOM_TABLE_CRITGED = "CRITGED";
        public const string sCHAMP_CRITGED_CODE = "CRITGED_CODE";
        public const string sCHAMP_CRITGED_CACHEVUECRITERE = "CRITGED_B_CACHEVUECRITERE";

        public const string sNOM_TABLE_DOC_ARBO_ADR = "DOC_ARBO_ADR";
        public const string sCHAMP_DOC_ARBO_ADR_DAA_ID = "DAA_ID";
        public const string sCHAMP_DOC_ARBO_ADR_ADR_ID = "ADR_ID";
        public const string sCHAMP_DOC_ARBO_ADR_ARBOGED_ID = "ARBOGED_ID";
        public const string sCHAMP_DOC_ARBO_ADR_DAA_ID_VERSIONNING = "DAA_ID_VERSIONNING";

        public const string sNOM_TABLE_DOC_CRIT = "DOC_CRIT";
        public const string sCHAMP_DOC_CRIT_ID = "DOC_CRIT_ID";
        public const string sCHAMP_DOC_CRIT_DAA_ID = "DAA_ID";
        /// <summary>
        /// This is the same column name as sCHAMP_CRITGED_CODE in CRITGED.
        /// </summary>
        public const string sCHAMP_DOC_CRIT_CRITGED_CODE = "CRITGED_CODE";
        public const string sCHAMP_DOC_CRIT_DOC_CRIT_VALEUR = "DOC_CRIT_VALEUR";

        public const string sNOM_TABLE_DOC_MEMO = "DOC_MEMO";
        public const string sCHAMP_DOC_MEMO_DOC_MEMO_ID = "DOC_MEMO_ID";
        public const string sCHAMP_DOC_MEMO_DOC_ID = "DOC_ID";
        public const string sCHAMP_DOC_MEMO_DOC_MEMO_TEXT = "DOC_MEMO_TEXT";

        public const string sNOM_TABLE_DOC_REPLIQUE = "DOC_REPLIQUE";
        public const string sCHAMP_DOC_REPLIQUE_DOC_REP_ID = "DOC_REP_ID";
        /// <summary>
        /// DOC_ID is also a column of DOC_MEMO, so qualify it in a join.
        /// </summary>
        public const string sCHAMP_DOC_REPLIQUE_DOC_ID = "DOC_ID";
        public const string sCHAMP_DOC_REPLIQUE_REP_ID = "REP_ID";
        public const string sCHAMP_DOC_REPLIQUE_DOC_REP_I_MODE = "DOC_REP_I_MODE";
        public const string sCHAMP_DOC_REPLIQUE_DOC_REP_TIMESTP = "DOC_REP_TIMESTP";
    }
}

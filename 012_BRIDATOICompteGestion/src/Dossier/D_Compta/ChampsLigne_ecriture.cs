namespace BRIDATO.ICompte.Gestion.Dossier
{
    /// <summary>
    /// Noms physiques des tables du dossier.
    /// </summary>
    public static class DefinitionTable
    {
        /// <summary>
        /// Physical name used in SQL text, so it must match the table in the dossier database
        /// exactly.
        /// </summary>
        public const string LIGNE_ECRITURE = "LIGNE_ECRITURE";
    }

    /// <summary>
    /// Noms des colonnes de la table LIGNE_ECRITURE.
    /// </summary>
    public static class ChampsLigne_ecriture
    {
        /// <summary>
        /// Each value is the column name as stored; the _NomTable suffix belongs to the constant
        /// name only.
        /// </summary>
        public const string LE_CODE_NomTable = "LE_CODE";
        public const string LE_JOUR_NomTable = "LE_JOUR";
        public const string LE_ORDRE_NomTable = "LE_ORDRE";
        public const string LE_PIECE_NomTable = "LE_PIECE";
        public const string LE_LIB_NomTable = "LE_LIB";
        public const string LE_DEB_ORG_NomTable = "LE_DEB_ORG";
        public const string LE_CRE_ORG_NomTable = "LE_CRE_ORG";
        public const string LE_DEB_PIV_NomTable = "LE_DEB_PIV";
        public const string LE_CRE_PIV_NomTable = "LE_CRE_PIV";
        public const string LE_CONV_NomTable = "LE_CONV";
        public const string LE_LET_NomTable = "LE_LET";
        public const string LE_LETP1_NomTable = "LE_LETP1";
        public const string LE_ANC_NomTable = "LE_ANC";
        public const string LE_RAPP_NomTable = "LE_RAPP";
        public const string LE_FOLIO_NomTable = "LE_FOLIO";
        public const string LE_VAL_NomTable = "LE_VAL";
        public const string LE_REGL_NomTable = "LE_REGL";
        public const string LE_BQE_DOSSIER_NomTable = "LE_BQE_DOSSIER";
        public const string LE_BQE_TIERS_NomTable = "LE_BQE_TIERS";
        public const string LE_EXT_NomTable = "LE_EXT";
        public const string LE_INFOS_EIC_NomTable = "LE_INFOS_EIC";
        public const string LE_QTE_NomTable = "LE_QTE";
        public const string LE_UNITE_NomTable = "LE_UNITE";
        public const string LE_COMPTAGE_NomTable = "LE_COMPTAGE";
        /// <summary>
        /// These columns have no LE_ prefix, so a search for LE_ names misses ECR_CODE, CPT_CODE,
        /// TVA_CODE, RBQ_CODE, UN_CODE and UN_CODE2.
        /// </summary>
        public const string ECR_CODE_NomTable = "ECR_CODE";
        public const string CPT_CODE_NomTable = "CPT_CODE";
        public const string TVA_CODE_NomTable = "TVA_CODE";
        public const string LE_CPT_TRF_NomTable = "LE_CPT_TRF";
        public const string LE_GED_NomTable = "LE_GED";
        public const string RBQ_CODE_NomTable = "RBQ_CODE";
        public const string LE_CODE_MDB_NomTable = "LE_CODE_MDB";
        public const string UN_CODE_NomTable = "UN_CODE";
        public const string LE_DATE_TVA_NomTable = "LE_DATE_TVA";
        public const string LE_VAL_ECR_NomTable = "LE_VAL_ECR";
        public const string LE_URL_NomTable = "LE_URL";
        public const string LE_NOTE_NomTable = "LE_NOTE";
        public const string LE_TAUX_NomTable = "LE_TAUX";
        public const string LE_LET_PARTIEL_NomTable = "LE_LET_PARTIEL";
        public const string LE_FACTURE_NomTable = "LE_FACTURE";
        public const string LE_QTE2_NomTable = "LE_QTE2";
        public const string UN_CODE2_NomTable = "UN_CODE2";
    }
}

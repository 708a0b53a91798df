/*
 * Holds one DOC_CRIT row: a value attached to a document address and to a criterion definition,
 * with column mappings declared by attributes. Each property setter writes only when the new value
 * differs and then passes the backing field's name to AjouteHistoriqueModification. The two
 * read-only labels fall back to a placeholder when no criterion object is linked.
 */
using BRIDATO.DiaClient.CommonCode;
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe représentant un critère associé à un document stocké en base de données
    /// </summary>
    [BRIDATOAttributTableBdd(BRIDATOConstantesSQL.sNOM_TABLE_DOC_CRIT, true)]
    public class BRIDATOEnrDoc_crit : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_CRIT_ID, true, BRIDATOAttributRubriqueBdd.ACDSQLConst.cNON, true, false, 1, 0)]
        private long private_idId = default(long);

        /// <summary>
        /// The name "doc_arbo_adrs" is the key BRIDATOTableDoc_crit passes to getArrayTableLie to
        /// read back the linked document addresses, so both must stay identical.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("doc_arbo_adrs", /*tableExterne*/ BRIDATOConstantesSQL.sNOM_TABLE_DOC_CRIT + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_CRIT_DAA_ID, /*champExterne*/ BRIDATOConstantesSQL.sNOM_TABLE_DOC_ARBO_ADR + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_ARBO_ADR_DAA_ID, 1, 301)]
        private BRIDATOEnrDoc_arbo_adr private_oDoc_arbo_adr = null;

        /// <summary>
        /// The name "critgeds" is likewise the key the table class uses in getArrayTableLie for the
        /// linked criterion definitions.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("critgeds", /*tableExterne*/ BRIDATOConstantesSQL.sNOM_TABLE_DOC_CRIT + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_DOC_CRIT_CRITGED_CODE, /*champExterne*/ BRIDATOConstantesSQL.sNOM_TABLE_CRITGED + BRIDATOConstantesSQL.sCHAMP_SEPARATEUR_TABLE + BRIDATOConstantesSQL.sCHAMP_CRITGED_CODE, 0, 1)]
        private BRIDATOEnrCritged private_oCritged = null;

        /// <summary>
        /// The last argument, 50, matches the truncation length applied in the sValeur setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_CRIT_DOC_CRIT_VALEUR, false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cNON, true, false, 1, 50)]
        private String private_sValeur = "";

        public BRIDATOEnrDoc_crit() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDoc_crit); }

        public override String ToString() { return private_idId.ToString(); }

        public long idId
        {
            get { return private_idId; }
            set
            {
                // The backing field name, not the property name, is what gets reported on change.
                if (value != private_idId) { private_idId = value; AjouteHistoriqueModification(nameof(private_idId)); }
            }
        }

        public BRIDATOEnrDoc_arbo_adr oDoc_arbo_adr
        {
            get { return private_oDoc_arbo_adr; }
            set
            {
                // Comparison is by reference, so assigning a different instance holding the same
                // data still counts as a change.
                if (!ReferenceEquals(value, private_oDoc_arbo_adr)) { private_oDoc_arbo_adr = value; AjouteHistoriqueModification(nameof(private_oDoc_arbo_adr)); }
            }
        }

        public BRIDATOEnrCritged oCritged
        {
            get { return private_oCritged; }
            set
            {
                if (!ReferenceEquals(value, private_oCritged)) { private_oCritged = value; AjouteHistoriqueModification(nameof(private_oCritged)); }
            }
        }

        public String sValeur
        {
            get { return private_sValeur; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                // Truncation happens after the equality test: a 60-character value is compared in
                // full, then cut to its first 50 characters and stored.
                if (value != private_sValeur) { if (!string.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50); private_sValeur = value; AjouteHistoriqueModification(nameof(private_sValeur)); }
            }
        }

        /// <summary>
        /// Permet de récupérer le libellé associé au critère
        /// </summary>
        public String sLibelleCritere
        {
            get
            {
                // Returns the criterion's label, or the literal "<inexistant>" when oCritged was
                // never set or loaded.
                return oCritged == null ? "<inexistant>" : oCritged.sLibelle;
            }
        }

        /// <summary>
        /// Permet de récupérer le code du critère associé au critère
        /// </summary>
        public String sCodeCritere
        {
            get
            {
                return oCritged == null ? "<inexistant>" : oCritged.sCode;
            }
        }
    }
}

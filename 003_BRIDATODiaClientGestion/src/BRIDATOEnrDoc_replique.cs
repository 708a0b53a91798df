using BRIDATO.DiaClient.CommonCode;
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe représentant le contenu d'un enregistrement de la table 'DOC_REPLIQUE'
    /// </summary>
    [BRIDATOAttributTableBdd(BRIDATOConstantesSQL.sNOM_TABLE_DOC_REPLIQUE, false)]
    public class BRIDATOEnrDoc_replique : BRIDATOEnr
    {
        /// <summary>
        /// All fields are nullable so a new record can go unset until the database assigns them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_REPLIQUE_DOC_REP_ID, true, BRIDATOAttributRubriqueBdd.ACDSQLConst.cINDIFFERENT, true, true, 515, 0)]
        private long? private_id = null;

        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_REPLIQUE_DOC_ID, false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cINDIFFERENT, true, true, 515, 0)]
        private long? private_idDoc = null;

        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_REPLIQUE_REP_ID, false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cINDIFFERENT, true, true, 515, 0)]
        private long? private_idRep = null;

        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_REPLIQUE_DOC_REP_I_MODE, false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cINDIFFERENT, true, true, 515, 0)]
        private int? private_iMode = null;

        /// <summary>
        /// A plain DateTime: until it is assigned it stays DateTime.MinValue rather than null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_REPLIQUE_DOC_REP_TIMESTP, false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cDATETIME, true, false, 515, 0)]
        private DateTime private_timestpTimestp;

        public BRIDATOEnrDoc_replique() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDoc_replique); }

        public override String ToString()
        {
            return private_id.ToString();
        }

        /// <summary>
        /// Propriété permettant d'accéder ou de modifier le champ 'doc_rep_id'
        /// </summary>
        public long? id
        {
            get { return private_id; }
            set
            {
                // Lifted comparison of nullables: null to null is no change, null to a value is a
                // change.
                if (value != private_id) { private_id = value; AjouteHistoriqueModification(nameof(private_id)); }
            }
        }

        /// <summary>
        /// Propriété permettant d'accéder ou de modifier le champ 'doc_id'
        /// </summary>
        public long? idDoc
        {
            get { return private_idDoc; }
            set
            {
                if (value != private_idDoc) { private_idDoc = value; AjouteHistoriqueModification(nameof(private_idDoc)); }
            }
        }

        /// <summary>
        /// Propriété permettant d'accéder ou de modifier le champ 'rep_id'
        /// </summary>
        public long? idRep
        {
            get { return private_idRep; }
            set
            {
                if (value != private_idRep) { private_idRep = value; AjouteHistoriqueModification(nameof(private_idRep)); }
            }
        }

        /// <summary>
        /// Propriété permettant d'accéder ou de modifier le champ 'doc_rep_i_mode'
        /// </summary>
        public int? iMode
        {
            get { return private_iMode; }
            set
            {
                if (value != private_iMode) { private_iMode = value; AjouteHistoriqueModification(nameof(private_iMode)); }
            }
        }

        /// <summary>
        /// Propriété permettant d'accéder ou de modifier le champ 'doc_rep_timestp'
        /// </summary>
        public DateTime timestpTimestp
        {
            get { return private_timestpTimestp; }
            set
            {
                if (value != private_timestpTimestp) { private_timestpTimestp = value; AjouteHistoriqueModification(nameof(private_timestpTimestp)); }
            }
        }
    }
}

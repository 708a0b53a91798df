using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Facture reçue ou émise par la plateforme agréée, rattachée au document du panier iDepot : UUID PIC, statuts et disponibilité.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("PANIERE_PDP", false)]
    public class BRIDATOEnrPaniere_pdp : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PPDP_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        /// <summary>
        /// ADR_ID and PDOC_ID both start at 0. Nothing here requires either to be set.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdr = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PDOC_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idPdoc = 0;
        /// <summary>
        /// The UUID is kept as text, not as a Guid, so comparison is ordinal and case-sensitive.
        /// The same UUID in upper case and then lower case counts as a change.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PPDP_UUID_PIC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sUuidPic = "";
        /// <summary>
        /// The platform status code and the internal one are kept in separate columns. Both start
        /// at 0, and no setter ties one to the other.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PPDP_I_STATUT_CODE_PIC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iStatutCodePic = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PPDP_I_STATUT_CODE_BRIDATO", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iStatutCodeBridato = 0;
        /// <summary>
        /// Has no initializer, so availability starts as DateTime.MinValue until it is assigned.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PPDP_TIMESTP_DISPO", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private DateTime private_timestpDispo;

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePaniere_pdp);
        }

        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                // Only a differing value reaches AjouteHistoriqueModification, with the private
                // field name. Every setter in this class follows this rule.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public long idAdr
        {
            get
            {
                return this.private_idAdr;
            }
            set
            {
                if (value != this.private_idAdr)
                {
                    this.private_idAdr = value;
                    this.AjouteHistoriqueModification("private_idAdr");
                }
            }
        }

        public long idPdoc
        {
            get
            {
                return this.private_idPdoc;
            }
            set
            {
                if (value != this.private_idPdoc)
                {
                    this.private_idPdoc = value;
                    this.AjouteHistoriqueModification("private_idPdoc");
                }
            }
        }

        public string sUuidPic
        {
            get
            {
                return this.private_sUuidPic;
            }
            set
            {
                if (value != this.private_sUuidPic)
                {
                    this.private_sUuidPic = value;
                    this.AjouteHistoriqueModification("private_sUuidPic");
                }
            }
        }

        public int iStatutCodePic
        {
            get
            {
                return this.private_iStatutCodePic;
            }
            set
            {
                if (value != this.private_iStatutCodePic)
                {
                    this.private_iStatutCodePic = value;
                    this.AjouteHistoriqueModification("private_iStatutCodePic");
                }
            }
        }

        public int iStatutCodeBridato
        {
            get
            {
                return this.private_iStatutCodeBridato;
            }
            set
            {
                if (value != this.private_iStatutCodeBridato)
                {
                    this.private_iStatutCodeBridato = value;
                    this.AjouteHistoriqueModification("private_iStatutCodeBridato");
                }
            }
        }

        public DateTime timestpDispo
        {
            get
            {
                return this.private_timestpDispo;
            }
            set
            {
                // DateTime != compares ticks only. A value differing only in Kind is not a change
                // and does not replace the stored Kind.
                if (value != this.private_timestpDispo)
                {
                    this.private_timestpDispo = value;
                    this.AjouteHistoriqueModification("private_timestpDispo");
                }
            }
        }
    }
}

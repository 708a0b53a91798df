/*
 * Maps a PLANNING_CORRESP record with an id, the PLA_ID column held as a plain long idPla, and two
 * flags. It also holds a corresp record object, tied by BRIDATOAttributCleExterneBdd from
 * PLANNING_CORRESP.COR_ID to CORRESP.COR_ID. Every setter stores the value and passes the field
 * name to AjouteHistoriqueModification only when the new value differs. ToString prints the id.
 */
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("PLANNING_CORRESP", false)]
    public class BRIDATOEnrPlanning_corresp : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLACOR_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private long private_idId;
        /// <summary>
        /// Unlike the planning link in BRIDATOEnrPlanning_collab, PLA_ID here is a raw number, so
        /// assigning it does not load or check any planning record in this class.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLA_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private long private_idPla;
        /// <summary>
        /// The corresp link holds the record object itself; setting it to null clears the link, and
        /// that change is recorded only if a corresp was set before.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("corresps", "PLANNING_CORRESP.COR_ID", "CORRESP.COR_ID", 0, 6)]
        private BRIDATOEnrCorresp private_oCorresp;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLACOR_B_EMAIL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private bool private_bEmail;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLACOR_B_CONFIRME", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private bool private_bConfirme;

        public BRIDATOEnrPlanning_corresp()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePlanning_corresp);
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
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public long idPla
        {
            get
            {
                return this.private_idPla;
            }
            set
            {
                // Any long is accepted, including 0, the value a new record starts with.
                if (value != this.private_idPla)
                {
                    this.private_idPla = value;
                    this.AjouteHistoriqueModification("private_idPla");
                }
            }
        }

        public BRIDATOEnrCorresp oCorresp
        {
            get
            {
                return this.private_oCorresp;
            }
            set
            {
                if (value != this.private_oCorresp)
                {
                    this.private_oCorresp = value;
                    this.AjouteHistoriqueModification("private_oCorresp");
                }
            }
        }

        public bool bEmail
        {
            get
            {
                return this.private_bEmail;
            }
            set
            {
                if (value != this.private_bEmail)
                {
                    this.private_bEmail = value;
                    this.AjouteHistoriqueModification("private_bEmail");
                }
            }
        }

        public bool bConfirme
        {
            get
            {
                return this.private_bConfirme;
            }
            set
            {
                // Booleans start false, so setting bConfirme to false on a new record records
                // nothing.
                if (value != this.private_bConfirme)
                {
                    this.private_bConfirme = value;
                    this.AjouteHistoriqueModification("private_bConfirme");
                }
            }
        }
    }
}

/*
 * Maps a PLANNING_COLLAB record with an id, two flags bEmail and bConfirme, and three object
 * fields. BRIDATOAttributCleExterneBdd ties each object field to a column here and a column in
 * another table. The object fields hold whole record objects, not raw ids. Their setters, like the
 * scalar ones, store the value and call AjouteHistoriqueModification only when != reports a
 * difference.
 */
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("PLANNING_COLLAB", false)]
    public class BRIDATOEnrPlanning_collab : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLACOL_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private long private_idId;
        /// <summary>
        /// Each reference attribute pairs a column of this table with a column of the referenced
        /// table, for example PLANNING_COLLAB.PLA_ID with PLANNING.PLA_ID. The planning link passes
        /// 1 as its fourth argument, where the collab and alarme links pass 0.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("plannings", "PLANNING_COLLAB.PLA_ID", "PLANNING.PLA_ID", 1, 6)]
        private BRIDATOEnrPlanning private_oPlanning;
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("collabs", "PLANNING_COLLAB.COL_CODE", "COLLAB.COL_CODE", 0, 6)]
        private BRIDATOEnrCollab private_oCollab;
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("alarmes", "PLANNING_COLLAB.ALARME_ID", "ALARME.ALARME_ID", 0, 6)]
        private BRIDATOEnrAlarme private_oAlarme;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLACOL_B_EMAIL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private bool private_bEmail;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLACOL_B_CONFIRME", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private bool private_bConfirme;

        public BRIDATOEnrPlanning_collab()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePlanning_collab);
        }

        public override string ToString()
        {
            // ToString prints only the id, not the linked records.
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

        public BRIDATOEnrPlanning oPlanning
        {
            get
            {
                return this.private_oPlanning;
            }
            set
            {
                // Assigning null when the field is already null records nothing; replacing one
                // planning object with another is judged by != on the two references.
                if (value != this.private_oPlanning)
                {
                    this.private_oPlanning = value;
                    this.AjouteHistoriqueModification("private_oPlanning");
                }
            }
        }

        public BRIDATOEnrCollab oCollab
        {
            get
            {
                return this.private_oCollab;
            }
            set
            {
                if (value != this.private_oCollab)
                {
                    this.private_oCollab = value;
                    this.AjouteHistoriqueModification("private_oCollab");
                }
            }
        }

        public BRIDATOEnrAlarme oAlarme
        {
            get
            {
                return this.private_oAlarme;
            }
            set
            {
                if (value != this.private_oAlarme)
                {
                    this.private_oAlarme = value;
                    this.AjouteHistoriqueModification("private_oAlarme");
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
                // A bool setter records only a real flip, so setting bEmail to true twice records
                // once.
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
                // bConfirme follows the same rule as bEmail; its value before any set is false.
                if (value != this.private_bConfirme)
                {
                    this.private_bConfirme = value;
                    this.AjouteHistoriqueModification("private_bConfirme");
                }
            }
        }
    }
}

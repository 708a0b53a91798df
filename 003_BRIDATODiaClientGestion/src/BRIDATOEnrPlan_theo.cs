/*
 * Maps a PLAN_THEO record with an id, the integers iSemaine and iAnnee, two doubles named rNbh and
 * rNbj, and a code string stored in COL_CODE. Every setter writes only when the new value differs,
 * then passes the field name to AjouteHistoriqueModification. The string setter also folds null
 * into "" and truncates to 10 characters. ToString prints the id.
 */
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("PLAN_THEO", false)]
    public class BRIDATOEnrPlan_theo : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// PLANTHEO_ID is the only column here whose attribute passes true as its second argument.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLANTHEO_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 13, 0)]
        private long private_idId;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLANTHEO_I_SEMAINE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 13, 0)]
        private int private_iSemaine;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLANTHEO_I_ANNEE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 13, 0)]
        private int private_iAnnee;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLANTHEO_R_NBH", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 13, 0)]
        private double private_rNbh;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLANTHEO_R_NBJ", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 13, 0)]
        private double private_rNbj;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 13, 10)]
        private string private_sCol = "";

        public BRIDATOEnrPlan_theo()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePlan_theo);
        }

        public override string ToString()
        {
            // Prints the id, or "0" for a record whose idId was never set.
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

        public int iSemaine
        {
            get
            {
                return this.private_iSemaine;
            }
            set
            {
                // No range check is made: iSemaine accepts any int, so values such as 0 or 60 are
                // stored unchanged.
                if (value != this.private_iSemaine)
                {
                    this.private_iSemaine = value;
                    this.AjouteHistoriqueModification("private_iSemaine");
                }
            }
        }

        public int iAnnee
        {
            get
            {
                return this.private_iAnnee;
            }
            set
            {
                // iAnnee likewise takes any int without validation.
                if (value != this.private_iAnnee)
                {
                    this.private_iAnnee = value;
                    this.AjouteHistoriqueModification("private_iAnnee");
                }
            }
        }

        public double rNbh
        {
            get
            {
                return this.private_rNbh;
            }
            set
            {
                // Doubles are compared with !=, so setting 1.0 and then 1.0 again records nothing.
                // NaN never equals itself, though, so every NaN assignment stores and records
                // again.
                if (value != this.private_rNbh)
                {
                    this.private_rNbh = value;
                    this.AjouteHistoriqueModification("private_rNbh");
                }
            }
        }

        public double rNbj
        {
            get
            {
                return this.private_rNbj;
            }
            set
            {
                // Uses the same exact comparison as rNbh; 0.1 + 0.2 differs from 0.3 in double
                // arithmetic, so such computed values count as a change.
                if (value != this.private_rNbj)
                {
                    this.private_rNbj = value;
                    this.AjouteHistoriqueModification("private_rNbj");
                }
            }
        }

        public string sCol
        {
            get
            {
                return this.private_sCol;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // After null is folded into "", a different value is cut to 10 characters; for
                // example, a 15-character code keeps its first 10.
                if (value != this.private_sCol)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sCol = value;
                    this.AjouteHistoriqueModification("private_sCol");
                }
            }
        }
    }
}

/*
 * Maps the ACT_COMMENT table. BRIDATOEnrAct_comment is one comment row, tied to an activity by the
 * ACT_ID foreign key and to a period by ACTCOM_AAAAMM, and BRIDATOTableAct_comment loads and saves
 * those rows. The two types name each other through getTypeEnregistrement and getTypeBRIDATOTable.
 * Rows are read through recupPeriode for a whole period, or through recupEnr for one activity in
 * one period. Both build a WHERE text, run SQLSelectEnregistrementsAvecSecurite and read back what
 * the table then holds. Every property setter ignores a value equal to the current one and reports
 * a real change to AjouteHistoriqueModification.
 */
using System;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.iPaie;
using BRIDATO.Util;
using System.Data;

namespace BRIDATO.iPaie.Gestion
{
    //---------------------------------------------
    // TABLE  ACT_COMMENT
    //---------------------------------------------

   

    [BRIDATO.iPaie.Gestion.Attribut.BRIDATOAttributSecuriteActivite]
    class BRIDATOTableAct_comment : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrAct_comment>
    {

        /// <summary>
        /// Passes false for barchive. A one-argument call such as new BRIDATOTableAct_comment(cnx)
        /// binds here, because C# prefers this overload over the internal one, which would need its
        /// default filled in.
        /// </summary>
        public BRIDATOTableAct_comment(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        internal BRIDATOTableAct_comment(BRIDATOBddCnx bddcnx, bool barchive = false)
            :base(bddcnx, barchive)
        {

        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAct_comment);
        }

        public BRIDATO.iPaie.Gestion.BRIDATOEnrActivite[] activites
        {
            get
            {
                // Fetches the related rows under the key "activites", the same name given in the
                // foreign-key attribute on private_oActivite, and casts each one. Cast throws if
                // any element is not a BRIDATOEnrActivite, and a new array is built on every read.
                return getArrayTableLie("activites").Cast<BRIDATO.iPaie.Gestion.BRIDATOEnrActivite>().ToArray();

            }

        }
        public BRIDATO.iPaie.Gestion.BRIDATOEnrAct_comment SauvegardeCommentaire(BRIDATOEnrAct_comment actComm)
        {
            // Hands the record to SauvegardeEnregistrement and returns whatever that call returns.
            return SauvegardeEnregistrement(actComm);
        }

        internal BRIDATOEnrAct_comment[] recupPeriode(string periode, BRIDATOFiltreActivite bridaToFiltre)
        {
            // The filter's SQL is appended with no separator, so ToSqlQuery must return text that
            // starts with its own space and connector. For example, ACTCOM_AAAAMM='123456' is
            // followed directly by what it returns.
            string sCondition = "ACTCOM_AAAAMM=" + outilSQL.Quote(periode) + bridaToFiltre.ToSqlQuery(periode, cnx);
            
            SQLSelectEnregistrementsAvecSecurite(sCondition, "", "");
            // Returns the enregistrements left on this table by the select just run; the two empty
            // arguments are passed as they are.
            return enregistrements;
        }

        internal BRIDATOEnrAct_comment recupEnr(string periode, long iActId)
        {
            // The id is written unquoted through long.ToString, so 42 gives ACT_COMMENT.ACT_ID=42,
            // while the period goes through outilSQL.Quote.
            string sCondition = "ACTCOM_AAAAMM=" + outilSQL.Quote(periode) + " AND ACT_COMMENT.ACT_ID=" + iActId.ToString();
            SQLSelectEnregistrementsAvecSecurite(sCondition, "", "");
            // Yields the first matching row, or null when the select found none.
            return premierEnregistrementExist(out var enr) ? enr : null;
        }

    }

    //---------------------------------------------
    // ENREGISTREMENT DE LA TABLE  ACT_COMMENT
    //---------------------------------------------

    [BRIDATO.SQL.BRIDATOAttributTableBdd("ACT_COMMENT", false, false)]
    public class BRIDATOEnrAct_comment : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("ACTCOM_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private long private_idId = 0;
        /// <summary>
        /// Foreign key named "activites" from ACT_COMMENT.ACT_ID to ACTIVITE.ACT_ID; the activites
        /// property on the table reads related rows by this same name.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("activites", "ACT_COMMENT.ACT_ID", "ACTIVITE.ACT_ID", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrActivite private_oActivite = null;
        [BRIDATOAttributRubriqueBdd("ACT_B_RECONDUIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.BIT, 0)]
        private bool private_bActReconduire;
        [BRIDATOAttributRubriqueBdd("ACTCOM_MEMO_COMMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.STRING, 0)]
        private string private_sComment = "";
        /// <summary>
        /// Period value compared by recupPeriode and recupEnr against the ACTCOM_AAAAMM column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACTCOM_AAAAMM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_sAaaamm = "";

        public BRIDATOEnrAct_comment()
            : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableAct_comment);
        }

        public override string ToString()
        {
            return this.private_idId.ToString();	 
        }

        public long idId
        {
            get { return this.private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sComment
        {
            get { return this.private_sComment; }
            set
            {

                // Null and empty both become "". A value over 65536 characters then keeps only its
                // first 65536, so a 70000-character text loses its last 4464.
                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sComment)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536);

                    }


                    private_sComment = value;
                    this.AjouteHistoriqueModification("private_sComment");
                }
            }
        }

        public BRIDATOEnrActivite oActivite
        {
            get { return this.private_oActivite; }
            set
            {
                if (value != private_oActivite)
                {
                    private_oActivite = value;
                    this.AjouteHistoriqueModification("private_oActivite");
                }
            }
        }

        public string sAaaamm
        {
            get { return this.private_sAaaamm; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sAaaamm)
                {
                    // Keeps at most six characters, so "1234567" is stored as "123456".
                    if (!string.IsNullOrEmpty(value) && value.Length > 6)
                    {
                        value = value.Substring(0, 6);

                    }


                    private_sAaaamm = value;
                    this.AjouteHistoriqueModification("private_sAaaamm");
                }
            }
        }

        public bool bActReconduire
        { get { return private_bActReconduire; }
          set 
            {
                if (value != private_bActReconduire)
                {
                    private_bActReconduire = value;
                    this.AjouteHistoriqueModification("private_bActReconduire");
                }
            }
        }

    
    }
}

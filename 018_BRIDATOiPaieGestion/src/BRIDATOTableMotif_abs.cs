/*
 * Reads absence-reason rows from MOTIF_ABS. Each method builds a WHERE clause string and runs it
 * through SQLSelectEnregistrements, which fills enregistrements; the method then returns that
 * array, or the first record or null. A reason with an empty MOTIFABS_CAISSE matches every caisse,
 * and any other reason matches when the column contains the caisse text. recupMotifAbsEmploye also
 * ANDs in the row-security clause given by BRIDATOAttributSecuriteMotifAbs.
 */
using BRIDATO.SQL;
using System;
using System.Linq;
using System.Text;

namespace BRIDATO.iPaie.Gestion
{
    class BRIDATOTableMotif_abs : BRIDATOTable<BRIDATOEnrMotif_abs>
    {
        #region constructeur
        public BRIDATOTableMotif_abs(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableMotif_abs(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrMotif_abs)); }
        #endregion

        /// <summary>
        /// Récupération du motif d'absence
        /// </summary>
        /// <param name="sCode">Code absence</param>
        public BRIDATOEnrMotif_abs recupMotifAbs(string sCode)
        {
            SQLSelectEnregistrements("MOTIF_ABS.MOTIFABS_CODE=" + outilSQL.Quote(sCode), "", "");
            return premierEnregistrementExist(out var enr) ? enr : null;
        }

        /// <summary>
        /// recupere les motifs d'abs visible
        /// </summary>
        public BRIDATOEnrMotif_abs[] recupMotifAbs(bool inclureMotifsInvisibles = false)
        {
            // Starting from "1" lets every later condition be appended with " AND " without
            // checking whether one came before.
            StringBuilder whereClause = new StringBuilder("1");

            string[] liste = new BRIDATOTableActivite(cnx).recupCaisses();
            if (!inclureMotifsInvisibles)
                whereClause.Append(" AND MOTIFABS_B_INVISIBLE=0");
            // Example: with caisses "A" and "" and visible reasons only, the clause becomes 1 AND
            // MOTIFABS_B_INVISIBLE=0 AND (caisse equals the quoted empty string OR caisse LIKE the
            // quoted %A%); the empty caisse name adds no term.
            whereClause.AppendFormat(" AND (MOTIF_ABS.MOTIFABS_CAISSE={0}", outilSQL.Quote(""));
            foreach (string element in liste)
                if (!string.IsNullOrEmpty(element))
                    whereClause.AppendFormat(" OR MOTIF_ABS.MOTIFABS_CAISSE LIKE {0}", outilSQL.Quote("%" + element + "%"));
            // Closing the parenthesis keeps the OR alternatives grouped, so they cannot override
            // the AND conditions before them.
            whereClause.Append(")");
            SQLSelectEnregistrements(whereClause.ToString(), "", "");

            return enregistrements;
        }

        /// <summary>
        /// Récupère les motifs selon la caisse renseignée
        /// </summary>
        /// <param name="caisse">La caisse</param>
        /// <returns>Les motifs</returns>
        public BRIDATOEnrMotif_abs[] recupMotifAbsCaisse(string caisse)
        {
            // With an empty caisse the pattern is '%%', which matches any non-null caisse value.
            SQLSelectEnregistrements("MOTIF_ABS.MOTIFABS_CAISSE= '' "
            + "OR MOTIF_ABS.MOTIFABS_CAISSE LIKE " + outilSQL.Quote("%" + caisse + "%"), "", "");
            return enregistrements;
        }

        public BRIDATOEnrMotif_abs[] recupMotifAbsAffectes(long actId)
        {
            // Keeps only reasons used by at least one evenements row for this activity; actId is a
            // long, so it is concatenated without quoting.
            String whereClause = "MOTIF_ABS.MOTIFABS_CODE IN (SELECT DISTINCT MOTIFABS_CODE FROM evenements WHERE ACT_ID = " + actId + ")";

            SQLSelectEnregistrements(whereClause, "", "");
            return enregistrements;
        }
        public BRIDATOEnrMotif_abs[] recupMotifAbsEmploye(string caisse)
        {
            string whereClause = "MOTIFABS_B_INVISIBLE=0 AND (MOTIF_ABS.MOTIFABS_CAISSE= ''";
            if (!string.IsNullOrEmpty(caisse))
                whereClause += " OR MOTIF_ABS.MOTIFABS_CAISSE LIKE " + outilSQL.Quote("%" + caisse + "%");
            whereClause += ")";
            // When the security attribute gives no clause, the caisse filter is used alone;
            // otherwise both are parenthesized, so the OR inside the caisse filter cannot get
            // around the security condition.
            string securiteSql=new BRIDATOAttributSecuriteMotifAbs().getWhereSecurite(cnx, shema);
            if (!string.IsNullOrEmpty(securiteSql))
                whereClause = "(" + whereClause + ") AND ( " + securiteSql+")";
            SQLSelectEnregistrements(whereClause, "", "");
            return enregistrements;
        }

    }
}

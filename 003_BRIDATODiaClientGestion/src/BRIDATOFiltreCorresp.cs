/*
 * Builds the SQL condition for searching correspondents, either by name or by identifier and phone
 * numbers. ToSqlQuery starts from the always-true "1", so every criterion can be appended as " AND
 * ..." and a filter with no criteria set still yields valid SQL. The phone criteria go through
 * conditionTelephone, which tests all three phone columns at once.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
namespace BRIDATO.DiaClient.Gestion
{
    public class BRIDATOFiltreCorresp
    {
        #region Champs
        /// <summary>
        /// A value of 0 or less adds no identifier condition.
        /// </summary>
        public long corId;
        public long[] tabCorId;
        public string sRecherche;
        public string sTel;
        public string sTelCommencePar;
        #endregion
        #region Constructeur
        public BRIDATOFiltreCorresp() { }
        #endregion
        #region Méthodes
        /// <summary>
        /// Construit la condition SQL correspondant au filtre
        /// </summary>
        /// <param name="cnx">connexion à la base</param>
        /// <returns>condition SQL</returns>
        public string ToSqlQuery(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            string sqlFiltre = "1";
            // A name search returns at once, so corId, sTel and sTelCommencePar are ignored
            // whenever sRecherche is set. For "dup", the condition is 1 AND Concat(COR_NOM, ' ',
            // COR_PRENOM) Like '%dup%'.
            if (!string.IsNullOrEmpty(sRecherche))
            {
                sqlFiltre += " AND Concat(COR_NOM, ' ', COR_PRENOM)  Like " + chaineSQL.Quote("%" + sRecherche + "%");
                return sqlFiltre;
            }
            if (corId > 0)
            {
                sqlFiltre += " AND ADR_COR.COR_ID = " + corId.ToString();
            }
            if (!string.IsNullOrEmpty(sTel))
            {
                sqlFiltre += conditionTelephone("=", chaineSQL.Quote(sTel));
            }
            if (!string.IsNullOrEmpty(sTelCommencePar))
            {
                // The % is added after the prefix, so "06" becomes LIKE '06%' and matches any
                // number that starts with 06.
                sqlFiltre += conditionTelephone("LIKE", chaineSQL.Quote(sTelCommencePar + "%"));
            }
            return sqlFiltre;
        }

        /// <summary>
        /// Each column has its '-', '.' and ' ' characters removed before the comparison, so
        /// "06.12-34" is compared as "061234". The value itself is used as given, so it must
        /// contain no separators to match. The three tests are joined by OR and wrapped in
        /// parentheses, so a single matching column is enough.
        /// </summary>
        private static string conditionTelephone(string operateur, string valeur)
        {
            string[] colonnes = { "COR_TEL1", "COR_TEL2", "COR_GSM" };
            string[] conditions = new string[colonnes.Length];
            for (int i = 0; i < colonnes.Length; i++)
            {
                conditions[i] = "REPLACE(REPLACE(REPLACE(" + colonnes[i] + ", '-', ''), '.', ''), ' ', '') " + operateur + " " + valeur;
            }
            return " AND (" + string.Join(" OR ", conditions) + ") ";
        }
        #endregion
    }
}

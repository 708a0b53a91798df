/*
 * Turns a class-level security marker into SQL fragments that limit a query to the addresses or
 * staff records the current connection may see. Each method first finds the alias, in the secured
 * table or one of its joined tables, that carries the key column: ADR_ID for address security,
 * COL_CODE for staff security. For a staff connection with a security code, getJointureSecurite
 * joins a per-code view, getTablesJointureSecurite names that view, and getWhereSecurite adds the
 * matching filter. Client and web-user connections get a subquery filter instead.
 */
using System;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion.Attribut
{
    [AttributeUsage(AttributeTargets.Class)]
    internal class BRIDATOAttributSecuriteDiaClient : Attribute, IACDAttributSecurite
    {
        /// <summary>
        /// Kind of row security that applies; it chooses both the key column to look for and the
        /// view to join.
        /// </summary>
        private BRIDATOSecuriteDiaClient iBridatoSecurite;
        /// <summary>
        /// Column of the secured query that is compared with the view's ADR_ID_SECU or
        /// COL_CODE_SECU, or with the subquery's ADR_ID, once prefixed by the alias that was found.
        /// </summary>
        private string sRubriqueBdd;

        public BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient piBridatoSecurite, string psRubriqueBdd)
        {
            this.iBridatoSecurite = piBridatoSecurite;
            this.sRubriqueBdd = psRubriqueBdd;
        }

        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            // The cast throws InvalidCastException if the connection does not implement
            // IACDConnexionDia.
            IACDConnexionDia iDiaClient = (IACDConnexionDia)cnx;

            String jointure = "";
            // ADR_ID is the default key, and only staff security switches it to COL_CODE.
            String sRubjointure = "ADR_ID";

            switch (iBridatoSecurite)
            {
                case BRIDATOSecuriteDiaClient.Adresse:
                    break;

                case BRIDATOSecuriteDiaClient.Collaborateur:
                    sRubjointure = "COL_CODE";
                    break;
            }

            // Column names are upper-cased before comparison, so adr_id also matches. The key only
            // decides which alias is used, while the join itself compares sRubriqueBdd.
            if (tableASecuriser.tabRubrique.Where(T => T.sNomRubrique.ToUpper() == sRubjointure).FirstOrDefault() != null)
            {
                jointure = tableASecuriser.sNomAlias + ".";
            }
            else
            {
                // The loop does not break, so when several joined tables carry the key, the last
                // one in tabTables supplies the alias.
                foreach (BRIDATOAttributTableBdd tableAJoindre in tableASecuriser.tabTables)
                {
                    if (tableAJoindre.tabRubrique.Where(T => T.sNomRubrique.ToUpper() == sRubjointure).FirstOrDefault() != null)
                    {
                        jointure = tableAJoindre.sNomAlias + ".";
                    }
                }
            }

            // No table holds the key, so no join is added for this marker.
            if (String.IsNullOrEmpty(jointure))
            {
                return "";
            }

            // Only staff connections with a security code get a join; the other modes are filtered
            // in getWhereSecurite.
            if (iDiaClient.Mode == BRIDATOEnumTypeConnexion.Collaborateur && iDiaClient.sCodeCollabSecurite != "")
            {
                switch (iBridatoSecurite)
                {
                    case BRIDATOSecuriteDiaClient.Adresse:
                        // LEFT JOIN keeps rows that have no match in the view, and
                        // getWhereSecurite keeps those rows only when the key is 0. Example: alias
                        // A, column ADR_ID and code X give ' LEFT JOIN v_adresse_X on
                        // (ADR_ID_SECU=A.ADR_ID) '.
                        return " LEFT JOIN v_adresse_" + iDiaClient.sCodeCollabSecurite + " on (ADR_ID_SECU=" + jointure + sRubriqueBdd + ") ";

                    case BRIDATOSecuriteDiaClient.Collaborateur:
                        // The inner join drops every row whose code is missing from the view,
                        // which is why getWhereSecurite adds nothing for staff security.
                        return " JOIN v_collab_" + iDiaClient.sCodeCollabSecurite + " on (COL_CODE_SECU=" + jointure + sRubriqueBdd + ") ";

                    default:
                        throw new BRIDATOException("Securite d'accés " + iBridatoSecurite.ToString() + " non définit.");
                }
            }

            return "";
        }

        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            IACDConnexionDia iDiaClient = (IACDConnexionDia)cnx;

            // Names the view that getJointureSecurite joins, under the same mode and code
            // condition. In any other case it returns null, not an empty array, so callers must
            // test for null.
            if (iDiaClient.Mode == BRIDATOEnumTypeConnexion.Collaborateur && iDiaClient.sCodeCollabSecurite != "")
            {
                switch (iBridatoSecurite)
                {
                    case BRIDATOSecuriteDiaClient.Adresse:
                        return new string[] { "v_adresse_" + iDiaClient.sCodeCollabSecurite };

                    case BRIDATOSecuriteDiaClient.Collaborateur:
                        // Returns the staff-code view name.
                        return new string[] { "v_collab_" + iDiaClient.sCodeCollabSecurite };
                }
            }

            return null;
        }

        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            String sRubjointure = "ADR_ID";

            switch (iBridatoSecurite)
            {
                case BRIDATOSecuriteDiaClient.Collaborateur:
                    sRubjointure = "COL_CODE";
                    break;

                case BRIDATOSecuriteDiaClient.Adresse:
                    break;
            }

            String jointure = "";
            if (tableASecuriser.tabRubrique.Where(T => T.sNomRubrique.ToUpper() == sRubjointure).FirstOrDefault() != null)
            {
                jointure = tableASecuriser.sNomAlias + ".";
            }
            else
            {
                foreach (BRIDATOAttributTableBdd tableAJoindre in tableASecuriser.tabTables)
                {
                    if (tableAJoindre.tabRubrique.Where(T => T.sNomRubrique.ToUpper() == sRubjointure).FirstOrDefault() != null)
                    {
                        jointure = tableAJoindre.sNomAlias + ".";
                    }
                }
            }

            if (String.IsNullOrEmpty(jointure))
            {
                return "";
            }

            IACDConnexionDia iDiaClient = (IACDConnexionDia)cnx;

            switch (iDiaClient.Mode)
            {
                case BRIDATOEnumTypeConnexion.Client:
                case BRIDATOEnumTypeConnexion.Utilisateur:
                    BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
                    // Keeps addresses whose exit date is empty or later than today, where today is
                    // rendered by MySQL DATE_FORMAT as eight-digit year-month-day text.
                    String strByDateSortie = " AND ( ADR_DATE_SORTIE = " + chaineSQL.Quote("")
                        + " OR ADR_DATE_SORTIE > DATE_FORMAT(NOW(), '%Y%m%d') )";

                    switch (iBridatoSecurite)
                    {
                        case BRIDATOSecuriteDiaClient.Adresse:
                            // A web user sees the addresses linked to their account in
                            // webuser_adresse, and a client sees only its current address
                            // iAdrIdEnCours.
                            if (iDiaClient.estUnUtilisateur)
                            {
                                return " " + jointure + sRubriqueBdd + " IN ( SELECT ADR_ID FROM webuser_adresse JOIN adresse USING (ADR_ID) where wuser_id= "
                                    + iDiaClient.webuserEnCours.idId.ToString() + strByDateSortie + " ) ";
                            }

                            return " " + jointure + sRubriqueBdd + " IN ( SELECT ADR_ID FROM adresse where adr_id= "
                                + iDiaClient.iAdrIdEnCours.ToString() + strByDateSortie + " ) ";

                        case BRIDATOSecuriteDiaClient.Collaborateur:
                            return "";
                    }

                    throw new BRIDATOException("Securite d'accés " + iBridatoSecurite.ToString() + " non définit.");

                // The address view was joined with LEFT JOIN, so a row passes when it matched the
                // view or when its key equals 0.
                case BRIDATOEnumTypeConnexion.Collaborateur:
                    if (iDiaClient.sCodeCollabSecurite != "")
                    {
                        switch (iBridatoSecurite)
                        {
                            case BRIDATOSecuriteDiaClient.Collaborateur:
                                break;

                            case BRIDATOSecuriteDiaClient.Adresse:
                                return " (ADR_ID_SECU is not null OR " + jointure + sRubriqueBdd + "=0) ";
                        }
                    }
                    break;
            }

            // System and Administrateur modes add no condition, and neither does staff security in
            // Collaborateur mode.
            return "";
        }
    }
}

/*
 * Limits document queries according to who is connected. Web users with the employee or salaried
 * role get joins that require two document criteria, and client connections get a filter on the
 * document's diffusable flag. Other connections are not limited, and no extra tables are declared.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion.Attribut
{
    internal class BRIDATOAttributSecuriteDocDiffusable : Attribute, IACDAttributSecurite
    {
        /// <summary>
        /// Criterion codes that the join text matches against DOC_CRIT.CRITGED_CODE.
        /// </summary>
        private const String _CRITERE_DIFFUSABLE_EMPLOYE = "DIFFUEMP";
        private const String _CRITERE_ACTPAIE = "ACTPAIE";

        public string getJointureSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            IACDConnexionDia iDiaClient = (IACDConnexionDia)cnx;

            switch (iDiaClient.Mode)
            {
                case BRIDATOEnumTypeConnexion.Utilisateur:
                    // The employee role is tested first, so a web user holding both roles gets the
                    // employee criterion values.
                    if (iDiaClient.webuserEnCours.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Employe))
                    {
                        // The query must contain DOC_ARBO_ADR. DOC_CRIT is joined twice: once for
                        // DIFFUEMP set to 'OUI', and once for an ACTPAIE value in the connection's
                        // list, which is inserted as it is inside IN (...).
                        return BRIDATOBddCnx.transformeNomTableEnAlias(tableASecuriser, "JOIN DOC_CRIT AS DOC_CRIT_SECUD ON ( DOC_CRIT_SECUD.DAA_ID = DOC_ARBO_ADR.DAA_ID AND DOC_CRIT_SECUD.CRITGED_CODE = 'DIFFUEMP' AND  DOC_CRIT_SECUD.DOC_CRIT_VALEUR = 'OUI') JOIN DOC_CRIT AS DOC_CRIT_SECUE ON ( DOC_CRIT_SECUE.DAA_ID = DOC_ARBO_ADR.DAA_ID AND DOC_CRIT_SECUE.CRITGED_CODE = 'ACTPAIE' AND  DOC_CRIT_SECUE.DOC_CRIT_VALEUR IN (" + iDiaClient.getValeurCritereEmploye + ") )");
                    }
                    if (iDiaClient.webuserEnCours.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Salarie))
                    {
                        return BRIDATOBddCnx.transformeNomTableEnAlias(tableASecuriser, "JOIN DOC_CRIT AS DOC_CRIT_SECUD ON ( DOC_CRIT_SECUD.DAA_ID = DOC_ARBO_ADR.DAA_ID AND DOC_CRIT_SECUD.CRITGED_CODE = 'DIFFUEMP' AND  DOC_CRIT_SECUD.DOC_CRIT_VALEUR = 'OUI') JOIN DOC_CRIT AS DOC_CRIT_SECUE ON ( DOC_CRIT_SECUE.DAA_ID = DOC_ARBO_ADR.DAA_ID AND DOC_CRIT_SECUE.CRITGED_CODE = 'ACTPAIE' AND  DOC_CRIT_SECUE.DOC_CRIT_VALEUR IN (" + iDiaClient.getValeurCritereSalarie + ") )");
                    }
                    break;

                default:
                    break;
            }

            return "";
        }

        public string getWhereSecurite(BRIDATOBddCnx cnx, BRIDATOAttributTableBdd tableASecuriser)
        {
            IACDConnexionDia iDiaClient = (IACDConnexionDia)cnx;

            if (!iDiaClient.estUnClient)
            {
                return "";
            }

            return "DOCUMENT.DOC_B_DIFFUSABLE=1";
        }

        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            return null;
        }
    }
}

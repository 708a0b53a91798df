/*
 * Reads treasury figures by running SQL built by TresorerieSQLFactory. Each method opens its own
 * ACDSQL over the given connection and disposes it when its using block ends. The two methods
 * share no state and can be called in any order.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.Extension;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
    /// <summary>
    /// Contient les méthodes de récupération des informations de trésorerie en base de données
    /// </summary>
    internal static class LecteurTresorerie
    {
        /// <summary>
        /// Returns 0 when the query yields no row, or when ColDecimal throws InvalidCastException.
        /// Other exceptions propagate. With AwayFromZero, 12.345 becomes 12.35 and -12.345 becomes
        /// -12.35.
        /// </summary>
        public static decimal CalculerTresorerieNegative(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier)
        {
            decimal tresorerieNegative = 0;

            string requeteCalculBanqueNegative = TresorerieSQLFactory.ConstuireRequeteRecuperationTresorerieNegative(parametresDossier.ICompteModePhoto(), parametresDossier.DateValeurIcompte);

            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.Exec(requeteCalculBanqueNegative);
                if (sql.Suivant())
                {
                    try
                    {
                        tresorerieNegative = Math.Round(sql.ColDecimal(0), 2, MidpointRounding.AwayFromZero);
                    }
                    catch (InvalidCastException) { }
                }
            }

            return tresorerieNegative;
        }

        /// <summary>
        /// Joins the first column of every row with semicolons, so rows 512 and 514 give "512;514".
        /// Returns an empty string when no row comes back. A row whose read throws is skipped.
        /// </summary>
        public static string ObtenirRacineComptesTresorerieNegative(BRIDATOBddMySQLCnx cnx)
        {
            string listeCompteBanqueNegatif = string.Empty;

            string requeteCompteBanqueNegatif = TresorerieSQLFactory.ConstruireRequeteRecuperationListeComptesNegatifs();

            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.Exec(requeteCompteBanqueNegatif);
                while (sql.Suivant())
                {
                    try
                    {
                        if (listeCompteBanqueNegatif == string.Empty)
                        {
                            listeCompteBanqueNegatif = sql.Col(0);
                        }
                        else
                        {
                            listeCompteBanqueNegatif = listeCompteBanqueNegatif + ";" + sql.Col(0);
                        }
                    }
                    catch (Exception) { }
                }
            }

            return listeCompteBanqueNegatif;
        }
    }
}

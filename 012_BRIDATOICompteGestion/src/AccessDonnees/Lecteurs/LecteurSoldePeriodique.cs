using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.ICompte.Gestion.Logic;
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
    /// <summary>
    /// Returns a single balance for an account root over a period.
    /// </summary>
    internal static class LecteurSoldePeriodique
    {
        /// <summary>
        /// Obtention du solde périodique pour la racine de compte passée en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="periode">Période pour laquelle on souhaite accéder aux soldes périodique</param>
        /// <param name="racineCompte">Racine de compte</param>
        /// <returns></returns>
        public static decimal ObtenirSoldesPeriodiquesParRacineCompte(BRIDATOBddMySQLCnx cnx, string racineCompte, Periode periode)
        {
            // Stays 0 when the query returns no row.
            decimal soldePeriodique = 0;

            // Normalising may rewrite racineCompte and decides whether amounts are subtracted.
            bool inverserSomme = GestionnaireRacineCompte.NormaliserRacineCompte(ref racineCompte);

            string requete = SoldePeriodiqueSQLFactory.ConstruireRequeteRecuperationSoldePeriodiqueWhereRacineCompte(
                racineCompte,
                periode,
                inverserSomme
            );
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.Exec(requete);
                // Only the first row is read.
                if (sql.Suivant())
                {
                    try
                    {
                        soldePeriodique = Math.Round(sql.ColDecimal(0), 2, MidpointRounding.AwayFromZero);
                    }
                    catch (InvalidCastException)
                    {
                        // A value that cannot be read as a decimal, which a null sum may produce,
                        // is treated as a zero balance.
                        soldePeriodique = 0;
                    }
                }
            }
            return soldePeriodique;
        }

        /// <summary>
        /// Obtention du solde périodique historique pour la racine de compte passée en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="periode">Période pour laquelle on souhaite accéder aux soldes périodique</param>
        /// <param name="racineCompte">Racine de compte</param>
        /// <returns></returns>
        public static decimal ObtenirSoldesPeriodiquesHistoriqueParRacineCompte(BRIDATOBddMySQLCnx cnx, string racineCompte, Periode periode)
        {
            // Same as the non-historical version but built from the historical query. No row, or
            // an unreadable value, yields 0.
            decimal soldePeriodique = 0;
            bool inverserSomme = GestionnaireRacineCompte.NormaliserRacineCompte(ref racineCompte);

            string requete = SoldePeriodiqueSQLFactory.ConstruireRequeteRecuperationSoldePeriodiqueHistoriqueWhereRacineCompte(
                racineCompte,
                periode,
                inverserSomme
            );

            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.Exec(requete);
                if (sql.Suivant())
                {
                    try
                    {
                        soldePeriodique = Math.Round(sql.ColDecimal(0), 2, MidpointRounding.AwayFromZero);
                    }
                    catch (InvalidCastException)
                    {
                        soldePeriodique = 0;
                    }
                }
            }
            return soldePeriodique;
        }
    }
}

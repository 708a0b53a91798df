/*
 * Reads one opening balance per account code under a root. The root is first normalized in place,
 * which also yields the sum-inversion flag. Both are given to SoldeRANSQLFactory to build the
 * query, and each row becomes a SoldeCompteRAN with its code and its balance rounded to 2 places.
 * Any error is logged with the root and rethrown.
 */
using BRIDATO.ICompte.Gestion.Entites.Comptes;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.ICompte.Gestion.Logic;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
    internal static class LecteurSoldeRAN
    {
        /// <summary>
        /// Obention du solde des comptes RAN (exercice N-1) pour la racine de compte passée en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="racineCompte">Racine de compte</param>
        /// <returns></returns>
        public static SoldeCompteRAN[] ObtenirSoldeRAN(BRIDATOBddMySQLCnx cnx, string racineCompte)
        {
            List<SoldeCompteRAN> soldesRAN = new List<SoldeCompteRAN>();
            // From here on racineCompte holds the normalized form.
            bool inverserSomme = GestionnaireRacineCompte.NormaliserRacineCompte(ref racineCompte);

            string requete = SoldeRANSQLFactory.ConstuireRequeteRecuperationSoldesRANs(racineCompte, inverserSomme);
            try
            {
                using ACDSQL sql = new ACDSQL(cnx);
                sql.Exec(requete);
                while (sql.Suivant())
                {
                    // Column 0 is the code and column 1 the balance, rounded away from zero, so
                    // 0.005 becomes 0.01.
                    soldesRAN.Add(new SoldeCompteRAN
                    {
                        Code = sql.Col(0),
                        Solde = Math.Round(sql.ColDecimal(1), 2, MidpointRounding.AwayFromZero),
                    });
                }
            }
            catch (Exception e)
            {
                // The log shows the normalized root, not the caller's original text.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Invalide, BRIDATOEnumLogClasse.SQL, "Une erreur est survenue lors de la récupération des soldes RAN pour la racine de compte " + racineCompte + " : " + e.Message);
                throw;
            }
            // No rows gives an empty array.
            return soldesRAN.ToArray();
        }
    }
}

using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
    /// <summary>
    /// Classe statique de récupération de données en base pour les tiers
    /// </summary>
    public static class LecteurTiers
    {
        /// <summary>
        /// Récupère le tiers se rapportant à un code compte donné depuis la base de données
        /// </summary>
        /// <param name="cnx">Informations de connexion à la base</param>
        /// <param name="cptCode">Code comptable recherché en base</param>
        /// <returns>Tiers correspondant au code comptable recherché</returns>
        public static Tiers ObtenirTiersParCodeCompte(BRIDATOBddMySQLCnx cnx, string cptCode)
        {
            // Stays null when the query returns no row, so callers must handle a missing account
            // code.
            Tiers retour = null;
            // The query text is built before the try block, so a failure while building it is not
            // logged here.
            string requeteRecuperationTiers = TiersSQLFactory.ConstruireRequeteRecuperationTiersCompte(cptCode);

            try
            {
                // Disposing the ACDSQL wrapper at the end of the using block releases the query
                // resources, even when reading throws.
                using (ACDSQL sql = new ACDSQL(cnx))
                {
                    sql.Exec(requeteRecuperationTiers);
                    // Only the first row is read; any further rows for the same account code are
                    // ignored.
                    if (sql.Suivant())
                    {
                        // The column indexes 0 to 9 must match the column order of the query built
                        // by TiersSQLFactory.
                        retour = new Tiers
                        {
                            Code = sql.ColInt(0),
                            RaisonSociale = sql.Col(1),
                            NumeroVoie = sql.Col(2),
                            Voie = sql.Col(3),
                            Hameau = sql.Col(4),
                            Complement = sql.Col(5),
                            CodePostal = sql.Col(6),
                            Bureau = sql.Col(7),
                            AdresseMail = sql.Col(8),
                            Telephone = sql.Col(9),
                        };
                    }
                }
            }
            catch (Exception exc)
            {
                // Logs the account code with the error message before rethrowing, so the failing
                // lookup can be traced.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.PAS_DE_METIER, BRIDATOEnumLogClasse.ShowInfo, "Une erreur est survenue lors de la récupération du tiers pour le compte " + cptCode + " :" + exc.Message);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            return retour;
        }
    }
}

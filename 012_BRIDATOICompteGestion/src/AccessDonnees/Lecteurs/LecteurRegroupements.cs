using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Factories;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.SQL;
using System.Collections.Generic;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
    /// <summary>
    /// Builds account groupings either from the categories table or from the grouping table.
    /// </summary>
    internal static class LecteurRegroupements
    {
        /// <summary>
        /// Méthode permettant d'obtenir le paramétrage des regroupements des comptes selon le fichier Categories disponible dans les éditions personnalisées
        /// </summary>
        public static CalculRacine[] ObtenirTableauRegroupementsDepuisTableCategories(BRIDATOBddMySQLCnx cnx, string racineRegroupementCompte, string typeDossier)
        {
            // Renvoi égalemet la catégorie de la racine principale avec le numéro 0
            List<CalculRacine> regroupements = new List<CalculRacine>();

            // Adds one grouping per row, plus a final "Autres" grouping. Its identifier is the
            // number of rows read, so with 3 rows it gets "3".
            string requete = RegroupementSQLFactory.ConstruireRequeteRecuperationCategories(racineRegroupementCompte, typeDossier);
            int numeroRegroupement = 0;
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.Exec(requete.ToString());
                while (sql.Suivant())
                {
                    string code = sql.Col(0);
                    string libelle = sql.Col(1);
                    string racine = sql.Col(2);

                    regroupements.Add(new CalculRacine(
                        code,
                        libelle,
                        racine
                    ));
                    numeroRegroupement++;
                }
            }
            regroupements.Add(RegroupementsFactory.Autres(numeroRegroupement.ToString()));
            return regroupements.ToArray();
        }

        /// <summary>
        /// The racine argument is passed as the third constructor argument for every row, in the
        /// position the categories version fills with the grouping label.
        /// </summary>
        public static CalculRacine[] ObtenirTableauRegroupementsDepuisTableRegroupement(BRIDATOBddMySQLCnx cnx, string racine = "")
        {
            List<CalculRacine> regroupements = new List<CalculRacine>();

            string requete = RegroupementSQLFactory.ConstruireRequeteRecuperationRegroupements(racine);
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.Exec(requete.ToString());
                while (sql.Suivant())
                {
                    string code = sql.Col(0);
                    string libelle = sql.Col(1);

                    // Si le libellé du regroupement n'est pas renseigné, on prend l'intitulé du compte commençant par le code de l'enregistrement
                    if (string.IsNullOrWhiteSpace(libelle))
                    {
                        // An empty label falls back to the grouping code.
                        libelle = code;
                    }
                    regroupements.Add(new CalculRacine(
                        code,
                        libelle,
                        racine
                    ));
                }
            }
            return regroupements.ToArray();
        }
    }
}

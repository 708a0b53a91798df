/*
 * Carries a dossier code and its MySQL connection to edition processing; a null code is stored as
 * an empty string, while the connection is kept as passed.
 */
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats
{
    public sealed class ContexteEditionICompte
    {
        public string CodeDossier { get; }
        public BRIDATOBddMySQLCnx ConnexionDossier { get; }

        public ContexteEditionICompte(string codeDossier, BRIDATOBddMySQLCnx connexionDossier)
        {
            CodeDossier = codeDossier ?? "";
            ConnexionDossier = connexionDossier;
        }
    }
}

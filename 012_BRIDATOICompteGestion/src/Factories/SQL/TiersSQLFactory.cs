using System.Text;

namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    /// <summary>
    /// Factory SQL des données de tiers
    /// </summary>
    public static class TiersSQLFactory
    {
        /// <summary>
        /// Méthode ayant pour but de construire la requête permettant de récupérer
        /// le client et fournisseur principal du dossier passé en paramètre en fonction de la racine de compte
        /// </summary>
        /// <param name="cptCode">paramètre contenant le compte fournisseur ou client principal</param>
        /// <returns>Retourne une chaine de caractère contenant la requête</returns>
        public static string ConstruireRequeteRecuperationTiersCompte(string cptCode)
        {
            // Single quotes in the account code are doubled so the literal stays well formed.
            // Example: O'K becomes O''K. A null code ends up as CPT_CODE = ''.
            return new StringBuilder()
            .AppendLine("SELECT TIER_CODE, TIER_RS,TIER_NUM_VOIE,TIER_NAT_VOIE, TIER_HAMEAU, TIER_CPLT,")
            .AppendLine("TIER_POSTAL, TIER_BUREAU,TIER_ADR_EMAIL, TIER_TEL FROM TIERS")
            .Append("WHERE CPT_CODE ='").Append(cptCode?.Replace("'", "''")).Append('\'')
            .ToString();
        }
    }
}

/*
 * Holds the client credentials, tenant identifier, domain name and site name used to connect to
 * SharePoint; it has no behaviour.
 */
namespace BRIDATO.DiaClient.Metier.DiaClient.Modeles
{
    public class BRIDATOConfigurationConnexionSharepoint
    {
        public string IdentifiantClient { get; set; }
        public string SecretClient { get; set; }
        public string IdentifiantLocataire { get; set; }
        public string NomDomaine { get; set; }
        public string NomSite { get; set; }
    }
}

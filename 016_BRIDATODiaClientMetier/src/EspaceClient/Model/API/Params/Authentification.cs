/*
 * Credential pair sent as API parameters, with both values defaulting to empty strings.
 */
namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Params
{
    public class Authentification
    {
        public string identifiant { get; set; } = "";
        public string mdp { get; set; } = "";
    }
}

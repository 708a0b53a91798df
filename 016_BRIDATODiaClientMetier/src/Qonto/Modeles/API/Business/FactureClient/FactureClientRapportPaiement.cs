#region Using Directives

using System.Text.Json.Serialization;

#endregion


namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business.FactureClient
{
    /// <summary>
    /// Payment terms and method are raw strings, so any value the service sends is kept unchanged.
    /// </summary>
    public class FactureClientRapportPaiement
    {
        /// <summary>
        /// Propriété récupérant ou mettant à jour les conditions des paiements
        /// </summary>
        [JsonPropertyName("conditions")]
        public string Conditions { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour la méthode de paiement
        /// </summary>
        [JsonPropertyName("method")]
        public string Methode { get; set; }
    }
}

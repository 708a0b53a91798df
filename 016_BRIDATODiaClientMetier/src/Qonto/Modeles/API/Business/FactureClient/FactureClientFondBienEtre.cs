#region Using Directives

using System.Text.Json.Serialization;

#endregion


namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business.FactureClient
{
    /// <summary>
    /// Classe contenant les informations concernant les postes additionnels d'une facture
    /// </summary>
    public class FactureClientFondBienEtre
    {
        /// <summary>
        /// Propriété récupérant ou mettant à jour le type
        /// </summary>
        [JsonPropertyName("type")]
        public string Type { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour le taux
        /// </summary>
        [JsonPropertyName("rate")]
        public string Taux { get; set; }
    }
}

#region Using Directives

using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Interfaces;
using System.Collections.Generic;
using System.Text.Json.Serialization;

#endregion


namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business.FactureClient
{
    /// <summary>
    /// Classe contenant la reponse des factures clients envoyée par l'API
    /// </summary>
    public class FactureClientReponse : IListeQonto<FactureClient>
    {
        /// <summary>
        /// Propriété récupérant ou mettant à jour les factures récupérées
        /// </summary>
        [JsonPropertyName("client_invoices")]
        public List<FactureClient> Factures { get; set; }

        /// <summary>
        /// Propriété récupérant ou mettant à jour les informations des reponses envoyées par l'API
        /// </summary>
        [JsonPropertyName("meta")]
        public Common.Pagination Pagination { get; set; }

        /// <summary>
        /// Fonction permettant de récupérer les factures clients
        /// </summary>
        public List<FactureClient> RecupererResultats() => Factures;
    }
}

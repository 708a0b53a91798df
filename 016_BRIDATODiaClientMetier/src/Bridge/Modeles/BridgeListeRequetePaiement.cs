/*
 * Maps a paged JSON list: the payment requests under resources, plus the pagination object.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    public class BridgeListeRequetePaiement
    {
        [JsonPropertyName("resources")]
        public List<BridgeRequetePaiement> ListeRequetePaiement { get; set; }

        [JsonPropertyName("pagination")]
        public BridgePagination? Pagination { get; set; } = null;

        public BridgeListeRequetePaiement()
        {
            // The property is still null here, so this always assigns an empty list; it stays
            // empty when resources is absent from the JSON.
            ListeRequetePaiement ??= new List<BridgeRequetePaiement>();
        }
    }
}

/*
 * Page of events plus its "meta" paging data, exposed through IListeQonto so shared list handling
 * can read it like the other results.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class EvenementResultats : IListeQonto<Evenement>
    {
        [JsonPropertyName("events")]
        public List<Evenement> Evenements { get; set; }

        [JsonPropertyName("meta")]
        public Pagination Pagination { get; set; }

        /// <summary>
        /// Returns the list itself, not a copy; null if "events" was absent.
        /// </summary>
        public List<Evenement> RecupererResultats()
        {
            return Evenements;
        }
    }
}

/*
 * Page of registrations plus its "meta" paging data, exposed through IListeQonto so shared list
 * handling can treat this result type like the others.
 */
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Interfaces;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class EnregistrementResultats : IListeQonto<Enregistrement>
    {
        [JsonPropertyName("registrations")]
        public List<Enregistrement> Enregistrements { get; set; }

        [JsonPropertyName("meta")]
        public Pagination Pagination { get; set; }

        /// <summary>
        /// Returns the list itself, not a copy; null if "registrations" was absent.
        /// </summary>
        public List<Enregistrement> RecupererResultats()
        {
            return Enregistrements;
        }
    }
}

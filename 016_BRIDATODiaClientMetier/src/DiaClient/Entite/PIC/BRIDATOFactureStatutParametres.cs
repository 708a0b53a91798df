/*
 * Invoice status payload: a status, its date and an optional CDAR file with its name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public class BRIDATOFactureStatutParametres
    {
        /// <summary>
        /// Kept out of the serialized JSON.
        /// </summary>
        [JsonIgnore]
        public Guid UUIDFacture { get; set; }

        /// <summary>
        /// Written as the enum member's name, not its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public StatutFacture Statut { get; set; }

        public DateTime DateStatut { get; set; }

        public byte[] FichierCdar { get; set; }

        public string FichierCdarNom { get; set; }
    }
}

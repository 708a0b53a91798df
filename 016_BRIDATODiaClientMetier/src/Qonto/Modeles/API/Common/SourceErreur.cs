/*
 * Holds the pointer string of an error's source, read through Erreur.Source.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common
{
    public class SourceErreur
    {
        [JsonPropertyName("pointer")]
        public string Pointeur { get; set; }
    }
}

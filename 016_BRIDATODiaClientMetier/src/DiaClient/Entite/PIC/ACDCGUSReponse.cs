/*
 * JSON response for the terms of use, giving their version number, file name and file URL under
 * camelCase keys.
 */
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public class ACDCGUsReponse
    {
        [JsonProperty("numVersionCGU")]
        public string VersionCGUs { get; set; }
        [JsonProperty("nomFichier")]
        public string NomFichier { get; set; }

        [JsonProperty("urlFichier")]
        public string UrlFichier { get; set; }
    }
}

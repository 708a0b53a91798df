/*
 * JSON response describing a platform: its URL, label and registration number.
 */
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public class BRIDATOPdpReponse
    {
        [JsonProperty("urlPdp")]
        public string Url { get; set; }
        [JsonProperty("libellePdp")]
        public string Libelle { get; set; }

        [JsonProperty("immatPlateforme")]
        public string ImmatriculationPlateforme { get; set; }
    }
}

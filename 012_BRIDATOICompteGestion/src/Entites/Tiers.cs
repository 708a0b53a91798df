/*
 * Third-party contact record whose JSON keys, all prefixed with tier, are mapped to readable
 * property names through Json.NET attributes.
 */
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites
{
    public class Tiers
    {
        /// <summary>
        /// Code is the only numeric member; every other value, postal code and phone included, is
        /// held as a string.
        /// </summary>
        [JsonProperty("tiercode")]
        public int Code { get; set; }

        [JsonProperty("tierrs")]
        public string RaisonSociale { get; set; }

        [JsonProperty("tiernumvoie")]
        public string NumeroVoie { get; set; }

        [JsonProperty("tiernatvoie")]
        public string Voie { get; set; }

        [JsonProperty("tierhameau")]
        public string Hameau { get; set; }

        [JsonProperty("tiercplt")]
        public string Complement { get; set; }

        [JsonProperty("tierpostal")]
        public string CodePostal { get; set; }

        [JsonProperty("tierbureau")]
        public string Bureau { get; set; }

        [JsonProperty("tieradrmail")]
        public string AdresseMail { get; set; }

        [JsonProperty("tiertel")]
        public string Telephone { get; set; }
    }
}

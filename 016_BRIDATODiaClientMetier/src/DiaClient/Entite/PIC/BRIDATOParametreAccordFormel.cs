/*
 * Serializable parameters for a formal agreement between a taxable entity and its platform, with a
 * legal representative, accepted terms version and addressing levels.
 */
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public class BRIDATORepresentantLegal
    {
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string Fonction { get; set; }
    }

    /// <summary>
    /// One addressing level (SIREN, suffix, SIRET, routing code) written with camelCase keys.
    /// </summary>
    public class BRIDATOMailleAdressage
    {
        [JsonProperty("siren")] public string Siren { get; set; }
        [JsonProperty("sirenSuffixe")] public string SirenSuffixe { get; set; }
        [JsonProperty("siret")] public string Siret { get; set; }
        [JsonProperty("codeRoutage")] public string CodeRoutage { get; set; }
    }

    /// <summary>
    /// Property names differ from the JSON keys: the *Dossier properties map to *Assujetti keys, so
    /// the wire format changes only through JsonProperty, not through a rename.
    /// </summary>
    public class BRIDATOParametreAccordFormel
    {
        [JsonProperty("denominationSocialeAssujetti")]
        public string RaisonSocialeDossier { get; set; }

        [JsonProperty("sirenAssujetti")]
        public string SirenDossier { get; set; }

        [JsonProperty("adressePostaleAssujetti")]
        public string AdressePostaleDossier { get; set; }


        [JsonProperty("denominationSocialePdp")]
        public string RaisonSocialePdp { get; set; }
        
        [JsonProperty("sirenPdp")]
        public string SirenPdp { get; set; }
        
        [JsonProperty("matriculePdp")]
        public string MatriculePdp { get; set; }

        /// <summary>
        /// Dates stay plain strings, so their format is whatever the caller writes; nothing here
        /// parses or checks them.
        /// </summary>
        [JsonProperty("dateDebutEffet")]
        public string DateDebutEffet { get; set; }

        /// <summary>
        /// Serialized as a JSON array.
        /// </summary>
        [JsonProperty("maillesAdressageAssujetti")]
        public BRIDATOMailleAdressage[] MaillesAdressage { get; set; }

        [JsonProperty("nomRepresentantLegal")]
        public string NomRepresentantLegal { get; set; }

        [JsonProperty("prenomRepresentantLegal")]
        public string PrenomRepresentantLegal { get; set; }

        [JsonProperty("fonctionRepresentantLegal")]
        public string FonctionRepresentantLegal { get; set; }

        /// <summary>
        /// Also a free string, sent as given.
        /// </summary>
        [JsonProperty("versionCGUValidee")]
        public string VersionCGU { get; set; }

        [JsonProperty("datetimeValidation")]
        public string DateValidation { get; set; }
    }
}

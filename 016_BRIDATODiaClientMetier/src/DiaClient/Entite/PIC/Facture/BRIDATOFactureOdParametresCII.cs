/*
 * CII invoice parameters that send the file content as base64 under xmlFile.
 */
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC.Facture
{
    public class BRIDATOFactureOdParametresCII : BRIDATOFactureOdParametres
    {
        /// <summary>
        /// Local file path that Newtonsoft leaves out of the JSON body.
        /// </summary>
        [JsonIgnore]
        public string CheminFichier { get; set; }

        [JsonProperty("xmlFile")]
        public string ContenuBase64 { get; set; }
    }
}

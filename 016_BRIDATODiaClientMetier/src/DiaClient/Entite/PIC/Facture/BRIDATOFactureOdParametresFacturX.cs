/*
 * Factur-X invoice parameters that add a local file path, which System.Text.Json serialization
 * skips.
 */
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC.Facture
{
    public class BRIDATOFactureOdParametresFacturX : BRIDATOFactureOdParametres
    {
        [JsonIgnore]
        public string CheminFichier { get; set; }
    }
}

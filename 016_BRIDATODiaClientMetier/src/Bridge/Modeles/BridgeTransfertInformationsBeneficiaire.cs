using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Bridge.Modeles
{
    /// <summary>
    /// Représentation d'un Beneficiaire  utile au paiement 
    /// *Code placé dans la partie modèle, n'a pas d'importance pour les fonctions TALRAVEX, permet de représenter les eléments strictement nécessaire au paiement via BridgeApi*
    /// </summary>
    public class BridgeTransfertInformationsBeneficiaire
    {
        /// <summary>
        /// Minimal beneficiary for a transfer, with only a name and an IBAN.
        /// </summary>
        [JsonPropertyName("name")]
        public string? Nom { get; set; } = null;

        [JsonPropertyName("iban")]
        public string? Iban { get; set; } = null;
    }
}

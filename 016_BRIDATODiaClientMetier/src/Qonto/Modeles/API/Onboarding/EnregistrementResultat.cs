/*
 * Envelope for a single registration response; Enregistrement is null when the "registration"
 * field is absent.
 */
namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
    using System.Text.Json.Serialization;

    public class EnregistrementResultat
    {
        [JsonPropertyName("registration")]
        public Enregistrement Enregistrement { get; set; }
    }
}

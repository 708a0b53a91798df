/*
 * Envelope for a single file response; Fichier is null when "registration_file" is absent.
 */
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class FichierResultat
    {
        [JsonPropertyName("registration_file")]
        public Fichier Fichier { get; set; }
    }
}

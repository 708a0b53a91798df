using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Agreed-platform block of the formal agreement. The JSON names differ from the C# ones, for
/// example "denominationSocialePA" maps to RaisonSocialePA.
/// </summary>
public class InformationsPlateformeAgreee
{
    /// <summary>
    /// Désignation sociale de la plateforme agréée.
    /// </summary>
    [JsonProperty("denominationSocialePA")]
    public string RaisonSocialePA { get; set; }

    /// <summary>
    /// Numéro SIREN de la plateforme agréée.
    /// </summary>
    [JsonProperty("sirenPA")] public string SirenPA { get; set; }

    /// <summary>
    /// Matricule de la plateforme agréée, défini par l'AIFE.
    /// </summary>
    [JsonProperty("matriculePA")] public string MatriculePA { get; set; }
}

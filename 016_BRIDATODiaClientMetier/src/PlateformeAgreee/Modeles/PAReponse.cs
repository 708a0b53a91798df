using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Réponse de l'API d'annuaire sur la recherche d'information d'une plateforme agrée.
/// </summary>
public class PAReponse
{
    /// <summary>
    /// URL du site d'information de la plateforme agrée.
    /// </summary>
    [JsonProperty("urlPa")] public string Url { get; set; }

    /// <summary>
    /// Libellé de la plateforme agrée.
    /// </summary>
    [JsonProperty("libellePa")] public string Libelle { get; set; }

    /// <summary>
    /// Matricule de la plateforme agrée, défini par l'AIFE.
    /// </summary>
    [JsonProperty("immatPlateforme")] public string ImmatriculationPlateforme { get; set; }
}

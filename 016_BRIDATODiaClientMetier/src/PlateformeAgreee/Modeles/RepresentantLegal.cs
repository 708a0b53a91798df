using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Legal representative sent in the formal agreement; each property has its own JSON name suffixed
/// with RepresentantLegal.
/// </summary>
public class RepresentantLegal
{
    /// <summary>
    /// Nom patronymique du représentant.
    /// </summary>
    [JsonProperty("nomRepresentantLegal")]
    public string Nom { get; set; }

    /// <summary>
    /// Prénom du représentant.
    /// </summary>
    [JsonProperty("prenomRepresentantLegal")]
    public string Prenom { get; set; }

    /// <summary>
    /// Fonction du représentant (Directeur, Gérant, Trésorier, etc).'
    /// </summary>
    [JsonProperty("fonctionRepresentantLegal")]
    public string Fonction { get; set; }
}

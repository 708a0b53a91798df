using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Réponse de l'API d'annuaire sur la recherche des informations des conditions générales d'utilisation (CGU) d'une plateforme agrée.
/// </summary>
public class CGUReponse
{
    /// <summary>
    /// Numéro de version des CGU.
    /// </summary>
    [JsonProperty("numVersionCGU")]
    public int VersionCGU { get; set; }
    
    /// <summary>
    /// Nom du fichier PDF des CGU.
    /// </summary>
    [JsonProperty("nomFichier")]
    public string NomFichier { get; set; }

    /// <summary>
    /// URL de téléchargement du fichier PDF des CGU.
    /// </summary>
    [JsonProperty("urlFichier")]
    public string UrlFichier { get; set; }
}

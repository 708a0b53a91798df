using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;

/// <summary>
/// Paramètres pour la génération d'une facture au format CII.
/// </summary>
public class FactureOdParametresCII : FactureOdParametres
{
    /// <summary>
    /// Excluded from the Newtonsoft JSON; only the base64 content is sent as "xmlFile".
    /// </summary>
    [JsonIgnore] public string CheminFichier { get; set; }

    /// <summary>
    /// Fichier au format CII en base64.
    /// </summary>
    [JsonProperty("xmlFile")]
    public string ContenuBase64 { get; set; }
}

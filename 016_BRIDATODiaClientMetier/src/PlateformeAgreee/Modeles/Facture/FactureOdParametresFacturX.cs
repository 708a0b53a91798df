using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;

/// <summary>
/// Paramètres pour la génération d'une facture au format FacturX.
/// </summary>
public class FactureOdParametresFacturX : FactureOdParametres
{
    /// <summary>
    /// This is the System.Text.Json JsonIgnore, so Newtonsoft would still serialise the path.
    /// </summary>
    [JsonIgnore] public string CheminFichier { get; set; }
}

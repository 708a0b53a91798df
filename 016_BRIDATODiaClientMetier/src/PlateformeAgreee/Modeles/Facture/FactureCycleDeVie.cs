using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;

/// <summary>
/// Paramètres pour la récupération du status dans le cycle de vie d'une facture.
/// </summary>
public class FactureCycleDeVie
{
    /// <summary>
    /// Nouveau statut de la facture.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public BRIDATOEnumStatutFacture CycleDeVie { get; set; }
}

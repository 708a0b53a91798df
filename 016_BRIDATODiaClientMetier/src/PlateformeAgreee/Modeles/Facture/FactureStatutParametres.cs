using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;

/// <summary>
/// Paramètres pour la mise à jour du statut d'une facture.
/// </summary>
public class FactureStatutParametres
{
    /// <summary>
    /// Excluded from the JSON body, so the invoice identifier has to travel some other way, such as
    /// in the route.
    /// </summary>
    [JsonIgnore]
    public Guid UUIDFacture { get; set; }
    /// <summary>
    /// Nouveau statut de la facture.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public BRIDATOEnumStatutFacture CycleDeVie { get; set; }

    /// <summary>
    /// Date du statut de la facture.
    /// </summary>
    public DateTime DateCDV { get; set; }

    /// <summary>
    /// Fichier CDAR.
    /// </summary>
    public byte[] FichierCdar { get; set; }

    /// <summary>
    /// Chemin du fichier CDAR.
    /// </summary>
    public string FichierCdarNom { get; set; }

    /// <summary>
    /// Identifiant du statut dans la base de données.
    /// </summary>
    public int DaaId { get; set; }

    /// <summary>
    /// Commentaire associé au statut (ex: motif de rejet).
    /// </summary>
    public string Commentaire { get; set; }

    /// <summary>
    /// Code du motif de rejet.
    /// </summary>
    public string CodeMotif { get; set; }
    
    /// <summary>
    /// These two members carry no documentation or JSON mapping and are serialised under their own
    /// names.
    /// </summary>
    public long IdPaniere { get; set; }
    public decimal? MontantFinancierEcheance { get; set; }
}

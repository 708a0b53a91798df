using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Webhook;

/// <summary>
/// Identifiant stable permettant de relier un statut cycle de vie transmis par la PDP à une facture.
/// </summary>
public class FactureStatutCycleDeVie
{
    /// <summary>
    /// Identifiant unique de la facture côté PDP.
    /// </summary>
    [JsonProperty("uuidFacture")]
    public Guid UuidFacture { get; set; }

    /// <summary>
    /// SIREN fournisseur de la facture.
    /// </summary>
    [Required(ErrorMessage = "Le SIREN fournisseur est obligatoire.")]
    public string SirenFournisseur { get; set; }

    /// <summary>
    /// Numéro de facture.
    /// </summary>
    [Required(ErrorMessage = "Le numéro de facture est obligatoire.")]
    public string NumeroFacture { get; set; }

    /// <summary>
    /// Millésime de la facture.
    /// </summary>
    [Required(ErrorMessage = "Le millésime est obligatoire.")]
    public string Millesime { get; set; }
}

using System;
using System.ComponentModel.DataAnnotations;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Webhook;

/// <summary>
/// Représente les paramètres pour une facture.
/// </summary>
public class Facture
{
    /// <summary>
    /// Identifiant unique de la facture.
    /// </summary>
    [JsonProperty("uuidFacture")] public Guid UuidFacture { get; set; }

    /// <summary>
    /// Numéro SIREN du fournisseur.
    /// </summary>
    [Required(ErrorMessage = "Le SIREN fournisseur est obligatoire.")]
    public string SirenFournisseur { get; set; }
    
    /// <summary>
    /// Numéro de la facture.
    /// </summary>
    [Required(ErrorMessage = "Le numéro de facture est obligatoire.")]
    public string NumeroFacture { get; set; }

    /// <summary>
    /// Année concernée par la facture.
    /// </summary>
    [Required(ErrorMessage = "Le millésime est obligatoire.")]
    public string Millesime { get; set; }
    
    /// <summary>
    /// Identifiant unique du côté du fournisseur.
    /// </summary>
    public string UuidFournisseur { get; set; }

    /// <summary>
    /// Identifiant unique du côté de l'acheteur.
    /// </summary>
    public string UuidAcheteur { get; set; }
}

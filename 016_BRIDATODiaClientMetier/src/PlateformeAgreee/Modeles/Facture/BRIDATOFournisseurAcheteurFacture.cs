using System;
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;

/// <summary>
/// Nullable annotations mark the suffix, SIRET and routing code as optional; only SIREN is expected
/// to always be filled in.
/// </summary>
public class BRIDATOFournisseurAcheteurFacture
{
    /// <summary>
    /// Numéro SIREN.
    /// </summary>
    public string Siren { get; set; }
    
    /// <summary>
    /// Suffixe identifiant unique le sous-élément (par exemple, une agence, une filiale).
    /// </summary>
    public string? SirenSuffixe { get; set; }
    
    /// <summary>
    /// Numéro SIRET du site.
    /// </summary>
    public string? Siret { get; set; }
    
    /// <summary>
    /// Code routage spécifique à l'unité d'exploitation.
    /// </summary>
    public string? CodeRoutage { get; set; }
    
    /// <summary>
    /// Identifiant unique de la facture.
    /// </summary>
    public Guid UUID { get; set; }
    
}

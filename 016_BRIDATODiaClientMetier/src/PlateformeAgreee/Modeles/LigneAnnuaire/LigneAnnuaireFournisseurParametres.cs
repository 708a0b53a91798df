using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.LigneAnnuaire;

/// <summary>
/// Paramètres associés à un fournisseur dans une annuaire.
/// </summary>
public class LigneAnnuaireFournisseurParametres
{
    /// <summary>
    /// Numéro SIREN (obligatoire).
    /// </summary>
    public string Siren { get; set; }

    /// <summary>
    /// SIRET du site (facultatif).
    /// </summary>
    public string Siret { get; set; }
}

using System;
using System.ComponentModel.DataAnnotations;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.LigneAnnuaire;

/// <summary>
/// Les paramètres nécessaires pour clôturer une ligne annuaire sur la PA.
/// </summary>
public class ParametresCloturePA
{
    /// <summary>
    /// Date de fin de validité (obligatoire).
    /// </summary>
    [Required(ErrorMessage = "La date de clôture est requise.")]
    public DateTime DateCloture { get; set; }

    /// <summary>
    /// Valeur "400" (accepté) et "401" (refusé) (obligatoire).
    /// </summary>
    [Required(ErrorMessage = "Le statut est requis.")]
    [Range(400, 401, ErrorMessage = "Le statut doit valoir 400 (accepté) ou 401 (refusé).")]
    public int Statut { get; set; }

    /// <summary>
    /// Valeur du motif de rejet (à compléter lorsque statut = 401).
    /// </summary>
    public string CodeMotifRejet { get; set; }

    /// <summary>
    /// Libellé du motif du rejet (à compléter lorsque statut = 401).
    /// </summary>
    public string LibelleMotifRejet { get; set; }
}

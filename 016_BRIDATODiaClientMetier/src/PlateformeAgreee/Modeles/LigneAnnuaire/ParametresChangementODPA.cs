using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.LigneAnnuaire;

/// <summary>
/// The Range-like limits come from StringLength, which caps the length without setting a minimum,
/// so "1" also passes validation. Nothing checks that Nom is present when TypeChangement is "02".
/// </summary>
public class ParametresChangementODPA
{
    /// <summary>
    /// Date d’entrée en vigueur de l’immatriculation sur la plateforme (obligatoire). Si le champ est alimenté dans le flux, la date est toujours celle du jour.
    /// </summary>
    [Required(ErrorMessage = "La date de début est requise.")]
    public DateTime DateDebut { get; set; }

    /// <summary>
    /// Code du type de changement (obligatoire) :
    /// '01' : l’une des informations publiées dans l’annuaire autre que le changement de nom du destinataire évolue
    /// '02' : changement de nom du destinataire
    /// '03' : aucun des deux changements précédents (exemple : modification d’un motif de rejet).
    /// </summary>
    [Required(ErrorMessage = "Le type de changement est requis.")]
    [StringLength(2, ErrorMessage = "Le type de changement doit contenir 2 caractères maximum.")]
    public string TypeChangement { get; set; }

    /// <summary>
    /// Propriété obligatoire si l’indicateur du champ 25 (TypeChangement) a la valeur ‹02› pour indiquer le nom du destinataire après le changement.
    /// Facultatif dans les autres cas.
    /// </summary>
    [StringLength(30, ErrorMessage = "Le nom ne peut pas dépasser 30 caractères.")]
    public string Nom { get; set; }
}

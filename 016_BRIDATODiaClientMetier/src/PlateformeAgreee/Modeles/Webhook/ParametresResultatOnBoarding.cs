using System;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Webhook;

/// <summary>
/// Représente les paramètres pour envoyer les résultats de l'onboarding d'une plateforme agréée.
/// </summary>
public class ParametresResultatOnBoarding
{
    /// <summary>
    /// Date du jour indiquée dans le formatDateHeure.
    /// </summary>
    [Required(ErrorMessage = "La date d'envoi est requise.")]
    public DateTime Date { get; set; }

    /// <summary>
    /// Statut de la validation techniques réalisée par la PA destinatrice.
    /// </summary>
    [Required(ErrorMessage = "Le statut est requis.")]
    public string Statut { get; set; }

    /// <summary>
    /// Code correspondant au motif de rejet lorsque le statut indique un rejet (obligatoire si statut = 'REJETÉ').
    /// </summary>
    public string CodeMotifRejet { get; set; }

    /// <summary>
    /// Description détaillée des raisons du rejet (obligatoire si statut = 'REJETÉ').
    /// </summary>
    public string LibelleMotifRejet { get; set; }
}

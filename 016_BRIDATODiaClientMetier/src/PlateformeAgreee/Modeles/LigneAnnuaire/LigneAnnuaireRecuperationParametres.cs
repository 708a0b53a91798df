using System;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.LigneAnnuaire;

/// <summary>
/// Paramètres nécessaires pour récupérer une ligne annuaire sur la PA.
/// </summary>
public class LigneAnnuaireRecuperationParametres
{
    /// <summary>
    /// Numéro SIREN du destinataire (obligatoire)
    /// </summary>
    public string Siren { get; set; }

    /// <summary>
    /// Numéro SIRET du destinataire (facultatif)
    /// </summary>
    public string Siret { get; set; }

    /// <summary>
    /// Date de l’interrogation de l’annuaire (sans indication de la date, la plateforme retourne la liste des lignes annuaires en cours de validité à la date du jour).
    /// </summary>
    public DateTime Date { get; set; }
}

using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.LigneAnnuaire;

/// <summary>
/// Paramètres associés à un acheteur dans une annuaire.
/// </summary>
public class LigneAnnuaireAcheteurParametres
{
    /// <summary>
    /// Numéro SIREN du SIRET (obligatoire).
    /// </summary>
    public string Siren { get; set; }

    /// <summary>
    /// Suffixe identifiant unique le sous-élément (par exemple, une agence, une filiale).
    /// </summary>
    public string SirenSuffixe { get; set; }

    /// <summary>
    /// Numéro SIRET complet du site (facultatif si le destinataire, choisit de fournir l’élément au niveau du niveau SIREN).
    /// </summary>
    public string Siret { get; set; }

    /// <summary>
    /// Code routage spécifique à l'unité d'exploitation (facultatif, si le contexte métier exige de désigner une unité d’exploitation).
    /// </summary>
    public string CodeRoutage { get; set; }

    /// <summary>
    /// Date d’entrée en vigueur de l’immatriculation sur la plateforme (obligatoire).
    /// </summary>
    public DateTime DateDebutEffet { get; set; }

    /// <summary>
    /// Date de fin de validité de l’immatriculation sur la plateforme (facultatif, absence du champ équivaut à une ouverture sans date de fin, 
    /// modification autorisée lors d’un changement lié à des évènements relevant de l’entreprise. C'est la PA qui transmet l'information).
    /// </summary>
    public DateTime? DateFinEffet { get; set; }

    /// <summary>
    /// Immatriculation matricule de la plateforme (obligatoire).
    /// </summary>
    public string ImmatPlateforme { get; set; }
}

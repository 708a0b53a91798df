using System;
using System.ComponentModel.DataAnnotations;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Webhook;

/// <summary>
/// Paramètres pour la mise à jour du statut d'une facture dans un système externe.
/// </summary>
public class ParametresMajStatutFacture
{
    /// <summary>
    /// Date d'émission ou de p'ertinence du statut.
    /// </summary>
    [Required(ErrorMessage = "La date est obligatoire.")]
    public DateTime Date { get; set; }

    /// <summary>
    /// Statut d'origine de a facture.
    /// </summary>
    [Required(ErrorMessage = "Le statut d'origine est obligatoire.")]
    public BRIDATOEnumStatutFacture StatutOrigine { get; set; }

    /// <summary>
    /// Nouveau statut de la facture.
    /// </summary>
    [Required(ErrorMessage = "Le statut est obligatoire.")]
    public short Statut { get; set; }

    /// <summary>
    /// Code du motif de rejet.
    /// </summary>
    public string CodeMotifRejet { get; set; }

    /// <summary>
    /// Libellé du motif de rejet.
    /// </summary>
    public string LibelleMotifRejet { get; set; }
    
    /// <summary>
    /// Description de la facture concernée par la mise à jour.
    /// </summary>
    [Required(ErrorMessage = "La facture est obligatoire.")]
    public Facture Facture { get; set; }
    
}

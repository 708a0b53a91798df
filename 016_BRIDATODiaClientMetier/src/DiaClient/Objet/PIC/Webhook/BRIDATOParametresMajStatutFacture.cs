using System;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Webhook
{
    /// <summary>
    /// Invoice status update received by webhook. Millesime plus NumeroFacture identify the
    /// invoice.
    /// </summary>
    public class BRIDATOParametresMajStatutFacture
    {
        /// <summary>
        /// Statut de la fecture
        /// </summary>
        [Required(ErrorMessage = "Le statut est obligatoire.")]
        public Int16 Statut { get; set; }

        /// <summary>
        /// Identifiant du message dans la plateforme emettrice
        /// </summary>
        public string Cdar { get; set; }

        /// <summary>
        /// Fournisseur de la facture
        /// </summary>
        public BRIDATOFournisseurAcheteur Fournisseur { get; set; }
        
        /// <summary>
        /// Acheteur de la facture
        /// </summary>
        public BRIDATOFournisseurAcheteur Acheteur { get; set; }

        /// <summary>
        /// Année de la facture
        /// </summary>
        [Required(ErrorMessage = "Le millésime est obligatoire.")]
        public Int16 Millesime { get; set; }

        /// <summary>
        /// Numéro de facture
        /// </summary>
        [Required(ErrorMessage = "Le numéro de facture est obligatoire.")]
        public string NumeroFacture { get; set; }

        /// <summary>
        /// Identifiant du contrat
        /// </summary>
        public string NumeroDepot { get; set; }

        /// <summary>
        /// Motif de rejet de la facture
        /// </summary>
        public string MotifRejet { get; set; }

        /// <summary>
        /// Date de rejet de la facture, la date peux être en UTF
        /// </summary>
        public DateTime DateRejet { get; set; }
    }
}

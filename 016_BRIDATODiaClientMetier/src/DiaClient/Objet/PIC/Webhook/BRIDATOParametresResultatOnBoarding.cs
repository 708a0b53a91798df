using System;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Webhook
{
    /// <summary>
    /// Onboarding outcome pushed by the platform. The rejection fields are expected only when
    /// Statut reports a rejection.
    /// </summary>
    public class BRIDATOParametresResultatOnBoarding
    {
        /// <summary>
        /// Date d'envoi
        /// </summary>
        [Required(ErrorMessage = "La date d'envoi est requise.")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Statut du onboarding
        /// </summary>
        [Required(ErrorMessage = "Le statut est requis.")]
        public string Statut { get; set; }

        /// <summary>
        /// Code du motif de rejet (uniquement si rejeté)
        /// </summary>
        public string CodeMotifRejet { get; set; }

        /// <summary>
        /// Libellé du motif de rejet (uniquement si rejeté)
        /// </summary>
        public string LibelleMotifRejet { get; set; }
    }
}

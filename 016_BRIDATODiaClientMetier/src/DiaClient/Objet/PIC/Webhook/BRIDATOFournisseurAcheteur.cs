/*
 * Party identity received by the webhook; of its fields, only Siren is required when
 * DataAnnotations validation runs.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Webhook
{
    public class BRIDATOFournisseurAcheteur
    {
        /// <summary>
        /// Required fails on null, empty or whitespace-only strings by default.
        /// </summary>
        [Required(ErrorMessage = "Le Siren est obligatoire.")]
        public string Siren { get; set; }

        public string SirenSuffixe { get; set; }

        public string Siret { get; set; }
        public string CodeRoutage { get; set; }
        public Guid UUID { get; set; }
    }
}

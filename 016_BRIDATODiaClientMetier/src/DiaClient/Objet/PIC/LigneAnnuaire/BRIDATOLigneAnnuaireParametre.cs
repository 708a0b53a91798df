/*
 * Directory-line parameters pairing a supplier, identified only by SIREN and SIRET, with a buyer
 * that also has an addressing level, an effective period and a platform registration.
 */
using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.LigneAnnuaire
{
    public class BRIDATOLigneAnnuaireParametres
    {
        public BRIDATOLigneAnnuaireAcheteurParametres Acheteur { get; set; }
        public BRIDATOLigneAnnuaireFournisseurParametres Fournisseur { get; set; }
    }

    public class BRIDATOLigneAnnuaireFournisseurParametres
    {
        public string Siren { get; set; }
        public string Siret { get; set; }

    }

    public class BRIDATOLigneAnnuaireAcheteurParametres
    {
        public string Siren { get; set; }
        public string SirenSuffixe { get; set; }
        public string Siret { get; set; }
        public string CodeRoutage { get; set; }
        /// <summary>
        /// A non-nullable date, so an unset start date reads as DateTime.MinValue.
        /// </summary>
        public DateTime DateDebutEffet { get; set; }
        /// <summary>
        /// Only the end date is nullable, so null is possible here and nowhere else in the period.
        /// </summary>
        public DateTime? DateFinEffet { get; set; }
        public string ImmatPlateforme { get; set; }
    }
}

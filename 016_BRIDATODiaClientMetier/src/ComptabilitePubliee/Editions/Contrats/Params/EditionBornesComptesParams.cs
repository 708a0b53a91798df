/*
 * Adds an optional first and last account code to the period parameters. Normaliser trims the
 * codes and Valider checks their order.
 */
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params
{
    public abstract class EditionBornesComptesParams : EditionPeriodeParams
    {
        public string CompteDebut { get; set; }
        public string CompteFin { get; set; }

        public bool InclureComptesSansMouvement { get; set; }
        public bool InclureANouveau { get; set; } = true;

        public override void Normaliser()
        {
            base.Normaliser();
            CompteDebut = string.IsNullOrWhiteSpace(CompteDebut) ? null : CompteDebut.Trim();
            CompteFin = string.IsNullOrWhiteSpace(CompteFin) ? null : CompteFin.Trim();
        }

        public override void Valider()
        {
            base.Valider();

            // The order is checked only when both bounds are given, so a missing bound leaves that
            // side open. Codes compare as text, so CompteDebut "41" with CompteFin "5" passes.
            if (!string.IsNullOrWhiteSpace(CompteDebut) &&
                !string.IsNullOrWhiteSpace(CompteFin) &&
                string.Compare(CompteFin, CompteDebut, StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new ArgumentException("CompteFin doit être >= CompteDebut.");
            }
        }
    }
}

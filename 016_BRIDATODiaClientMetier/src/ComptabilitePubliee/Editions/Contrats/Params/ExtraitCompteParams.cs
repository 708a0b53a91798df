/*
 * Parameters for a single-account statement edition over a period, with Lettrage, Report and
 * CSV-mode options. Its Valider replaces the usual chain: the account code is always required, but
 * the date checks are skipped when ExerciceCourantComplet is set.
 */
using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Commun;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params
{
    public sealed class ExtraitCompteParams : EditionPeriodeParams
    {
        public string CodeCompte { get; set; }

        public bool Lettrage { get; set; }

        public bool Report { get; set; }

        public bool ExerciceCourantComplet { get; set; }

        public BRIDATOEnumExtraitCompteModeCsvMetier ModeCsvMetier { get; set; }

        public BRIDATOEnumEditionModeLettrage ModeLettrage()
        {
            return FiltreLettrage.ConvertirDepuisExtraitCompte(Lettrage);
        }

        public string SousTitreLettrage()
        {
            // Lettrage true lists every movement, and false lists only outstanding items.
            return Lettrage ? "Edition de tous les mouvements" : "Edition des encours";
        }

        public string Titre(string libelleCompte)
        {
            // The label is trimmed first; an empty or blank label gives the shorter title with the
            // account number only.
            libelleCompte = string.IsNullOrWhiteSpace(libelleCompte) ? string.Empty : libelleCompte.Trim();

            if (string.IsNullOrWhiteSpace(libelleCompte))
                return "Extrait du compte - N° " + CodeCompte;

            return "Extrait du compte " + libelleCompte + " - N° " + CodeCompte;
        }

        /// <summary>
        /// A null CodeCompte gives just "ExtraitCompte".
        /// </summary>
        public string SuffixFichier() => "ExtraitCompte" + (CodeCompte ?? string.Empty);

        public override void Normaliser()
        {
            base.Normaliser();
            CodeCompte = string.IsNullOrWhiteSpace(CodeCompte) ? null : CodeCompte.Trim();
        }

        public override void Valider()
        {
            // Checked before anything else, and with IsNullOrWhiteSpace, so it holds even if
            // Normaliser was not called.
            if (string.IsNullOrWhiteSpace(CodeCompte))
                throw new ArgumentException("CodeCompte est obligatoire.");

            if (ExerciceCourantComplet)
                return; // pas de contrôle des dates sur l'exercice complet

            base.Valider();
        }
    }
}

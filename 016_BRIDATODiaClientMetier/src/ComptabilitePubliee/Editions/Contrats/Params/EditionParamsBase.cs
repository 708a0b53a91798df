/*
 * Root of the parameter hierarchy. Subclasses override Normaliser and Valider and chain to the
 * base versions, so one call on a concrete type normally covers the levels above it as well.
 */
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params
{
    public abstract class EditionParamsBase
    {
        public string Devise { get; set; } = "Euros";
        public string Societe { get; set; }
        public string EditionProvisoireTexte { get; set; } = "Edition provisoire";

        public virtual void Normaliser()
        {
            // Blank values fall back: Societe becomes null, while Devise and
            // EditionProvisoireTexte return to their initial defaults. Non-blank values are
            // trimmed.
            Societe = string.IsNullOrWhiteSpace(Societe) ? null : Societe.Trim();
            Devise = string.IsNullOrWhiteSpace(Devise) ? "Euros" : Devise.Trim();
            EditionProvisoireTexte = string.IsNullOrWhiteSpace(EditionProvisoireTexte)
                ? "Edition provisoire"
                : EditionProvisoireTexte.Trim();
        }

        /// <summary>
        /// Empty at this level; overrides still call it through base.Valider().
        /// </summary>
        public virtual void Valider()
        {
        }

        protected static string TrimOrNull(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            return s.Trim();
        }

        protected static string TrimOrDefault(string s, string @default)
        {
            if (string.IsNullOrWhiteSpace(s)) return @default;
            return s.Trim();
        }
    }
}

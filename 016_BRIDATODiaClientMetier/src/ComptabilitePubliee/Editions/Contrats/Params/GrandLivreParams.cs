/*
 * Holds the general ledger edition parameters on top of the shared account-bounds base: account
 * type, lettering mode, the balancing gap accounts, and whether settled accounts are excluded. The
 * title and output file name suffix are derived from the account type.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params
{
    public sealed class GrandLivreParams : EditionBornesComptesParams
    {
        public bool ExclureComptesSoldes { get; set; } = true;

        public EditionComptesType TypeComptes { get; set; }
        public BRIDATOEnumEditionModeLettrage Lettrage { get; set; }
        /// <summary>
        /// Both gap accounts default to "471". Normaliser restores that value when they are blank
        /// and trims them otherwise.
        /// </summary>
        public string CompteEcartDebit { get; set; } = "471";
        public string CompteEcartCredit { get; set; } = "471";
        public bool Equilibrer { get; set; }
        public override void Normaliser()
        {
            // The base normalization runs before the gap accounts are cleaned up.
            base.Normaliser();
            CompteEcartDebit = string.IsNullOrWhiteSpace(CompteEcartDebit) ? "471" : CompteEcartDebit.Trim();
            CompteEcartCredit = string.IsNullOrWhiteSpace(CompteEcartCredit) ? "471" : CompteEcartCredit.Trim();
        }
        public string Titre()
        {
            // Any type other than Client or Fournisseur gets the general accounts wording, here
            // and in SuffixFichier.
            switch (TypeComptes)
            {
                case EditionComptesType.Client: return "Grands-Livres des comptes Clients";
                case EditionComptesType.Fournisseur: return "Grands-Livres des comptes Fournisseurs";
                default: return "Grands-Livres des comptes Généraux";
            }
        }

        public string SuffixFichier()
        {
            switch (TypeComptes)
            {
                case EditionComptesType.Client: return "GrandLivreClients";
                case EditionComptesType.Fournisseur: return "GrandLivreFournisseurs";
                default: return "GrandLivreGeneraux";
            }
        }
    }
}

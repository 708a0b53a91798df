/*
 * Parameters for a balance edition, adding the account type and display options to the period and
 * account-range checks of the base classes. Titre and SuffixFichier derive the heading and the
 * file name suffix from TypeComptes.
 */
using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params
{
    public sealed class BalanceParams : EditionBornesComptesParams
    {
        public EditionComptesType TypeComptes { get; set; }

        public bool DetailCF { get; set; }
        public bool CollectifsCF { get; set; }
        public bool DetailCollectifsCF { get; set; }

        public bool CollectifsG { get; set; }
        public bool DetailCollectifsG { get; set; }

        public bool Cumul4041DC { get; set; }

        public string Regroupement { get; set; }

        public int? ChoixRetirerCptSoldes { get; set; }

        public string Titre()
        {
            // Any TypeComptes value other than Client or Fournisseur gives the general-accounts
            // title, and SuffixFichier follows the same mapping.
            switch (TypeComptes)
            {
                case EditionComptesType.Client: return "Balance des comptes Clients";
                case EditionComptesType.Fournisseur: return "Balance des comptes Fournisseurs";
                default: return "Balance des comptes Généraux";
            }
        }

        public string SuffixFichier()
        {
            switch (TypeComptes)
            {
                case EditionComptesType.Client: return "BalanceClients";
                case EditionComptesType.Fournisseur: return "BalanceFournisseurs";
                default: return "BalanceGeneraux";
            }
        }

        public override void Normaliser()
        {
            // Base normalisation runs first, so dates, account bounds and shared texts are cleaned
            // before Regroupement is trimmed; a blank value becomes null.
            base.Normaliser();
            Regroupement = string.IsNullOrWhiteSpace(Regroupement) ? null : Regroupement.Trim();
        }
    }
}

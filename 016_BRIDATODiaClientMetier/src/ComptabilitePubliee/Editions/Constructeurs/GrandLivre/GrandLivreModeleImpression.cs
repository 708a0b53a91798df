/*
 * Data holders for the ledger print model: the model owns a list of accounts and a summary, and
 * each account owns its lines and totals, which GrandLivreImpressionFabrique fills.
 */
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.GrandLivre
{
    internal sealed class GrandLivreModeleImpression
    {
        public List<GrandLivreCompteImpression> Comptes { get; } = new List<GrandLivreCompteImpression>();
        public GrandLivreSyntheseImpression Synthese { get; } = new GrandLivreSyntheseImpression();

    }

    internal sealed class GrandLivreCompteImpression
    {
        // Ordre logique : Catégorie > Classe > Compte
        public string Categorie { get; set; } = "";
        public string Classe { get; set; } = "";
        public string CodeCompte { get; set; } = "";
        public string LibelleCompte { get; set; } = "";

        /// <summary>
        /// A get-only list created with each account, so lines are added in place and the list
        /// reference is never replaced.
        /// </summary>
        public List<GrandLivreLigneImpression> Lignes { get; } = new List<GrandLivreLigneImpression>();

        // Totaux calculés pendant la construction
        public decimal TotalDebit { get; set; }
        public decimal TotalCredit { get; set; }

        // Solde final (D - C)
        public decimal SoldeFinal { get; set; }
    }
}

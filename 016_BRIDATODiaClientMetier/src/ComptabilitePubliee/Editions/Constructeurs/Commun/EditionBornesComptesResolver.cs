/*
 * Fills in account range bounds for an edition: a blank bound takes the default for the account
 * type, and a filled one is trimmed. The second Resoudre overload reads both bounds from a params
 * object. Appliquer rewrites a BalanceAgeeParams in place, so only the pair that matches its
 * client or supplier type keeps the resolved values.
 */
using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun
{
    #region EditionBornesComptesResolver

    /// <summary>
    /// Résolution des bornes de balayage des comptes (défauts client / fournisseur).
    /// </summary>
    internal static class EditionBornesComptesResolver
    {
        #region Public methods

        /// <summary>
        /// Complète chaque borne non renseignée avec la borne par défaut du type de comptes.
        /// </summary>
        public static (string Debut, string Fin) Resoudre(
            EditionComptesType typeComptes,
            string compteDebut,
            string compteFin)
        {
            (string defDebut, string defFin) = BRIDATOEnumEditionBornesComptes.BornesParDefaut(typeComptes);
            // Whitespace-only input counts as blank, so "  " falls back to the default, while "
            // 411A " becomes "411A".
            string debut = string.IsNullOrWhiteSpace(compteDebut) ? defDebut : compteDebut.Trim();
            string fin = string.IsNullOrWhiteSpace(compteFin) ? defFin : compteFin.Trim();
            return (debut, fin);
        }

        public static (string Debut, string Fin) Resoudre(EditionBornesComptesParams p, EditionComptesType typeComptes)
        {
            // A null p passes two nulls, so both bounds come from the defaults.
            return Resoudre(typeComptes, p?.CompteDebut, p?.CompteFin);
        }

        public static void Appliquer(BalanceAgeeParams p)
        {
            if (p == null)
                return;

            // Only Client and Fournisseur are accepted, and any other type throws before p is
            // changed.
            if (p.TypeComptes != EditionComptesType.Client
                && p.TypeComptes != EditionComptesType.Fournisseur)
            {
                throw new ArgumentException(
                    "Balance âgée : TypeComptes doit être Client ou Fournisseur.");
            }

            string debutSource = p.TypeComptes == EditionComptesType.Client
                ? p.CompteDebutClients
                : p.CompteDebutFournisseurs;
            string finSource = p.TypeComptes == EditionComptesType.Client
                ? p.CompteFinClients
                : p.CompteFinFournisseurs;

            (string debut, string fin) = Resoudre(p.TypeComptes, debutSource, finSource);

            // All four bounds are cleared before writing, so the pair for the other account type
            // always ends up null.
            p.CompteDebutClients = null;
            p.CompteFinClients = null;
            p.CompteDebutFournisseurs = null;
            p.CompteFinFournisseurs = null;

            if (p.TypeComptes == EditionComptesType.Client)
            {
                p.CompteDebutClients = debut;
                p.CompteFinClients = fin;
            }
            else
            {
                p.CompteDebutFournisseurs = debut;
                p.CompteFinFournisseurs = fin;
            }
        }

        #endregion
    }

    #endregion
}

/*
 * Builds the ledger print model from an account list and the already ruled entry lines. Accounts
 * are first created from the list in its given order and indexed by trimmed code, ignoring case.
 * Each line is then attached to its account, with an account created on the fly for an unknown
 * code, and its amounts are added both to that account's totals and to the summary totals.
 * Accounts are sorted only when no list was given, and are then filtered when accounts without
 * lines must be hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.GrandLivre
{
    internal sealed class GrandLivreImpressionFabrique
    {
        /// <summary>
        /// Null lists count as empty.
        /// </summary>
        public GrandLivreModeleImpression Construire(List<CompteDto> comptes, List<LigneEcritureDto> lignes, bool inclureComptesSansMvt)
        {
            comptes = comptes ?? new List<CompteDto>();
            lignes = lignes ?? new List<LigneEcritureDto>();

            var modele = new GrandLivreModeleImpression();
            var comptesOrdonnes = new List<GrandLivreCompteImpression>();
            var comptesParCode = new Dictionary<string, GrandLivreCompteImpression>(StringComparer.OrdinalIgnoreCase);

            // 1) Base comptes (ordre tri logique SQL déjà appliqué, par classe via NormaliserClasse)
            for (int i = 0; i < comptes.Count; i++)
            {
                // Accounts loaded from the list always get category "G" and a class taken from the
                // first character of their code.
                var c = comptes[i];
                var compte = new GrandLivreCompteImpression
                {
                    CodeCompte = (c.CodeCompte ?? "").Trim(),
                    LibelleCompte = (c.LibelleCompte ?? "").Trim(),
                    Categorie = "G",
                    Classe = NormaliserClasse(c.CodeCompte, null)
                };
                comptesOrdonnes.Add(compte);
                // With duplicate codes the first account keeps the index entry, so only it
                // receives lines; the later one stays in the list with no lines.
                if (!comptesParCode.ContainsKey(compte.CodeCompte))
                    comptesParCode[compte.CodeCompte] = compte;
            }

            // 2) Intégrer les lignes réglées
            for (int i = 0; i < lignes.Count; i++)
            {
                var l = lignes[i];
                // The line code is trimmed like the codes of loaded accounts, so a padded code
                // matches its loaded account.
                string code = (l.CodeCompte ?? "").Trim();

                GrandLivreCompteImpression compte;
                // An unknown code creates an account at the end of the list, using the line's
                // label, its category (defaulting to "G") and its class, or the code's first
                // character when no class is given.
                if (!comptesParCode.TryGetValue(code, out compte))
                {
                    compte = new GrandLivreCompteImpression
                    {
                        CodeCompte = code,
                        LibelleCompte = l.LibelleCompte ?? "",
                        Categorie = NormaliserCategorie(l.CategorieCompte),
                        Classe = NormaliserClasse(code, l.ClasseCompte)
                    };
                    comptesOrdonnes.Add(compte);
                    comptesParCode[compte.CodeCompte] = compte;
                }

                // Solde keeps the repository's progressive balance, while the HTML table
                // recomputes its own running balance from Debit and Credit.
                var ligne = new GrandLivreLigneImpression
                {
                    Date = l.DateValeur,
                    Piece = l.Piece ?? "",
                    Journal = l.CodeJournal ?? "",
                    Libelle = l.LibelleLigne ?? "",
                    Lettrage = l.Lettrage ?? "",
                    LettrageNPlus1 = l.LettrageNPlus1,
                    Debit = l.Debit,
                    Credit = l.Credit,
                    Solde = l.SoldeProgressif,
                    EstReport = l.EstReport
                };

                compte.Lignes.Add(ligne);
                compte.TotalDebit += ligne.Debit;
                compte.TotalCredit += ligne.Credit;
                // Balance as debit minus credit, kept current after each line.
                compte.SoldeFinal = compte.TotalDebit - compte.TotalCredit;

                // Totaux généraux Grand-Livre : toutes les lignes (reports + mouvements).
                modele.Synthese.TotalGeneralDebit += ligne.Debit;
                modele.Synthese.TotalGeneralCredit += ligne.Credit;

                // Each line goes into exactly one of the report or movement totals, so together
                // they add up to the general totals.
                if (ligne.EstReport)
                {
                    modele.Synthese.TotalReportsDebit += ligne.Debit;
                    modele.Synthese.TotalReportsCredit += ligne.Credit;
                }
                else
                {
                    modele.Synthese.TotalMouvementsDebit += ligne.Debit;
                    modele.Synthese.TotalMouvementsCredit += ligne.Credit;
                }
            }

            // 3) Tri logique : Catégorie > Classe > Compte (alphanumérique simple ici)
            if (comptes.Count == 0)
            {
                // Runs only when no account list was given, so every account came from lines.
                // Otherwise the list order is kept, and accounts created from lines stay after the
                // loaded ones.
                comptesOrdonnes = comptesOrdonnes
                    .OrderBy(c => c.Categorie, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(c => c.Classe, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(c => c.CodeCompte, StringComparer.OrdinalIgnoreCase)
                    .ToList();
            }

            // 4) Filtre comptes sans mouvement (orthogonal au mode de lettrage).
            if (!inclureComptesSansMvt)
            {
                // Keeps only the accounts that have at least one line.
                comptesOrdonnes = comptesOrdonnes
                    .Where(c => c.Lignes != null && c.Lignes.Count > 0)
                    .ToList();
            }

            modele.Comptes.AddRange(comptesOrdonnes);
            return modele;
        }

        /// <summary>
        /// Returns the trimmed category in upper case, or "G" when it is empty or null; " a "
        /// becomes "A".
        /// </summary>
        private static string NormaliserCategorie(string categ)
        {
            string c = (categ ?? "").Trim().ToUpperInvariant();
            return string.IsNullOrEmpty(c) ? "G" : c;
        }

        /// <summary>
        /// An explicit class wins, trimmed and upper-cased. Otherwise the first character of the
        /// trimmed code is used, so "411000" gives "4" and an empty code gives empty text.
        /// </summary>
        private static string NormaliserClasse(string codeCompte, string classe)
        {
            string cl = (classe ?? "").Trim().ToUpperInvariant();
            if (!string.IsNullOrEmpty(cl)) return cl;

            string c = (codeCompte ?? "").Trim();
            return (c.Length > 0) ? c.Substring(0, 1).ToUpperInvariant() : "";
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.GrandLivre
{
    /// <summary>
    /// Applique les règles métier du Grand-Livre :
    /// mode ANouveau, mode lettrage, absence de cumul, solde progressif.
    /// Aucun accès Oracle ici.
    /// </summary>
    internal sealed class GrandLivre
    {
        /// <summary>
        /// Filtre + calcule barre 'Report' + calcule soldeProgressif sur les lignes.
        ///
        /// <para>La ligne 'Barre Report' est reconnue via la règle
        /// <b>Journal vide ET Libellé = Report</b>. Ces lignes sont traitées comme du détail
        /// normal (pas d'initialisation synthétique).</para>
        /// </summary>
        public List<LigneEcritureDto> Appliquer(
            List<LigneEcritureDto> lignes,
            bool inclureANouveau,
            BRIDATOEnumEditionModeLettrage modeLettrage,
            bool eviterCptSolde)
        {
            // A null or empty input yields a new empty list rather than null, so callers can
            // always iterate the result.
            if (lignes == null || lignes.Count == 0) return new List<LigneEcritureDto>();

            // ── 0) Marquer EstANouveau + EstReport sur chaque ligne source ──
            for (int i = 0; i < lignes.Count; i++)
            {
                // The flags are written onto the caller's objects, so they stay set even on lines
                // later filtered out.
                LigneEcritureDto l = lignes[i];
                // EstANouveau : FlagANouveau fait foi s'il est renseigné, sinon Journal = 'AN'.
                l.EstANouveau = EstANouveauLegacy(l);
                // EstReport : Journal vide et libellé 'Report'.
                l.EstReport = EstReport(l);
            }

            // The query is lazy: the filters below run only when it is materialised, after every
            // line has been flagged.
            var query = lignes.AsEnumerable();

            // 1) ANouveau
            if (!inclureANouveau)
                query = query.Where(l => !l.EstANouveau);

            // 2) Lettrage  — voir FiltreLettrage.Garder
            query = query.Where(l => FiltreLettrage.Garder(l, modeLettrage));

            // 3) Évite comptes soldés (group-sum = 0 sur les lignes non-Report)
            if (eviterCptSolde)
            {
                // Materialised once because the group-sum and the final filter both walk the same
                // filtered lines.
                List<LigneEcritureDto> lignesFiltrees = query.ToList();

                // Group-sum uniquement sur les lignes qui ne sont pas des Report.
                HashSet<string> comptesAGarder = new HashSet<string>(
                    lignesFiltrees.GroupBy(l => l.CodeCompte ?? "", StringComparer.OrdinalIgnoreCase)
                       .Where(g => decimal.Round(
                                       g.Where(l => !l.EstReport).Sum(l => l.Debit - l.Credit),
                                       2) != 0m)
                       .Select(g => g.Key),
                    StringComparer.OrdinalIgnoreCase);

                // Report lines are kept for accounts that survive, even though they took no part
                // in the sum; an account whose non-Report lines net to 0.00 loses all its lines,
                // Report ones included.
                query = lignesFiltrees.Where(l => comptesAGarder.Contains(l.CodeCompte ?? ""));
            }

            // 4) Tri final pour le solde progressif
            List<LigneEcritureDto> sortie = query
                .OrderBy(l => (l.CategorieCompte ?? "").ToUpperInvariant())
                .ThenBy(l => (l.ClasseCompte    ?? "").ToUpperInvariant())
                .ThenBy(l => (l.CodeCompte      ?? "").ToUpperInvariant())
                .ThenBy(l => l.DateValeur.Year)
                .ThenBy(l => l.DateValeur.Month)
                .ThenBy(l => l.DateValeur.Day)
                .ThenBy(l => (l.CodeJournal     ?? "").ToUpperInvariant())
                .ThenBy(l => l.CodeEcriture)
                .ThenBy(l => l.CodeLigne)
                .ToList();

            // Nothing to accumulate once every line has been filtered out.
            if (sortie.Count == 0) return sortie;

            // 5) Solde progressif par compte
            // Toutes les lignes sont du détail ; le solde repart de 0 à chaque changement de compte.
            string prevCompte = null;
            // The balance is carried between lines, so it depends on the sort above; an account
            // split by different category or class values would restart at zero partway through.
            decimal solde = 0m;
            foreach (var l in sortie)
            {
                string cpt = l.CodeCompte ?? "";
                // Accounts are compared ignoring case, matching the group-sum; "c001" and "C001"
                // continue the same balance.
                if (!string.Equals(prevCompte, cpt, StringComparison.OrdinalIgnoreCase))
                {
                    prevCompte = cpt;
                    solde = 0m;
                }
                // Example: debits 100 then 0 with a credit of 30 on the second line give 100 then
                // 70.
                solde = solde + l.Debit - l.Credit;
                l.SoldeProgressif = solde;
            }
            return sortie;
        }

        // ═══════════════════════════════════════════════════════════════
        //  HELPERS — règles métier
        // ═══════════════════════════════════════════════════════════════

        /// <summary>
        /// Détecte une ligne barre "Report".
        /// Convention stricte : <c>Journal</c> vide (ou NULL) ET <c>Libellé = 'Report'</c> (case-insensitive).
        /// </summary>
        public static bool EstReport(string journalCode, string libelle)
        {
            // Any non-blank journal code rules out a Report line, whatever the label says.
            if (!string.IsNullOrWhiteSpace(journalCode)) return false;
            // Surrounding spaces in the label are ignored: " report " matches.
            return string.Equals((libelle ?? "").Trim(), "Report", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Variante DTO pour usage dans le filtre Grand Livre et l'Extrait.</summary>
        public static bool EstReport(LigneEcritureDto l)
        {
            if (l == null) return false;
            return EstReport(l.CodeJournal, l.LibelleLigne);
        }

        private static bool EstANouveauLegacy(LigneEcritureDto l)
        {
            // FlagANouveau fait foi s'il est renseigné ('O' = à-nouveau).
            // Sinon → repli sur Journal='AN'.
            if (l == null) return false;
            // A non-blank flag decides on its own; any value other than 'O' means not opening,
            // even when the journal is 'AN'.
            if (!string.IsNullOrWhiteSpace(l.FlagANouveau))
                return string.Equals(l.FlagANouveau.Trim(), "O", StringComparison.OrdinalIgnoreCase);
            return FiltreANouveau.EstANouveau(l);
        }

        /// <summary>
        /// Helper legacy conservé pour compat avec d'autres DTOs (Contrats.Params).
        /// Pour LigneEcritureDto, utiliser <see cref="FiltreLettrage.ConvertirDepuisExtraitCompte"/>.
        /// </summary>
        public static BRIDATOEnumEditionModeLettrage ConvertirLettrage(int lettrage)
        {
            // Lettrage = 1 -> uniquement les lignes non lettrées
            // sinon        -> lettrées et non lettrées
            return lettrage == 1
                ? BRIDATOEnumEditionModeLettrage.NonLettreSeulement
                : BRIDATOEnumEditionModeLettrage.LettreEtNonLettre;
        }

        /// <summary>
        /// Catégorie de compte selon le premier caractère :
        ///   'C...' -> 'C' (Client)
        ///   'F...' -> 'F' (Fournisseur)
        ///   sinon  -> 'G' (Général)
        /// </summary>
        public static string CategorieCompte(string cptCode)
        {
            // Null, empty or blank codes fall back to the general category.
            if (string.IsNullOrWhiteSpace(cptCode)) return "G";
            if (cptCode.StartsWith("C", StringComparison.OrdinalIgnoreCase)) return "C";
            if (cptCode.StartsWith("F", StringComparison.OrdinalIgnoreCase)) return "F";
            return "G";
        }

        /// <summary>Classe = premier caractère du compte (1 char) ; "" si vide.</summary>
        public static string ClasseCompte(string cptCode)
        {
            if (string.IsNullOrWhiteSpace(cptCode)) return "";
            // Only the first character is kept, upper-cased: "401000" gives "4".
            return cptCode.Substring(0, 1).ToUpperInvariant();
        }

        /// <summary>
        /// Titre affiché dans le rapport selon la catégorie du premier compte du lot.
        /// </summary>
        public static string TitreEdition(string categorie)
        {
            // Exact, case-sensitive match; anything else, null included, gets the general title.
            if (categorie == "C") return "Grands-Livres des comptes Clients";
            if (categorie == "F") return "Grands-Livres des comptes Fournisseurs";
            return "Grands-Livres des comptes Généraux";
        }
    }
}

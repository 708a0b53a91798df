/*
 * Builds trial balance rows from raw movements, one row per account code held in a
 * case-insensitive dictionary. Rows for accounts without movements are created first at zero. Each
 * movement then adds its debit and credit to one or more codes, chosen by whether its account
 * starts with C or F and by the BalanceOptions flags. Detail codes are the account prefixed with
 * "0". Debit/credit cumuls use "0" + collective + D or C + suffix. Rows come back sorted by code.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Balance
{
    internal sealed class ReglesBalance
    {
        // Longueur du préfixe de collectif (40, 41) ignorée pour construire
        // la suite des codes de cumul débiteurs / créditeurs.
        private const int TaillePrefixeColTiers = 2;

        /// <summary>
        /// Construit les niveaux métier "par compte" à partir des mouvements bruts + comptes sans mouvement.
        /// Renvoie des lignes triées par CodeCompte.
        /// </summary>
        public List<BalanceLigneDto>
        ConstruireLignes(
            List<BalanceMouvementDto> mouvements,
            List<CompteDto> comptesSansMvt,
            BalanceOptions options,
            Func<string, string> getLibelleCompteOrEmpty)
        {
            // Keys ignore case, so "c001" and "C001" add into one row; the final sort uses the
            // same ordinal, case-insensitive rule.
            var acc = new Dictionary<string, BalanceLigneDto>(StringComparer.OrdinalIgnoreCase);

            // 1) Comptes sans mouvement sélectionnés => s'assurer qu'on a au moins une ligne à 0
            if (options.InclureComptesSansMouvement && comptesSansMvt != null)
            {
                // Each code gets a zero row that later movements on the same code add onto;
                // GarantirLigne skips blank codes.
                for (int i = 0; i < comptesSansMvt.Count; i++)
                {
                    string codeCompte = comptesSansMvt[i].CodeCompte ?? "";
                    GarantirLigne(acc, codeCompte, getLibelleCompteOrEmpty);
                }
            }

            // 2) Construire les cumuls mouvement par mouvement
            if (mouvements != null)
            {
                for (int j = 0; j < mouvements.Count; j++)
                {
                    var mv = mouvements[j];

                    // Null codes become empty and AjouterMouvement skips blank codes, so a
                    // movement without an account posts nothing at the levels keyed on it.
                    string cpt = mv.CodeCompte ?? "";
                    string coll = mv.CodeCollectif ?? "";

                    if (EstCompteTiers(cpt))
                    {
                        // With neither DetailCF nor CollectifsCF set, a C or F movement is not
                        // posted at all.
                        if (options.DetailCF)
                            AjouterMouvement(acc, cpt, mv.Debit, mv.Credit, getLibelleCompteOrEmpty);

                        if (options.CollectifsCF)
                        {
                            // Example: for account "C0012" with collective "411ABC", collUtilise
                            // is "411ABC". It is "41" when ForceCollectifs4041 is set or the
                            // collective is blank. An "F" account falls back to "40".
                            string collDefaut = DeterminerCollectifParDefaut(cpt);
                            string collUtilise = options.ForceCollectifs4041
                                ? collDefaut
                                : (string.IsNullOrWhiteSpace(coll) ? collDefaut : coll);

                            AjouterMouvement(acc, collUtilise, mv.Debit, mv.Credit,
                                             getLibelleCompteOrEmpty);

                            if (options.DetailCollectifsCF)
                                AjouterMouvement(acc, "0" + cpt, mv.Debit, mv.Credit,
                                                 getLibelleCompteOrEmpty);

                            // The cumul suffix comes from the movement's own collective, even when
                            // ForceCollectifs4041 replaced it by 40 or 41.
                            if (options.Cumul4041DC)
                                AjouterCumul4041DC(acc, collUtilise, coll,
                                                   mv.Debit, mv.Credit,
                                                   getLibelleCompteOrEmpty);
                        }
                    }
                    else
                    {
                        // Ce n'est PAS un tiers → compte pur
                        if (!options.CollectifsG || string.IsNullOrWhiteSpace(coll))
                        {
                            // Other accounts post to their own code unless CollectifsG is set and
                            // a collective is present. In that case they post to the collective
                            // and, with DetailCollectifsG, also to the "0"-prefixed code.
                            AjouterMouvement(acc, cpt, mv.Debit, mv.Credit, getLibelleCompteOrEmpty);
                        }
                        else
                        {
                            AjouterMouvement(acc, coll, mv.Debit, mv.Credit, getLibelleCompteOrEmpty);

                            if (options.DetailCollectifsG)
                                AjouterMouvement(acc, "0" + cpt, mv.Debit, mv.Credit, getLibelleCompteOrEmpty);
                        }
                    }
                }
            }

            // 3) Tri final par code compte
            var res = new List<BalanceLigneDto>(acc.Values);
            res.Sort((a, b) => string.Compare(a.CodeCompte, b.CodeCompte, StringComparison.OrdinalIgnoreCase));
            return res;
        }

        /// <summary>
        /// Creates the row on the first posting to a code, with the caller's label (empty when the
        /// function or its result is null) and its class, then adds the amounts as given.
        /// </summary>
        private static void AjouterMouvement(
            Dictionary<string, BalanceLigneDto> acc,
            string codeCompte,
            decimal debit,
            decimal credit,
            Func<string, string> getLibelleCompteOrEmpty)
        {
            if (string.IsNullOrWhiteSpace(codeCompte))
                return;

            if (!acc.TryGetValue(codeCompte, out var ligne))
            {
                ligne = new BalanceLigneDto
                {
                    CodeCompte = codeCompte,
                    LibelleCompte = getLibelleCompteOrEmpty?.Invoke(codeCompte) ?? ""
                };

                ligne.Classe = DeterminerClasseComptable(codeCompte);
                acc[codeCompte] = ligne;
            }

            ligne.Debit += debit;
            ligne.Credit += credit;
        }

        /// <summary>
        /// Creates a row the same way as AjouterMouvement without adding amounts; returns null for
        /// a blank code.
        /// </summary>
        private static BalanceLigneDto GarantirLigne(
            Dictionary<string, BalanceLigneDto> acc,
            string codeCompte,
            Func<string, string> getLibelleCompteOrEmpty)
        {
            if (string.IsNullOrWhiteSpace(codeCompte))
                return null;

            if (!acc.TryGetValue(codeCompte, out var ligne))
            {
                ligne = new BalanceLigneDto
                {
                    CodeCompte = codeCompte,
                    LibelleCompte = getLibelleCompteOrEmpty?.Invoke(codeCompte) ?? ""
                };

                // As in AjouterMouvement, Classe is set on rows created for accounts
                // without movements.
                ligne.Classe = DeterminerClasseComptable(codeCompte);
                acc[codeCompte] = ligne;
            }

            return ligne;
        }

        /// <summary>
        /// Posts one movement's net amount to a debit or credit cumul, judged per movement rather
        /// than on the account's balance.
        /// </summary>
        private static void AjouterCumul4041DC(
            Dictionary<string, BalanceLigneDto> acc,
            string collectif,
            string collectifExplicite,
            decimal debit,
            decimal credit,
            Func<string, string> getLibelleCompteOrEmpty)
        {
            // Solde signé : positif = D, négatif = C
            decimal solde = debit - credit;
            if (solde == 0) return;

            // suite du collectif explicite au-delà de son préfixe
            string suite = "";
            // A collective of two characters or fewer gives no suffix, so "41" leads to "041D" or
            // "041C".
            if (!string.IsNullOrWhiteSpace(collectifExplicite) && collectifExplicite.Length > TaillePrefixeColTiers)
                suite = collectifExplicite.Substring(TaillePrefixeColTiers);

            // Example: debit 100, credit 30, collective "41", explicit "411ABC" give a net of 70
            // and suffix "1ABC", so "041D1ABC" gets a debit of 70. A credit of 30 alone would give
            // "041C1ABC" with a credit of 30.
            string codeRef = "0" + collectif + (solde > 0 ? "D" : "C") + suite;

            if (solde > 0)
                AjouterMouvement(acc, codeRef, solde, 0, getLibelleCompteOrEmpty);
            else
                AjouterMouvement(acc, codeRef, 0, -solde, getLibelleCompteOrEmpty);
        }

        /// <summary>
        /// True when the first character is C or F in either case; false for blank codes.
        /// </summary>
        private static bool EstCompteTiers(string cptCode)
        {
            if (string.IsNullOrWhiteSpace(cptCode)) return false;
            char c = char.ToUpperInvariant(cptCode[0]);
            return (c == 'C') || (c == 'F');
        }

        private static string DeterminerCollectifParDefaut(string cptCode)
        {
            if (string.IsNullOrWhiteSpace(cptCode)) return "";
            // Any other non-blank code, such as one starting with F, gets "40".
            bool isClient = (char.ToUpperInvariant(cptCode[0]) == 'C');
            return isClient ? "41" : "40";
        }
        /// <summary>
        /// Drops one leading "0" from codes of two or more characters, then returns the leading
        /// digit. "0607" gives 6, "0411ABC" gives 4, and "0" alone gives 0. "0C0012" and codes
        /// starting with any other letter give null.
        /// </summary>
        private static int? DeterminerClasseComptable(string codeCompte)
        {
            if (string.IsNullOrWhiteSpace(codeCompte))
                return null;

            // Les codes de détail sont préfixés par 0.
            // Exemple : 0607 → classe 6
            if (codeCompte.Length >= 2 && codeCompte[0] == '0')
            {
                codeCompte = codeCompte.Substring(1);
            }

            char c = char.ToUpperInvariant(codeCompte[0]);

            // On ignore les tiers C / F.
            if (c == 'C' || c == 'F')
            {
                return null;
            }

            if (char.IsDigit(c))
            {
                return c - '0';
            }

            return null;
        }
    }
}

/*
 * Turns a flat list of balance lines into the printed balance layout by adding gap rows and total
 * rows. ConstruireModele picks the path. Client and supplier editions go through ConstruireTiers,
 * which keeps the lines and appends a total filtered by account prefix plus zeroed Bilan, Gestion
 * and Cumulé rows. Any other edition goes through ConstruireGeneral, which closes each run of
 * same-class lines with a class total and ends with Bilan, Gestion and Cumulé totals.
 */
using System;
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Balance
{
    internal sealed class BalanceImpressionFabrique
    {
        public BalanceModeleImpression ConstruireModele(List<BalanceLigneDto> lignes, EditionComptesType typeComptes)
        {
            var modele = new BalanceModeleImpression();
            // Null or empty input yields a model with no lines, so no total rows are printed
            // either.
            if (lignes == null || lignes.Count == 0)
                return modele;

            if (typeComptes == EditionComptesType.Client)
                return ConstruireTiers(modele, lignes, 'C', "Total Clients");
            if (typeComptes == EditionComptesType.Fournisseur)
                return ConstruireTiers(modele, lignes, 'F', "Total Fournisseurs");

            return ConstruireGeneral(modele, lignes);
        }

        // =====================================================================
        // 🔹 ALGORITHME C & F
        // =====================================================================
        private static BalanceModeleImpression ConstruireTiers(
            BalanceModeleImpression m,
            List<BalanceLigneDto> lignes,
            char prefixeCompte,
            string libelleTotal)
        {
            var listeAvecLignesVides = new List<BalanceLigneDto>(lignes.Count + 16);

            decimal totalDebit = 0m, totalCredit = 0m, totalN1 = 0m;

            for (int i = 0; i < lignes.Count; i++)
            {
                var l = lignes[i];
                if (l == null) continue;
                listeAvecLignesVides.Add(l);

                // Every non-null line is kept in the output, but only Compte rows feed the total;
                // codes that are empty or start with '0' are skipped before the prefix test.
                if (l.RowType != BRIDATOEnumEditionBalanceRowType.Compte) continue;

                var codeCompte = l.CodeCompte ?? "";
                if (codeCompte.Length == 0 || codeCompte[0] == '0') continue;

                // The comparison ignores case, so with prefix 'C' a code "c411" is counted like
                // "C411".
                char firstChar = char.ToUpperInvariant(codeCompte[0]);
                if (firstChar != char.ToUpperInvariant(prefixeCompte)) continue;

                totalDebit += l.SoldeNDebiteur;
                totalCredit += l.SoldeNCrediteur;
                totalN1 += l.SoldeN1;
            }

            listeAvecLignesVides.Add(new BalanceLigneDto { RowType = BRIDATOEnumEditionBalanceRowType.Gap });
            listeAvecLignesVides.Add(CreerTotalGlobal(libelleTotal, totalDebit, totalCredit, totalN1));
            listeAvecLignesVides.Add(new BalanceLigneDto { RowType = BRIDATOEnumEditionBalanceRowType.Gap });
            // The tiers edition still ends with the same three global rows as the general one, all
            // set to zero.
            listeAvecLignesVides.Add(CreerTotalGlobal("Total Bilan", 0m, 0m, 0m));
            listeAvecLignesVides.Add(CreerTotalGlobal("Total Gestion", 0m, 0m, 0m));
            listeAvecLignesVides.Add(CreerTotalGlobal("Total Cumulé", 0m, 0m, 0m));

            m.Lignes.AddRange(listeAvecLignesVides);
            return m;
        }

        private static BalanceModeleImpression ConstruireGeneral(BalanceModeleImpression m, List<BalanceLigneDto> lignes)
        {
            var listeAvecLignesVides = new List<BalanceLigneDto>(lignes.Count + 32);
            int? classeCourante = null;

            decimal deb = 0m, cre = 0m, n1 = 0m;
            decimal debBilan = 0m, creBilan = 0m, n1Bilan = 0m;
            decimal debGestion = 0m, creGestion = 0m, n1Gestion = 0m;

            for (int i = 0; i < lignes.Count; i++)
            {
                var l = lignes[i];
                if (l == null) continue;

                int? c = l.Classe;

                // A change of class, including a change to a null class, closes the previous group
                // with gap, class total, gap before the current line is added, then resets the
                // running amounts.
                if (classeCourante is not null && c != classeCourante)
                {
                    listeAvecLignesVides.Add(new BalanceLigneDto { RowType = BRIDATOEnumEditionBalanceRowType.Gap });
                    listeAvecLignesVides.Add(CreerTotalClasse(classeCourante.Value, deb, cre, n1));
                    listeAvecLignesVides.Add(new BalanceLigneDto { RowType = BRIDATOEnumEditionBalanceRowType.Gap });

                    deb = 0m; cre = 0m; n1 = 0m;
                }

                // A null class keeps the previous class, so its amounts join a fresh group under
                // that same class. Example: classes 2, null, 2 give a total for the first line,
                // then one more class 2 total summing the last two.
                classeCourante = c ?? classeCourante;

                deb += l.SoldeNDebiteur;
                cre += l.SoldeNCrediteur;
                n1 += l.SoldeN1;

                // Comparisons on a null class are false, so lines with no class, or with classes
                // outside 1 to 7, count in their class total but in none of the global totals.
                if (c >= 1 && c <= 5)
                {
                    debBilan += l.SoldeNDebiteur;
                    creBilan += l.SoldeNCrediteur;
                    n1Bilan += l.SoldeN1;
                }
                else if (c >= 6 && c <= 7)
                {
                    debGestion += l.SoldeNDebiteur;
                    creGestion += l.SoldeNCrediteur;
                    n1Gestion += l.SoldeN1;
                }

                listeAvecLignesVides.Add(l);
            }

            // The last group has no following class change, so its total is written here; when no
            // line had a class, none is written.
            if (classeCourante is not null)
            {
                listeAvecLignesVides.Add(new BalanceLigneDto { RowType = BRIDATOEnumEditionBalanceRowType.Gap });
                listeAvecLignesVides.Add(CreerTotalClasse(classeCourante.Value, deb, cre, n1));
            }

            listeAvecLignesVides.Add(new BalanceLigneDto { RowType = BRIDATOEnumEditionBalanceRowType.Gap });
            listeAvecLignesVides.Add(CreerTotalGlobal("Total Bilan", debBilan, creBilan, n1Bilan));
            listeAvecLignesVides.Add(CreerTotalGlobal("Total Gestion", debGestion, creGestion, n1Gestion));
            // Cumulé is Bilan plus Gestion, not the sum of all lines.
            listeAvecLignesVides.Add(CreerTotalGlobal("Total Cumulé", debBilan + debGestion, creBilan + creGestion, n1Bilan + n1Gestion));

            m.Lignes.AddRange(listeAvecLignesVides);
            return m;
        }

        /// <summary>
        /// Amounts go into the display override fields and SoldeN1 while Debit and Credit stay
        /// zero, so the row shows only the passed totals.
        /// </summary>
        private static BalanceLigneDto CreerTotalClasse(int classe, decimal deb, decimal cre, decimal n1)
            => new()
            {
                CodeCompte = "",
                LibelleCompte = "Total Classe : " + classe.ToString(),
                AffDebiteurOverride = deb,
                AffCrediteurOverride = cre,
                AffSoldeN1Override = n1,
                SoldeN1 = n1,
                Classe = classe,
                RowType = BRIDATOEnumEditionBalanceRowType.TotalClasse,
                Debit = 0m,
                Credit = 0m
            };

        /// <summary>
        /// Same shape as a class total but with no class, marked as a global total row.
        /// </summary>
        private static BalanceLigneDto CreerTotalGlobal(string lib, decimal deb, decimal cre, decimal n1)
            => new()
            {
                CodeCompte = "",
                LibelleCompte = lib,
                AffDebiteurOverride = deb,
                AffCrediteurOverride = cre,
                AffSoldeN1Override = n1,
                SoldeN1 = n1,
                Classe = null,
                RowType = BRIDATOEnumEditionBalanceRowType.TotalGlobal,
                Debit = 0m,
                Credit = 0m
            };
    }
}

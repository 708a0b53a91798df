/*
 * Turns a flat list of due-date movements into report rows: group header, account header, detail
 * rows, account total, group total, then one grand total, with each amount placed in one of five
 * columns by its distance in days from DateDebut. Movements are read in list order, and a block
 * ends only when the group or account differs case-insensitively from the open one, so an account
 * that shows up again after another gets a second header and total. The local closing functions
 * share the open keys and the running total arrays with the main loop. Gap rows separate the
 * blocks, and two gaps never follow each other.
 */
using System;
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Echeancier
{
    /// <summary>
    /// Reconstruit la structure hiérarchique de l'échéancier consommé par le rapport
    /// à partir du résultat SQL aplati (Grp + Cpt + lignes mouvement),
    /// avec <strong>ventilation par colonne</strong> (Col1..5).
    /// Émet : en-tête regroupement &gt; en-tête compte &gt; détail &gt; total compte &gt;
    /// total regroupement, puis total général.
    /// </summary>
    internal sealed class ReglesEcheancier
    {
        /// <summary>Construit la liste plate des lignes du rapport (headers + détail + totaux).</summary>
        public List<EcheancierLigneDto> ConstruireLignes(
            List<EcheancierMouvementDto> mouvements,
            EcheancierParams p)
        {
            var output = new List<EcheancierLigneDto>();
            // Empty input yields no rows at all, not even a grand total.
            if (mouvements == null || mouvements.Count == 0) return output;
            return ConstruireLignesColonne(mouvements, p);
        }

        // ═══════════════════════════════════════════════════════════════
        //  MODE COLONNE (Col1..5 ventilées par plage de DateEcheance)
        // ═══════════════════════════════════════════════════════════════

        private static List<EcheancierLigneDto> ConstruireLignesColonne(
            List<EcheancierMouvementDto> mouvements,
            EcheancierParams p)
        {
            var output = new List<EcheancierLigneDto>();

            // Null means no block is open, so the next movement emits a header; FermerCompte and
            // FermerReg set these back to null.
            string currentReg = null;
            string currentCompte = null;
            string currentLib = null;
            // Index k holds the running sum for Col(k+1), and it is filled from the same vector
            // that Ventiler returns.
            decimal[] totCpt = new decimal[5];
            decimal[] totReg = new decimal[5];

            void FermerCompte()
            {
                // This guard makes the final call after the loop harmless when no account was ever
                // opened, for example when every movement is null.
                if (currentCompte == null) return;
                output.Add(new EcheancierLigneDto
                {
                    RowType = BRIDATOEnumEditionEcheancierRowType.TotalCompte,
                    Libelle = "Total du compte",
                    CodeCompte = currentCompte,
                    LibelleCompte = currentLib ?? string.Empty,
                    Col1 = totCpt[0],
                    Col2 = totCpt[1],
                    Col3 = totCpt[2],
                    Col4 = totCpt[3],
                    Col5 = totCpt[4],
                    Total = totCpt[0] + totCpt[1] + totCpt[2] + totCpt[3] + totCpt[4]
                });
                Vider(totCpt);
                currentCompte = null;
                currentLib = null;
            }

            void FermerReg()
            {
                // With grouping off, no group header is opened and currentReg stays null, so no
                // group total is ever written.
                if (!p.GestionRegroupement || currentReg == null) return;
                output.Add(new EcheancierLigneDto
                {
                    RowType = BRIDATOEnumEditionEcheancierRowType.TotalRegroupement,
                    Libelle = "Total regroupement",
                    Regroupement = currentReg,
                    Col1 = totReg[0],
                    Col2 = totReg[1],
                    Col3 = totReg[2],
                    Col4 = totReg[3],
                    Col5 = totReg[4],
                    Total = totReg[0] + totReg[1] + totReg[2] + totReg[3] + totReg[4]
                });
                Vider(totReg);
                currentReg = null;
            }

            decimal[] totGen = new decimal[5];

            for (int i = 0; i < mouvements.Count; i++)
            {
                EcheancierMouvementDto m = mouvements[i];
                if (m == null) continue;

                // Without grouping, every movement gets the empty key, so only account changes
                // create breaks.
                string reg = p.GestionRegroupement
                    ? (m.Regroupement ?? string.Empty)
                    : string.Empty;

                // Both flags stay false for the first movement, because nothing is open to compare
                // against.
                bool regChanged = currentReg != null
                    && !string.Equals(currentReg, reg, StringComparison.OrdinalIgnoreCase);
                bool cptChanged = currentCompte != null
                    && !string.Equals(currentCompte, m.CodeCompte, StringComparison.OrdinalIgnoreCase);

                // The account total must come before the group total so that it falls inside its
                // group. A group change closes the account even when the next movement has the
                // same account code.
                if (regChanged) { FermerCompte(); FermerReg(); AjouterGap(output); }
                else if (cptChanged) { FermerCompte(); AjouterGap(output); }

                // This runs for the first movement and right after FermerReg has closed the
                // previous group.
                if (currentReg == null && p.GestionRegroupement)
                {
                    currentReg = reg;
                    output.Add(new EcheancierLigneDto
                    {
                        RowType = BRIDATOEnumEditionEcheancierRowType.RegroupHeader,
                        Libelle = string.IsNullOrWhiteSpace(reg) ? "Regroupement (vide)" : "Regroupement : " + reg,
                        Regroupement = reg
                    });
                }

                if (currentCompte == null)
                {
                    currentCompte = m.CodeCompte;
                    currentLib = m.LibelleCompte;
                    output.Add(new EcheancierLigneDto
                    {
                        RowType = BRIDATOEnumEditionEcheancierRowType.CompteHeader,
                        CodeCompte = m.CodeCompte,
                        LibelleCompte = m.LibelleCompte
                    });
                }

                // Ventilation du montant dans la colonne de sa plage d'échéance
                decimal[] col = Ventiler(m, p);
                // The detail row's Total equals its one filled column, or zero when the due date
                // is outside every range.
                output.Add(new EcheancierLigneDto
                {
                    RowType = BRIDATOEnumEditionEcheancierRowType.Detail,
                    Regroupement = reg,
                    CodeCompte = m.CodeCompte,
                    LibelleCompte = m.LibelleCompte,
                    DateEcheance = m.DateEcheance,
                    DateEcriture = m.DateEcriture,
                    Piece = m.Piece,
                    LibelleLigne = m.LibelleLigne,
                    Col1 = col[0],
                    Col2 = col[1],
                    Col3 = col[2],
                    Col4 = col[3],
                    Col5 = col[4],
                    Total = col[0] + col[1] + col[2] + col[3] + col[4]
                });

                // The same column vector feeds the account, group and grand totals, so the grand
                // total always equals the sum of the detail rows.
                for (int k = 0; k < 5; k++)
                {
                    totCpt[k] += col[k];
                    totReg[k] += col[k];
                    totGen[k] += col[k];
                }
            }

            // Account, then group, then gap, in the same order as a break inside the loop.
            FermerCompte();
            FermerReg();
            AjouterGap(output);

            output.Add(new EcheancierLigneDto
            {
                RowType = BRIDATOEnumEditionEcheancierRowType.TotalGeneral,
                Libelle = "Total général",
                Col1 = totGen[0],
                Col2 = totGen[1],
                Col3 = totGen[2],
                Col4 = totGen[3],
                Col5 = totGen[4],
                Total = totGen[0] + totGen[1] + totGen[2] + totGen[3] + totGen[4]
            });

            return output;
        }

        /// <summary>
        /// Ventile un mouvement dans une colonne unique en fonction de la plage dans laquelle
        /// DateEcheance tombe (DebCol1..FinCol4, puis col5).
        /// </summary>
        private static decimal[] Ventiler(EcheancierMouvementDto m, EcheancierParams p)
        {
            var col = new decimal[5];
            // .Date drops the time part. For example, DateDebut = 1 Jan and DateEcheance = 31 Jan
            // give 30, and a date before DateDebut gives a negative count.
            int jours = (m.DateEcheance.Date - p.DateDebut.Date).Days;
            decimal valeur = m.Montant;

            // Limits are checked from the highest down, and each upper bound is inclusive. With
            // FinCol1 = 30 and DebCol1 = 0, 30 days goes to col[0] and 31 days goes to col[1].
            // Anything above FinCol4 lands in col[4] with no upper limit.
            if (jours > p.FinCol4)           col[4] = valeur;
            else if (jours > p.FinCol3)      col[3] = valeur;
            else if (jours > p.FinCol2)      col[2] = valeur;
            else if (jours > p.FinCol1)      col[1] = valeur;
            else if (jours >= p.DebCol1)     col[0] = valeur;
            // sinon : hors plage → pas ventilé
            return col;
        }

        /// <summary>
        /// Clears the array in place, because the local functions and the loop hold the same array
        /// instance.
        /// </summary>
        private static void Vider(decimal[] v) { for (int i = 0; i < v.Length; i++) v[i] = 0m; }

        private static void AjouterGap(List<EcheancierLigneDto> output)
        {
            // No gap is added at the very start, and none right after another gap, for example
            // when the last break is followed by the closing gap.
            if (output.Count == 0) return;
            if (output[output.Count - 1].RowType == BRIDATOEnumEditionEcheancierRowType.Gap) return;
            output.Add(new EcheancierLigneDto { RowType = BRIDATOEnumEditionEcheancierRowType.Gap });
        }
    }
}

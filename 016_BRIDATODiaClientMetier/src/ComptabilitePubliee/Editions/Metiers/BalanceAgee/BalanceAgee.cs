/*
 * Builds aged balance rows in one pass over movements that must arrive grouped by category, then
 * grouping, then account, since a level closes whenever its key differs from the previous
 * movement's. Each movement goes into one of five age brackets counted back from DateFin, is
 * signed, and is added to the open account's buckets. On a break FlushCompte, FlushRegroup and
 * FlushCategorie run in that order, so an account's totals reach the grouping and category totals
 * before those rows are written and reset. Non-centralised output adds account headers, detail
 * rows and optional progressive rows. Gap rows separate blocks, and trailing gaps are dropped.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.BalanceAgee
{
    internal sealed class BalanceAgee
    {
        /// <summary>
        /// Construit les lignes de la balance âgée à partir des mouvements bruts.
        /// Les anciennetés sont calculées à partir des lignes effectivement reçues.
        /// </summary>
        public List<BalanceAgeeLigneDto> ConstruireLignes(
            List<BalanceAgeeMouvementDto> mouvements,
            BalanceAgeeParams p)
        {
            var output = new List<BalanceAgeeLigneDto>();

            if (mouvements == null || mouvements.Count == 0)
                return output;

            // Bracket limits are DateFin minus each delay, with the time dropped; with delays 30,
            // 60, 90 and 120, d1 is 30 days before DateFin and d4 120 days before.
            // DeterminerIndexPeriode tests them in order, so the delays must grow from C1 to C4
            // for every bracket to be reachable.
            DateTime dateFin = p.DateFin.Date;
            DateTime d1 = dateFin.AddDays(-p.DelaiC1);
            DateTime d2 = dateFin.AddDays(-p.DelaiC2);
            DateTime d3 = dateFin.AddDays(-p.DelaiC3);
            DateTime d4 = dateFin.AddDays(-p.DelaiC4);

            // Grouping breaks and headers occur only in Regroupement mode; otherwise currentReg
            // stays null and FlushRegroup only clears its totals.
            bool useRegroup = p.ChoixEdition == BRIDATOEnumEditionBalanceAgee.BalanceAgeeChoixEdition.Regroupement;
            // A centralised edition writes no account headers, detail rows or progressive rows.
            // Only grouping headers, synthesis rows and totals remain.
            bool centralisee = p.TypeEdition == BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeEdition.Centralisee;
            // Progressive spreading cumulates the brackets from the oldest, so the first bracket
            // already holds the total, as on the progressive balance row.
            bool ventilationProgressive = p.VentilationReglements && p.TypeVentilation == BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeVentilation.Progressive;

            // Null means no level is open yet, so the first movement opens every level without
            // triggering a flush.
            string currentCateg = null;
            string currentReg = null;
            string currentCpt = null;
            string currentCptLib = null;

            // Index 0 is the most recent bracket and 4 the oldest. cptBuckets holds the open
            // account's net per bracket and cptRegl only its credit-side amounts, as negatives.
            // rawBucketsForProgressif gets the same additions as cptBuckets. The two total arrays
            // collect each flushed account's brackets.
            decimal[] cptBuckets = new decimal[5];
            decimal[] cptRegl = new decimal[5];
            decimal[] rawBucketsForProgressif = new decimal[5];
            decimal[] regroupTotals = new decimal[5];
            decimal[] categTotals = new decimal[5];

            for (int i = 0; i < mouvements.Count; i++)
            {
                var m = mouvements[i];
                if (m == null)
                    continue;

                // Category is upper-cased so the "F" test below also matches "f"; the break tests
                // compare keys ignoring case.
                string categ = (m.Categorie ?? string.Empty).ToUpperInvariant();
                string reg = m.Regroupement ?? string.Empty;
                string cpt = m.CodeCompte ?? string.Empty;
                string cptLib = m.LibelleCompte ?? string.Empty;
                DateTime dateLigne = m.DateLigne.Date;

                // A category change counts as a break at every level; a grouping change is ignored
                // outside Regroupement mode.
                bool changeCateg = currentCateg != null && !string.Equals(currentCateg, categ, StringComparison.OrdinalIgnoreCase);
                bool changeReg = useRegroup && currentReg != null && !string.Equals(currentReg, reg, StringComparison.OrdinalIgnoreCase);
                bool changeCpt = currentCpt != null && !string.Equals(currentCpt, cpt, StringComparison.OrdinalIgnoreCase);

                if (changeCateg || changeReg || changeCpt)
                {
                    // The account is flushed first so its brackets reach regroupTotals and
                    // categTotals before those are written and cleared.
                    FlushCompte();

                    if (changeReg || changeCateg)
                        FlushRegroup();

                    if (changeCateg)
                        FlushCategorie();
                }

                if (currentCateg == null || changeCateg)
                    currentCateg = categ;

                // A header is written only for a non-blank grouping; a blank grouping also gets no
                // total row from FlushRegroup.
                if (useRegroup && (currentReg == null || changeReg))
                {
                    currentReg = reg;

                    if (!string.IsNullOrWhiteSpace(currentReg))
                    {
                        output.Add(new BalanceAgeeLigneDto
                        {
                            RowType = BRIDATOEnumEditionBalanceAgeeRowType.RegroupHeader,
                            Categorie = categ,
                            Regroupement = reg,
                            Libelle = reg
                        });
                    }
                }

                if (currentCpt == null || changeCpt)
                {
                    currentCpt = cpt;
                    currentCptLib = cptLib;

                    if (!centralisee)
                    {
                        // A gap goes before a new account header when the previous row ends a
                        // block. After a grouping or category total the last row is already a gap,
                        // so none is doubled.
                        EnsureGapBeforeRowTypes(
                            BRIDATOEnumEditionBalanceAgeeRowType.CompteSynthese,
                            BRIDATOEnumEditionBalanceAgeeRowType.SoldeProgressif,
                            BRIDATOEnumEditionBalanceAgeeRowType.TotalRegroup,
                            BRIDATOEnumEditionBalanceAgeeRowType.TotalCategorie,
                            BRIDATOEnumEditionBalanceAgeeRowType.Detail);

                        output.Add(new BalanceAgeeLigneDto
                        {
                            RowType = BRIDATOEnumEditionBalanceAgeeRowType.CompteHeader,
                            Categorie = categ,
                            Regroupement = reg,
                            CodeCompte = cpt,
                            LibelleCompte = cptLib,
                            Libelle = cptLib
                        });
                    }
                }

                int idx = DeterminerIndexPeriode(dateLigne, d1, d2, d3, d4);

                decimal debit;
                decimal credit;

                // For suppliers, debit and credit are swapped, so a supplier invoice booked as a
                // credit of 500 counts as +500.
                if (categ == "F")
                {
                    debit = m.Credit;
                    credit = m.Debit;
                }
                else
                {
                    debit = m.Debit;
                    credit = m.Credit;
                }

                decimal signed;

                // A movement with a non-zero debit counts as that debit and its credit is not
                // read. Otherwise its credit is negated and also added to cptRegl as a settlement.
                // Example: a credit of 200 in bracket 2 lowers both cptBuckets[2] and cptRegl[2]
                // by 200.
                if (debit != 0m)
                {
                    signed = debit;
                    cptBuckets[idx] += signed;
                    rawBucketsForProgressif[idx] += signed;
                }
                else
                {
                    signed = -credit;
                    cptBuckets[idx] += signed;
                    cptRegl[idx] += signed;
                    rawBucketsForProgressif[idx] += signed;
                }

                if (!centralisee)
                {
                    // A detail row shows its signed amount only in its bracket's column and leaves
                    // Total at zero.
                    var detail = new BalanceAgeeLigneDto
                    {
                        RowType = BRIDATOEnumEditionBalanceAgeeRowType.Detail,
                        Categorie = categ,
                        Regroupement = reg,
                        CodeCompte = cpt,
                        LibelleCompte = cptLib,
                        DateLigne = dateLigne,
                        CodeJournal = m.CodeJournal ?? string.Empty,
                        LibelleLigne = m.LibelleLigne ?? string.Empty,
                        Piece = m.Piece ?? string.Empty,
                        Age1 = (idx == 0) ? signed : 0m,
                        Age2 = (idx == 1) ? signed : 0m,
                        Age3 = (idx == 2) ? signed : 0m,
                        Age4 = (idx == 3) ? signed : 0m,
                        Age5 = (idx == 4) ? signed : 0m,
                        Total = 0m
                    };

                    // Only oldest-bracket lines get an age in months, measured from the line date
                    // to DateFin.
                    if (idx == 4)
                        detail.DelaiMois = NbMoisPeriode(dateLigne, dateFin);

                    output.Add(detail);
                }
            }

            // After the last movement the open levels close in the same order as on a break.
            FlushCompte();
            FlushRegroup();
            FlushCategorie();

            // Each block ends with a gap, so the gaps left after the final totals are removed.
            SupprimerGapFinal(output);
            return output;

            #region Flush des niveaux

            // Adds one gap only when the last row has one of the given types; an empty list or a
            // null last row adds nothing.
            void EnsureGapBeforeRowTypes(params BRIDATOEnumEditionBalanceAgeeRowType[] rowTypes)
            {
                if (output.Count == 0)
                    return;

                var last = output[output.Count - 1];
                if (last == null)
                    return;

                for (int i = 0; i < rowTypes.Length; i++)
                {
                    if (last.RowType == rowTypes[i])
                    {
                        output.Add(new BalanceAgeeLigneDto
                        {
                            RowType = BRIDATOEnumEditionBalanceAgeeRowType.Gap
                        });
                        break;
                    }
                }
            }

            // Writes the open account's synthesis row and, when asked, its progressive row. It
            // then adds the account's brackets into the upper totals and clears the account
            // arrays. Returns at once when the open account code is blank.
            void FlushCompte()
            {
                if (string.IsNullOrWhiteSpace(currentCpt))
                    return;

                decimal[] brut = new decimal[5];

                Array.Copy(cptBuckets, brut, 5);

                // The chosen spreading type is run on a copy so the raw buckets stay intact.
                if (p.VentilationReglements)
                {
                    AppliquerVentilation(brut, cptRegl, p.TypeVentilation);
                }

                var synthese = new BalanceAgeeLigneDto
                {
                    RowType = BRIDATOEnumEditionBalanceAgeeRowType.CompteSynthese,
                    Categorie = currentCateg ?? string.Empty,
                    Regroupement = currentReg ?? string.Empty,
                    CodeCompte = currentCpt ?? string.Empty,
                    LibelleCompte = currentCptLib ?? string.Empty,
                    Libelle = "Solde par ancienneté",
                    Age1 = brut[0],
                    Age2 = brut[1],
                    Age3 = brut[2],
                    Age4 = brut[3],
                    Age5 = brut[4],
                    Total = ventilationProgressive ? brut[0] : Somme(brut)
                };

                output.Add(synthese);

                // The progressive row needs a non-centralised edition, SoldeProgressif set and
                // spreading off.
                if (!centralisee && p.SoldeProgressif && !p.VentilationReglements)
                {
                    // Example: brackets 10, 20, 0, 5, 100 give 135, 125, 105, 105, 100; each slot
                    // holds its bracket plus every older one.
                    decimal[] prog = CalculerProgressif(rawBucketsForProgressif);

                    output.Add(new BalanceAgeeLigneDto
                    {
                        RowType = BRIDATOEnumEditionBalanceAgeeRowType.SoldeProgressif,
                        Categorie = currentCateg ?? string.Empty,
                        Regroupement = currentReg ?? string.Empty,
                        CodeCompte = currentCpt ?? string.Empty,
                        LibelleCompte = currentCptLib ?? string.Empty,
                        Libelle = "Solde progressif",
                        Progressive = true,
                        Age1 = prog[0],
                        Age2 = prog[1],
                        Age3 = prog[2],
                        Age4 = prog[3],
                        Age5 = prog[4],
                        Total = prog[0] // Avec 5 tranches, le cumulé générique est le premier élément (0+...+4)
                    });
                }

                // The upper totals take the brackets after spreading, so grouping and category
                // rows match the synthesis rows they add up.
                for (int i = 0; i < 5; i++)
                {
                    regroupTotals[i] += brut[i];
                    categTotals[i] += brut[i];
                }

                Array.Clear(cptBuckets, 0, 5);
                Array.Clear(cptRegl, 0, 5);
                Array.Clear(rawBucketsForProgressif, 0, 5);
            }

            void FlushRegroup()
            {
                // Totals are cleared even when no row is written, so they do not carry into the
                // next grouping.
                if (!useRegroup || string.IsNullOrWhiteSpace(currentReg))
                {
                    Array.Clear(regroupTotals, 0, 5);
                    return;
                }

                EnsureGapBeforeRowTypes(
                    BRIDATOEnumEditionBalanceAgeeRowType.CompteSynthese,
                    BRIDATOEnumEditionBalanceAgeeRowType.SoldeProgressif,
                    BRIDATOEnumEditionBalanceAgeeRowType.Detail);

                output.Add(new BalanceAgeeLigneDto
                {
                    RowType = BRIDATOEnumEditionBalanceAgeeRowType.TotalRegroup,
                    Categorie = currentCateg ?? string.Empty,
                    Regroupement = currentReg ?? string.Empty,
                    Libelle = "Total regroupement : " + currentReg,
                    Age1 = regroupTotals[0],
                    Age2 = regroupTotals[1],
                    Age3 = regroupTotals[2],
                    Age4 = regroupTotals[3],
                    Age5 = regroupTotals[4],
                    Total = ventilationProgressive ? regroupTotals[0] : Somme(regroupTotals)
                });

                // With this gap as the last row, a following account header adds no second gap.
                output.Add(new BalanceAgeeLigneDto
                {
                    RowType = BRIDATOEnumEditionBalanceAgeeRowType.Gap
                });

                Array.Clear(regroupTotals, 0, 5);
            }

            void FlushCategorie()
            {
                if (string.IsNullOrWhiteSpace(currentCateg))
                    return;

                string label;
                // Any category other than "C" gets the supplier label.
                if (string.Equals(currentCateg, "C", StringComparison.OrdinalIgnoreCase))
                    label = p.VentilationReglements ? "Solde balance clients ventilée :" : "Solde balance clients :";
                else
                    label = p.VentilationReglements ? "Solde balance fournisseurs ventilée :" : "Solde balance fournisseurs :";

                EnsureGapBeforeRowTypes(
                    BRIDATOEnumEditionBalanceAgeeRowType.CompteSynthese,
                    BRIDATOEnumEditionBalanceAgeeRowType.SoldeProgressif,
                    BRIDATOEnumEditionBalanceAgeeRowType.Detail,
                    BRIDATOEnumEditionBalanceAgeeRowType.TotalRegroup);

                output.Add(new BalanceAgeeLigneDto
                {
                    RowType = BRIDATOEnumEditionBalanceAgeeRowType.TotalCategorie,
                    Categorie = currentCateg ?? string.Empty,
                    Libelle = label,
                    Age1 = categTotals[0],
                    Age2 = categTotals[1],
                    Age3 = categTotals[2],
                    Age4 = categTotals[3],
                    Age5 = categTotals[4],
                    Total = ventilationProgressive ? categTotals[0] : Somme(categTotals)
                });

                output.Add(new BalanceAgeeLigneDto
                {
                    RowType = BRIDATOEnumEditionBalanceAgeeRowType.Gap
                });

                Array.Clear(categTotals, 0, 5);
            }

            #endregion
        }

        #region Anciennetés

        /// <summary>
        /// Brackets 0 and 1 take dates on or after d1 and d2, but brackets 2 and 3 need dates
        /// strictly after d3 and d4. With delays 30, 60, 90 and 120, a line exactly 60 days before
        /// DateFin falls in bracket 1. One exactly 90 days before falls in bracket 3, and one
        /// exactly 120 days before in bracket 4.
        /// </summary>
        private static int DeterminerIndexPeriode(DateTime dateLigne, DateTime d1, DateTime d2, DateTime d3, DateTime d4)
        {
            if (dateLigne >= d1) return 0;
            if (dateLigne >= d2) return 1;
            if (dateLigne > d3) return 2;
            if (dateLigne > d4) return 3;
            return 4;
        }

        #endregion

        #region Gap / nombre de mois

        /// <summary>
        /// Removes trailing gap rows, stopping at a null row.
        /// </summary>
        private static void SupprimerGapFinal(List<BalanceAgeeLigneDto> lignes)
        {
            while (lignes.Count > 0 && lignes[lignes.Count - 1] != null && lignes[lignes.Count - 1].RowType == BRIDATOEnumEditionBalanceAgeeRowType.Gap)
            {
                lignes.RemoveAt(lignes.Count - 1);
            }
        }

        /// <summary>
        /// Months are 30-day blocks of a 30/360 day count, rounded half up. From day 10 of a month
        /// to day 9 four months later gives 9 - 10 + 1 + 120 = 120 days, so 4 months.
        /// </summary>
        private static int NbMoisPeriode(DateTime dateDebut, DateTime dateFin)
        {
            return Arrondi(TaillePeriode(dateDebut, dateFin) / 30.0);
        }

        /// <summary>
        /// Each month counts 30 days and each year 360, and both ends are included, so the same day
        /// gives 1.
        /// </summary>
        private static int TaillePeriode(DateTime d1, DateTime d2)
        {
            int j1 = d1.Day;
            int m1 = d1.Month;
            int a1 = d1.Year;

            int j2 = d2.Day;
            int m2 = d2.Month;
            int a2 = d2.Year;

            return j2 - j1 + 1 + (m2 - m1) * 30 + (a2 - a1) * 360;
        }

        /// <summary>
        /// Rounds the absolute value and restores the sign; a fractional part of .5 or more rounds
        /// up, so 9.5 gives 10, 9.49 gives 9 and -9.5 gives -10.
        /// </summary>
        private static int Arrondi(double valeur)
        {
            bool neg = valeur < 0;
            valeur = Math.Abs(valeur);

            if (valeur - Math.Truncate(valeur) >= 0.5)
                valeur += 0.01;

            int r = (int)Math.Round(valeur, MidpointRounding.AwayFromZero);
            return neg ? -r : r;
        }

        #endregion

        #region Utilitaires de cumul

        /// <summary>
        /// A null array gives 0.
        /// </summary>
        private static decimal Somme(decimal[] a)
        {
            if (a == null) return 0m;

            decimal total = 0m;
            for (int i = 0; i < a.Length; i++)
                total += a[i];

            return total;
        }

        /// <summary>
        /// Fills from the oldest bracket down; an array shorter than five yields five zeros.
        /// </summary>
        private static decimal[] CalculerProgressif(decimal[] seaux)
        {
            decimal[] prog = new decimal[5];

            if (seaux == null || seaux.Length < 5)
                return prog;

            prog[4] = seaux[4];
            prog[3] = seaux[3] + prog[4];
            prog[2] = seaux[2] + prog[3];
            prog[1] = seaux[1] + prog[2];
            prog[0] = seaux[0] + prog[1];

            return prog;
        }

        /// <summary>
        /// Sets an account's settlements against its oldest debits first. seaux holds net amounts
        /// and regl the negative credits, so t0..t4 are the debit-side amounts per bracket and glob
        /// the negative total of settlements. Starting at bracket 4, cout is the debit reached so
        /// far plus glob. While cout is not positive, the bracket is zeroed and the next younger
        /// debit is added. The bracket where cout turns positive keeps it. Younger brackets keep
        /// their debits, cumulated in Progressive mode, and bracket 0 takes what is left, possibly
        /// negative.
        /// </summary>
        private static void AppliquerVentilation(decimal[] seaux, decimal[] regl, BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeVentilation type)
        {
            if (seaux == null || seaux.Length < 5)
                return;

            if (regl == null || regl.Length < 5)
                return;

            decimal t0 = seaux[0] - regl[0];
            decimal t1 = seaux[1] - regl[1];
            decimal t2 = seaux[2] - regl[2];
            decimal t3 = seaux[3] - regl[3];
            decimal t4 = seaux[4] - regl[4];

            decimal glob = regl[0] + regl[1] + regl[2] + regl[3] + regl[4];
            decimal cout = t4 + glob;

            // Example: debits of 100 in bracket 0 and 50 in bracket 4, with a settlement of 20 in
            // bracket 0, give t0 100, t4 50, glob -20 and cout 30. The result is 100, 0, 0, 0, 30,
            // or 130, 30, 30, 30, 30 in Progressive mode.
            if (cout > 0)
            {
                seaux[4] = cout;

                if (type == BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeVentilation.Progressive)
                {
                    seaux[3] = t3 + seaux[4];
                    seaux[2] = t2 + seaux[3];
                    seaux[1] = t1 + seaux[2];
                    seaux[0] = t0 + seaux[1];
                }
                else
                {
                    seaux[3] = t3;
                    seaux[2] = t2;
                    seaux[1] = t1;
                    seaux[0] = t0;
                }

                return;
            }

            // Settlements exceed the oldest debits, so bracket 4 is emptied and the negative
            // remainder moves on to bracket 3's debits.
            seaux[4] = 0m;
            cout = t3 + cout;

            if (cout > 0)
            {
                seaux[3] = cout;

                if (type == BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeVentilation.Progressive)
                {
                    seaux[2] = t2 + seaux[3];
                    seaux[1] = t1 + seaux[2];
                    seaux[0] = t0 + seaux[1];
                }
                else
                {
                    seaux[2] = t2;
                    seaux[1] = t1;
                    seaux[0] = t0;
                }

                return;
            }

            seaux[3] = 0m;
            cout = t2 + cout;

            if (cout > 0)
            {
                seaux[2] = cout;

                if (type == BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeVentilation.Progressive)
                {
                    seaux[1] = t1 + seaux[2];
                    seaux[0] = t0 + seaux[1];
                }
                else
                {
                    seaux[1] = t1;
                    seaux[0] = t0;
                }

                return;
            }

            seaux[2] = 0m;
            cout = t1 + cout;

            if (cout > 0)
            {
                seaux[1] = cout;

                if (type == BRIDATOEnumEditionBalanceAgee.BalanceAgeeTypeVentilation.Progressive)
                {
                    seaux[0] = t0 + seaux[1];
                }
                else
                {
                    seaux[0] = t0;
                }

                return;
            }

            seaux[1] = 0m;
            // Example: with a settlement of 120 instead, cout stays at -70 down to bracket 1, so
            // bracket 0 gets 100 - 70 = 30 and every other bracket 0.
            cout = t0 + cout;
            seaux[0] = cout;
        }

        #endregion
    }
}

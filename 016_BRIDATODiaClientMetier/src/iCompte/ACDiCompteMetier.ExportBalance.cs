/*
 * Builds an account balance as an array of APIBalanceEntite rows for an account code range and a
 * date range. A date check first decides where the rows come from: either the TableHisto* line and
 * entry tables, or TableLigneEcriture, TableEcriture and TableJournal. In either source, category
 * 'G' first adds rows totalled per control account. Then every category gets one row per account
 * code. Each query is preceded by a SelectEnrsParCondition call on the same line table with a
 * CPT_CODE range filter, and for 'G' the combined list is sorted by Code before it is returned.
 */
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.Util;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Xml.XPath;
using static System.Net.Mime.MediaTypeNames;
using Attribute = System.Attribute;
using File = System.IO.File;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    /// <summary>
    /// Classe métier permettant d'exécuter les fonctionnalités disponibles dans iCompte depuis un autre source (DLL, logiciel)
    /// </summary>
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        #region API Home Action Methods

        /// <summary>
        /// Categorie is only ever compared with 'G'; any other value skips the control-account rows
        /// and the final sort. Lines dated from DateDebut to DateFin inclusive are always kept.
        /// When recupererANouveau is true, lines of entries in journal AN are kept as well,
        /// whatever their date.
        /// </summary>
        private APIBalanceEntite[] ExportBalance(char Categorie, string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin, bool recupererANouveau)
        {
            // DateOk needs a value before the call because it is passed by ref.
            bool DateOk = false;
            // A false return throws before any query runs. Otherwise the DateOk value set by the
            // call picks the TableHisto* branch when true and the TableLigneEcriture branch when
            // false.
            if (!DateExerciceValide(DateDebut, DateFin, ref DateOk))
            {
                throw new BRIDATOException("Les dates sont incorrectes !");
            }

            // Each single quote is doubled so the bounds can sit inside the quoted literals of the
            // BETWEEN filter, so O'B becomes O''B. A null bound becomes an empty string.
            string cptDebutSql = (CptDebut ?? "").Replace("'", "''");
            string cptFinSql = (CptFin ?? "").Replace("'", "''");

            List<APIBalanceEntite> ListeBalance = new List<APIBalanceEntite>();

            if (DateOk)
            {
                // Control-account rows are built only for category 'G'.
                if (Categorie == 'G')
                {
                    ContexteD_Compta.TableHistoLigneEcriture.SelectEnrsParCondition(string.Format("(CPT_CODE BETWEEN '{0}' AND '{1}') ", cptDebutSql, cptFinSql), "", "");

                    // A line's date is built from the entry's Annee and Mois and the line's own
                    // Jour; new DateTime throws ArgumentOutOfRangeException when these are not a
                    // real date, such as day 31 in month 4. Grouping by category and control
                    // account gives one total per pair, so all lines of accounts sharing both
                    // values add into one row.
                    var QueryHistoLigneEcriture = ContexteD_Compta.TableHistoLigneEcriture.Entites.Join(ContexteD_Compta.TableHistoEcriture.Entites,
                            lignes => lignes.HeCode,
                            ecritures => ecritures.Id,
                            (lignes, ecritures) => new { Lignes = lignes, Ecritures = ecritures })
                            .Join(ContexteD_Compta.TableCompte.Entites,
                            temp => temp.Lignes.CptCode,
                            comptes => comptes.Id,
                            (temp, comptes) => new { Lignes = temp.Lignes, Ecritures = temp.Ecritures, Comptes = comptes })
                            .Where((r) => (DateFin >= new DateTime(r.Ecritures.Annee, r.Ecritures.Mois, r.Lignes.Jour) && new DateTime(r.Ecritures.Annee, r.Ecritures.Mois, r.Lignes.Jour) >= DateDebut) || (recupererANouveau == true && r.Ecritures.JnlCode == "AN"))
                            .OrderBy(temp => temp.Lignes.CptCode)
                            .GroupBy(c => new { Categorie = c.Comptes.Categ, CptCol = c.Comptes.Cptcol }, c => c.Lignes)
                            .Select(g => new
                            {
                                Debit = g.Sum(t => t.DebPiv),
                                Credit = g.Sum(t => t.CrePiv),
                                Solde = g.Sum(t => t.DebPiv) - g.Sum(t => t.CrePiv),
                                CptCateg = g.Key.Categorie,
                                CptCptCol = g.Key.CptCol
                            });

                    // The query is deferred and only runs when this loop enumerates it.
                    foreach (var e in QueryHistoLigneEcriture)
                    {
                        APIBalanceEntite balance = new APIBalanceEntite();
                        // An account with no control account falls back to 41 for category C and
                        // 40 for category F; any other account has no control-account row.
                        if (e.CptCptCol != "")
                        {
                            balance.Code = e.CptCptCol;
                        }
                        else if (e.CptCateg == "C" && e.CptCptCol == "")
                        {
                            balance.Code = "41";
                        }
                        else if (e.CptCateg == "F" && e.CptCptCol == "")
                        {
                            balance.Code = "40";
                        }
                        else
                        {
                            continue;
                        }
                        // First throws InvalidOperationException when no account has the chosen
                        // Code, for example when the fallback 41 or 40 is not itself an account.
                        // The same lookup is repeated below for RegEc.
                        balance.Lib = ContexteD_Compta.TableCompte.Entites.Where(c => c.Id == balance.Code).First().Lib;
                        // This source never splits out opening amounts, so ANouveau stays 0 and
                        // any AN lines kept by the filter are counted in Deb and Cre.
                        balance.ANouveau = 0;
                        // Math.Round defaults to round-half-to-even, so a total of 0.125 becomes
                        // 0.12 rather than 0.13.
                        balance.Deb = Math.Round(e.Debit, 2);
                        balance.Cre = Math.Round(e.Credit, 2);
                        // This Solde is debit minus credit, taken from the unrounded sums before
                        // rounding.
                        balance.Solde = Math.Round(e.Solde, 2);
                        balance.RegEc = ContexteD_Compta.TableCompte.Entites.Where(c => c.Id == balance.Code).First().RegroupEc;
                        balance.CptCptCol = e.CptCptCol;

                        ListeBalance.Add(balance);
                    }
                }

                // Per-account rows are built for every category, after any control-account rows,
                // with the same filter call, joins and date rule.
                ContexteD_Compta.TableHistoLigneEcriture.SelectEnrsParCondition(string.Format("(CPT_CODE BETWEEN '{0}' AND '{1}') ", cptDebutSql, cptFinSql), "", "");

                // The group key holds the account code together with its label, grouping label and
                // control account, so each account code gives one row carrying its own Lib and
                // RegroupEc without a further lookup.
                var QueryBrouillardHistoLigneEcriture = ContexteD_Compta.TableHistoLigneEcriture.Entites.Join(ContexteD_Compta.TableHistoEcriture.Entites,
                        lignes => lignes.HeCode,
                        ecritures => ecritures.Id,
                        (lignes, ecritures) => new { Lignes = lignes, Ecritures = ecritures })
                        .Join(ContexteD_Compta.TableCompte.Entites,
                        temp => temp.Lignes.CptCode,
                        comptes => comptes.Id,
                        (temp, comptes) => new { Lignes = temp.Lignes, Ecritures = temp.Ecritures, Comptes = comptes })
                        .Where((r) => (DateFin >= new DateTime(r.Ecritures.Annee, r.Ecritures.Mois, r.Lignes.Jour) && new DateTime(r.Ecritures.Annee, r.Ecritures.Mois, r.Lignes.Jour) >= DateDebut) || (recupererANouveau == true && r.Ecritures.JnlCode == "AN"))
                        .OrderBy(temp => temp.Lignes.CptCode)
                        .GroupBy(c => new { c.Lignes.CptCode, c.Comptes.Lib, c.Comptes.RegroupEc, CptCol = c.Comptes.Cptcol }, c => c.Lignes)
                        .Select(g => new
                        {
                            CptCode = g.Key.CptCode,
                            CptLib = g.Key.Lib,
                            Debit = g.Sum(t => t.DebPiv),
                            Credit = g.Sum(t => t.CrePiv),
                            CptRegEc = g.Key.RegroupEc,
                            CptCptCol = g.Key.CptCol
                        });

                foreach (var i in QueryBrouillardHistoLigneEcriture)
                {
                    APIBalanceEntite Brouillardbalance = new APIBalanceEntite();
                    Brouillardbalance.Code = i.CptCode;
                    Brouillardbalance.Lib = i.CptLib;
                    Brouillardbalance.ANouveau = 0;
                    Brouillardbalance.Deb = Math.Round(i.Debit, 2);
                    Brouillardbalance.Cre = Math.Round(i.Credit, 2);
                    // Here Solde comes from the already rounded Deb and Cre, unlike the
                    // control-account rows. For debit 0.006 and credit 0.004 this gives 0.01 -
                    // 0.00 = 0.01, whereas rounding the raw difference 0.002 would give 0.00.
                    Brouillardbalance.Solde = Math.Round((Brouillardbalance.Deb - Brouillardbalance.Cre), 2);
                    Brouillardbalance.RegEc = i.CptRegEc;
                    Brouillardbalance.CptCptCol = i.CptCptCol;

                    ListeBalance.Add(Brouillardbalance);
                }

            }
            else
            {
                // In this branch the lines are also joined to TableJournal, so each line carries
                // its journal Id for the AN split below.
                if (Categorie == 'G')
                {
                    ContexteD_Compta.TableLigneEcriture.SelectEnrsParCondition(string.Format("(CPT_CODE BETWEEN '{0}' AND '{1}') ", cptDebutSql, cptFinSql), "", "");
                    // Lines whose journal Id is AN feed only MontantAN, as debit minus credit. All
                    // other lines feed DebitMouv and CreditMouv. The date rule keeps AN lines
                    // inside the dates even when recupererANouveau is false, so those lines still
                    // end up in MontantAN.
                    var EcrituresJournal = ContexteD_Compta.TableLigneEcriture.Entites.Join(ContexteD_Compta.TableEcriture.Entites,
                          lignes => lignes.EcrCode,
                          ecritures => ecritures.Id,
                      (lignes, ecritures) => new { Lignes = lignes, Ecritures = ecritures })
                      .Join(ContexteD_Compta.TableJournal.Entites,
                        temp => temp.Ecritures.JnlCode,
                        journaux => journaux.Id,
                        (temp, journaux) => new { Lignes = temp.Lignes, Ecritures = temp.Ecritures, Journaux = journaux })
                      .Join(ContexteD_Compta.TableCompte.Entites,
                        temp => temp.Lignes.CptCode,
                        comptes => comptes.Id,
                        (temp, comptes) => new { Lignes = temp.Lignes, Ecritures = temp.Ecritures, Journaux = temp.Journaux, Comptes = comptes })
                        .Where((r) => (DateFin >= new DateTime(r.Ecritures.Annee, r.Ecritures.Mois, r.Lignes.Jour) && new DateTime(r.Ecritures.Annee, r.Ecritures.Mois, r.Lignes.Jour) >= DateDebut) || (r.Ecritures.JnlCode == "AN" && recupererANouveau == true))
                        .OrderBy(temp => temp.Lignes.CptCode)
                        .GroupBy(c => new { Categorie = c.Comptes.Categ, CptCol = c.Comptes.Cptcol }, c => new { c.Lignes, c.Journaux })
                        .Select(g => new
                        {
                            DebitMouv = g.Sum(t => (t.Journaux.Id == "AN" ? 0 : t.Lignes.DebPiv)),
                            CreditMouv = g.Sum(t => (t.Journaux.Id == "AN" ? 0 : t.Lignes.CrePiv)),
                            MontantAN = g.Sum(t => (t.Journaux.Id == "AN" ? t.Lignes.DebPiv - t.Lignes.CrePiv : 0)),
                            CptCateg = g.Key.Categorie,
                            CptCptCol = g.Key.CptCol
                        });

                    foreach (var me in EcrituresJournal)
                    {
                        APIBalanceEntite balance = new APIBalanceEntite();
                        // Same choice as in the TableHisto* branch: Cptcol when set, else 41 for
                        // category C and 40 for category F, else the group is skipped.
                        if (me.CptCptCol != "")
                        {
                            balance.Code = me.CptCptCol;
                        }
                        else if (me.CptCateg == "C" && me.CptCptCol == "")
                        {
                            balance.Code = "41";
                        }
                        else if (me.CptCateg == "F" && me.CptCptCol == "")
                        {
                            balance.Code = "40";
                        }
                        else
                        {
                            continue;
                        }
                        balance.Lib = ContexteD_Compta.TableCompte.Entites.Where(c => c.Id == balance.Code).First().Lib;
                        balance.ANouveau = Math.Round(me.MontantAN, 2);
                        balance.Deb = Math.Round(me.DebitMouv, 2);
                        balance.Cre = Math.Round(me.CreditMouv, 2);
                        // Solde adds the opening amount to the movements. An AN line of 100 debit
                        // plus movements of 50 debit and 30 credit gives ANouveau 100, Deb 50, Cre
                        // 30 and Solde 120.
                        balance.Solde = Math.Round(balance.ANouveau + balance.Deb - balance.Cre, 2);
                        balance.RegEc = ContexteD_Compta.TableCompte.Entites.Where(c => c.Id == balance.Code).First().RegroupEc;
                        balance.CptCptCol = me.CptCptCol;

                        ListeBalance.Add(balance);
                    }
                }

                // Per-account rows for these tables follow for every category, with the same AN
                // split as the control-account rows.
                ContexteD_Compta.TableLigneEcriture.SelectEnrsParCondition(string.Format("(CPT_CODE BETWEEN '{0}' AND '{1}') ", cptDebutSql, cptFinSql), "", "");
                var Brouillard = ContexteD_Compta.TableLigneEcriture.Entites.Join(ContexteD_Compta.TableEcriture.Entites,
                      lignes => lignes.EcrCode,
                      ecritures => ecritures.Id,
                  (lignes, ecritures) => new { Lignes = lignes, Ecritures = ecritures })
                  .Join(ContexteD_Compta.TableJournal.Entites,
                    temp => temp.Ecritures.JnlCode,
                    journaux => journaux.Id,
                    (temp, journaux) => new { Lignes = temp.Lignes, Ecritures = temp.Ecritures, Journaux = journaux })
                  .Join(ContexteD_Compta.TableCompte.Entites,
                    temp => temp.Lignes.CptCode,
                    comptes => comptes.Id,
                    (temp, comptes) => new { Lignes = temp.Lignes, Ecritures = temp.Ecritures, Journaux = temp.Journaux, Comptes = comptes })
                    .Where((r) => (DateFin >= new DateTime(r.Ecritures.Annee, r.Ecritures.Mois, r.Lignes.Jour) && new DateTime(r.Ecritures.Annee, r.Ecritures.Mois, r.Lignes.Jour) >= DateDebut) || (r.Ecritures.JnlCode == "AN" && recupererANouveau == true))
                    .OrderBy(temp => temp.Lignes.CptCode)
                    .GroupBy(c => new { c.Lignes.CptCode, c.Comptes.Lib, c.Comptes.RegroupEc, CptCol = c.Comptes.Cptcol }, c => new { c.Lignes, c.Journaux })
                    .Select(g => new
                    {
                        CptCode = g.Key.CptCode,
                        CptLib = g.Key.Lib,
                        DebitMouv = g.Sum(t => (t.Journaux.Id == "AN" ? 0 : t.Lignes.DebPiv)),
                        CreditMouv = g.Sum(t => (t.Journaux.Id == "AN" ? 0 : t.Lignes.CrePiv)),
                        MontantAN = g.Sum(t => (t.Journaux.Id == "AN" ? t.Lignes.DebPiv - t.Lignes.CrePiv : 0)),
                        CptRegEc = g.Key.RegroupEc,
                        CptCptCol = g.Key.CptCol
                    });

                foreach (var o in Brouillard)
                {
                    APIBalanceEntite brouillardbalance = new APIBalanceEntite();
                    brouillardbalance.Code = o.CptCode;
                    brouillardbalance.Lib = o.CptLib;
                    brouillardbalance.ANouveau = Math.Round(o.MontantAN, 2);
                    brouillardbalance.Deb = Math.Round(o.DebitMouv, 2);
                    brouillardbalance.Cre = Math.Round(o.CreditMouv, 2);
                    // Solde is built from the rounded parts, so it matches the ANouveau, Deb and
                    // Cre stored on the row.
                    brouillardbalance.Solde = Math.Round(brouillardbalance.ANouveau + brouillardbalance.Deb - brouillardbalance.Cre, 2);
                    brouillardbalance.RegEc = o.CptRegEc;
                    brouillardbalance.CptCptCol = o.CptCptCol;

                    ListeBalance.Add(brouillardbalance);
                }
            }
            // Only category 'G' is sorted, which interleaves the control-account rows with the
            // per-account rows by Code. string.CompareTo is culture-sensitive and puts a prefix
            // first, so 41 lands before 411000.
            if(Categorie == 'G')
            {
                // List.Sort is not stable, so rows with equal Code may come out in either order.
                ListeBalance.Sort(delegate (APIBalanceEntite x, APIBalanceEntite y)
                { return x.Code.CompareTo(y.Code); });
            }
            // When no line matches, the result is an empty array rather than null.
            return ListeBalance.ToArray();
        }
        #endregion
    }
}

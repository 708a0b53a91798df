/*
 * Builds a journal listing for an API caller. The date range is checked first. Entry lines are
 * then joined to their entry, journal and account, filtered by date and journal code range,
 * sorted, and copied into flat result objects. The flag that DateExerciceValide sets through its
 * ref argument chooses which of two table sets is read. Both branches share the same filter,
 * ordering and field mapping; only the source tables and the line-to-entry key differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.DiaClient.Gestion;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.API;


namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        #region API Edition Journal

        /// <summary>
        /// Méthode de gestion de l'édition des journaux selon DateDebut, DateFin, JournalDebut et JournalFin. Les dates sont obligatoires. 
        /// JournalDebut et JournalFin sont facultatifs,
        /// </summary>
        public APIEditionJournalEntite[] APIEditionJournal(DateTime DateDebut, DateTime DateFin, string JnlDebut, string JnlFin)
        {
            // Starts false, so if DateExerciceValide leaves it unassigned, the else branch reads
            // the current tables.
            bool EcrAFaire = false;
            // A false return ends the method with an exception before any table is read.
            if (!DateExerciceValide(DateDebut, DateFin, ref EcrAFaire))
                throw new Util.BRIDATOException("Les dates sont incorrectes !");

            // Collects rows from whichever branch runs, keeping the query's order.
            List<APIEditionJournalEntite> I_EditionJournalEntite = new List<APIEditionJournalEntite>();

            // True selects TableHistoLigneEcriture and TableHistoEcriture, where a line reaches
            // its entry through HeCode.
            if (EcrAFaire)
            {
                // Each entry line is joined to its entry, the entry's journal and the line's
                // account, so a line missing any of these is left out. Rows keep lines dated from
                // DateDebut to DateFin whose journal code sorts from JnlDebut to JnlFin (no upper
                // bound when JnlFin is empty) under the culture-sensitive string.CompareTo. Sorting
                // ends on the line ID, so lines that tie on every other key still come out in a
                // stable order.
                foreach (var row in ContexteD_Compta.TableHistoLigneEcriture.Entites
                    .Join(ContexteD_Compta.TableHistoEcriture.Entites, lei => lei.HeCode, eh => eh.Id, (lei, eh) => new { lei, eh })
                    .Join(ContexteD_Compta.TableJournal.Entites, u => u.eh.JnlCode, j => j.Id, (u, j) => new { u.lei, u.eh, j })
                    .Join(ContexteD_Compta.TableCompte.Entites, u => u.lei.CptCode, c => c.Id, (u, c) => new { u.lei, u.eh, u.j, c })
                    .Where(u => new DateTime(u.eh.Annee, u.eh.Mois, u.lei.Jour) >= DateDebut && new DateTime(u.eh.Annee, u.eh.Mois, u.lei.Jour) <= DateFin && u.j.Id.CompareTo(JnlDebut) >= 0 && (string.IsNullOrEmpty(JnlFin) || u.j.Id.CompareTo(JnlFin) <= 0))
                    .OrderBy(u => u.j.Id).ThenBy(u => new DateTime(u.eh.Annee, u.eh.Mois, u.lei.Jour)).ThenBy(u => u.lei.Ordre).ThenBy(u => u.c.Id).ThenBy(u => u.lei.Id)
                    .Select(u => new
                    {
                        Compte = u.c.Id,
                        LibCompte = u.c.Lib,
                        Journal = u.j.Id,
                        DateEcriture = new DateTime(u.eh.Annee, u.eh.Mois, u.lei.Jour),
                        u.lei.Piece,
                        LibEcriture = u.lei.Lib,
                        u.lei.DebOrg,
                        u.lei.CreOrg,
                        u.eh.Annee,
                        u.eh.Mois,
                        u.lei.Jour,
                    }))
                {
                    // Each query row becomes one result object, copied field by field; debit and
                    // credit amounts pass through unchanged.
                    APIEditionJournalEntite newrow = new APIEditionJournalEntite();
                    newrow.Cpt = row.Compte;
                    newrow.LibCpt = row.LibCompte;
                    newrow.Jnl = row.Journal;
                    // The format pads month and day to two digits, so month 3 and day 5 give
                    // "-03-05" at the end of DteEcr, while Mois and Jour below use plain int
                    // ToString and give "3" and "5".
                    newrow.DteEcr = row.DateEcriture.ToString("yyyy-MM-dd");
                    newrow.Piece = row.Piece;
                    newrow.LibEcr = row.LibEcriture;
                    newrow.DebOrg = row.DebOrg;
                    newrow.CreOrg = row.CreOrg;
                    newrow.Annee = row.Annee.ToString();
                    newrow.Mois = row.Mois.ToString();
                    newrow.Jour = row.Jour.ToString();
                    I_EditionJournalEntite.Add(newrow);
                }
            }
            else
            {
                // This branch uses the same filter, ordering and mapping as the history branch,
                // but over TableLigneEcriture and TableEcriture, joined through EcrCode. A null
                // JnlDebut sets no lower bound, because any string compares greater than null. If
                // Annee, Mois and Jour do not form a real calendar date, the DateTime constructor
                // throws while the query is enumerated.
                foreach (var row in ContexteD_Compta.TableLigneEcriture.Entites
                    .Join(ContexteD_Compta.TableEcriture.Entites, lei => lei.EcrCode, eh => eh.Id, (lei, eh) => new { lei, eh })
                    .Join(ContexteD_Compta.TableJournal.Entites, u => u.eh.JnlCode, j => j.Id, (u, j) => new { u.lei, u.eh, j })
                    .Join(ContexteD_Compta.TableCompte.Entites, u => u.lei.CptCode, c => c.Id, (u, c) => new { u.lei, u.eh, u.j, c })
                    .Where(u => new DateTime(u.eh.Annee, u.eh.Mois, u.lei.Jour) >= DateDebut && new DateTime(u.eh.Annee, u.eh.Mois, u.lei.Jour) <= DateFin && u.j.Id.CompareTo(JnlDebut) >= 0 && (string.IsNullOrEmpty(JnlFin) || u.j.Id.CompareTo(JnlFin) <= 0))
                        .OrderBy(u => u.j.Id).ThenBy(u => new DateTime(u.eh.Annee, u.eh.Mois, u.lei.Jour)).ThenBy(u => u.lei.Ordre).ThenBy(u => u.c.Id).ThenBy(u => u.lei.Id)
                        .Select(u => new
                        {
                            Compte = u.c.Id,
                            LibCompte = u.c.Lib,
                            Journal = u.j.Id,
                            DateEcriture = new DateTime(u.eh.Annee, u.eh.Mois, u.lei.Jour),
                            u.lei.Piece,
                            LibEcriture = u.lei.Lib,
                            u.lei.DebOrg,
                            u.lei.CreOrg,
                            u.eh.Annee,
                            u.eh.Mois,
                            u.lei.Jour,
                        }))
                {
                    // This mapping mirrors the history branch field for field, so a field added to
                    // one must also be added to the other.
                    APIEditionJournalEntite newrow = new APIEditionJournalEntite();
                    newrow.Cpt = row.Compte;
                    newrow.LibCpt = row.LibCompte;
                    newrow.Jnl = row.Journal;
                    newrow.DteEcr = row.DateEcriture.ToString("yyyy-MM-dd");
                    newrow.Piece = row.Piece;
                    newrow.LibEcr = row.LibEcriture;
                    newrow.DebOrg = row.DebOrg;
                    newrow.CreOrg = row.CreOrg;
                    newrow.Annee = row.Annee.ToString();
                    newrow.Mois = row.Mois.ToString();
                    newrow.Jour = row.Jour.ToString();
                    I_EditionJournalEntite.Add(newrow);
                }
            }

            // Returns an empty array, not null, when no line matches.
            return I_EditionJournalEntite.ToArray();
        }

        #endregion

    }
}

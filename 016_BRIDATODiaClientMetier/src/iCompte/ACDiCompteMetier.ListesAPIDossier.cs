/*
 * Builds report lists for one accounting year: balances per collective account and category, a
 * detailed balance per account, a general ledger and a day book. Each method opens its own data
 * access on BDDiCompte, loads the year's entries, their lines, the year's journals and all
 * accounts, and returns null when a needed set is empty. Lines are joined in memory with LINQ to
 * their entry, the entry's journal and, where used, the account, so lines without a match in the
 * loaded sets drop out. The first three methods add the computed totals into lists the repository
 * already returns before wrapping them in API types. No state is shared between the methods.
 */
using BRIDATO.DAO.Entities.DataAccess;
using BRIDATO.DiaClient.GestionCustom.Implem;
using BRIDATO.DiaClient.Metier.Interface;
using BRIDATO.ICompte.Gestion.DAO.Implem;
using BRIDATO.ICompte.Gestion.DAO.Interface;
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated for COM, so COM callers reach
    /// these methods only through the interfaces listed on the class.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        /// <summary>
        /// Returns one APIBalance per (Cptcol, Categ) pair found in the year's lines, each carrying
        /// the GetBalanceAgee row with the year's totals added. Returns null when a source set is
        /// empty, or when GetBalanceAgee returns null for any group, even after earlier groups were
        /// built.
        /// </summary>
        public List<APIBalance> GetListAPIBalancesFromDossier(string BDDiCompte, int Annee)
        {
            // A new data access and repository are made on each call, so nothing is cached across
            // calls.
            ADODataAccess DataAccess = new ADODataAccess(BDDiCompte);

            IDossierDataRepository DossierDataRepository = new DossierDataRepository(DataAccess);

            // The year is appended as an integer into the WHERE fragment that GetByWhere receives.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture> ListeEcritures = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture>(" WHERE Annee = " + Annee);

            // The INNER JOIN to `new-ecriture` keeps only lines whose entry belongs to Annee.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture> ListeLignesEcritures = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture>(" INNER JOIN `new-ecriture` ON `new-ligne-ecriture`.EcrCode = `new-ecriture`.Id " +
                                                                                                                                          "	WHERE `new-ecriture`.Annee = " + Annee);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal> Journaux = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal>(" WHERE Annee = " + Annee);

            // Accounts are loaded with no year filter, so every account in the database is
            // available to the join.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte> ListeComptes = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte>();

            // One empty set is enough to return null rather than an empty list, so callers must
            // handle null.
            if (Journaux.Count == 0 || ListeComptes.Count == 0 || ListeEcritures.Count == 0 || ListeLignesEcritures.Count == 0) return null;

            // These are inner joins: a line whose EcrCode, entry JnlCode or CptCode has no match
            // is left out of every total.
            var BalanceQuery =
                from LignesEcritures in ListeLignesEcritures
                join Ecritures in ListeEcritures on LignesEcritures.EcrCode equals Ecritures.Id
                join Jnl in Journaux on Ecritures.JnlCode equals Jnl.Id
                join Comptes in ListeComptes on LignesEcritures.CptCode equals Comptes.Id
                select new { LignesEcritures, Ecritures, Jnl, Comptes };

            // Sorting by account Id before grouping makes the groups come out in the order of
            // their lowest account Id, because GroupBy keeps the order in which keys first appear.
            var Balance =
                from Bal in BalanceQuery
                orderby Bal.Comptes.Id
                group new { Bal.LignesEcritures, Bal.Jnl } by new
                {
                    // Accounts sharing the same Cptcol and Categ fall into one group, and their
                    // amounts are summed together.
                    Bal.Comptes.Cptcol,
                    Bal.Comptes.Categ
                } into GrpByCompte
                select new
                {
                    // Nature 0 journals feed Debit as debit minus credit; all other natures feed
                    // separate debit and credit sums. Example: a Nature 0 line of 100 debit and 30
                    // credit gives Debit 70; Nature 2 lines with 50 debit and 20 credit give
                    // DebitSolde 50 and CreditSolde 20, so 30 is added to the balance below.
                    Debit = GrpByCompte.Where(x => x.Jnl.Nature == 0).Sum(x => x.LignesEcritures.DebPiv - x.LignesEcritures.CrePiv),
                    DebitSolde = GrpByCompte.Where(x => x.Jnl.Nature != 0).Sum(x => x.LignesEcritures.DebPiv),
                    CreditSolde = GrpByCompte.Where(x => x.Jnl.Nature != 0).Sum(x => x.LignesEcritures.CrePiv),
                    GrpByCompte.Key.Categ,
                    GrpByCompte.Key.Cptcol
                };

            List<APIBalance> ResultListAPI = new List<APIBalance> { };

            foreach (var Result in Balance)
            {
                // There is one repository call per group, each taking the group's category and
                // collective account.
                List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.BalanceAPI> BalanceAPI = DossierDataRepository.GetBalanceAgee(Annee, Result.Categ, Result.Cptcol);

                // A null from the repository abandons the whole result and discards the groups
                // already built.
                if (BalanceAPI == null)
                    return null;
                else
                {
                    // Single() throws if the repository returns more than one row for the pair, so
                    // only zero or one row is accepted.
                    if (BalanceAPI.Count > 0)
                        BalanceAPI.Single().GeneClientsDebitTotalCompta += Result.Debit;

                    // The amount added is DebitSolde minus CreditSolde, so a debit-heavy account
                    // gives a positive balance.
                    if (BalanceAPI.Count > 0)
                        BalanceAPI.Single().GeneClientsSoldeCompta += Result.DebitSolde - Result.CreditSolde;
                }

                // A group with no aged-balance row still yields an APIBalance with BalanceAgee
                // null, so the output holds one item per group.
                APIBalance APIBalance = new APIBalance()
                {
                    BalanceAgee = BalanceAPI.Count == 0 ? null : BalanceAPI.Single()
                };

                ResultListAPI.Add(APIBalance);
            }

            return ResultListAPI;
        }

        /// <summary>
        /// Returns the detailed balance per account for the year, sorted by code. Rows from
        /// GetBalanceDetaillee get the year's totals added, and accounts missing from them are
        /// appended with their own totals and label. Returns null if any source set is empty.
        /// </summary>
        public List<APIBalanceDetailleeEntite> GetListAPIBalanceDetailleesFromDossier(string BDDiCompte, int Annee)
        {
            ADODataAccess DataAccess = new ADODataAccess(BDDiCompte);

            IDossierDataRepository DossierDataRepository = new DossierDataRepository(DataAccess);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture> ListeEcritures = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture>(" WHERE Annee = " + Annee);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture> ListeLignesEcritures = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture>(" INNER JOIN `new-ecriture` ON `new-ligne-ecriture`.EcrCode = `new-ecriture`.Id " +
                                                                                                                                          "	WHERE `new-ecriture`.Annee = " + Annee);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal> Journaux = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal>(" WHERE Annee = " + Annee);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte> ListeComptes = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte>();

            if (Journaux.Count == 0 || ListeComptes.Count == 0 || ListeEcritures.Count == 0 || ListeLignesEcritures.Count == 0) return null;

            var BalanceQuery =
                from LignesEcritures in ListeLignesEcritures
                join Ecritures in ListeEcritures on LignesEcritures.EcrCode equals Ecritures.Id
                join Jnl in Journaux on Ecritures.JnlCode equals Jnl.Id
                join Comptes in ListeComptes on LignesEcritures.CptCode equals Comptes.Id
                select new { LignesEcritures, Ecritures, Jnl, Comptes };

            var Balance =
                from Bal in BalanceQuery
                orderby Bal.Comptes.Id
                group new { Bal.LignesEcritures, Bal.Jnl } by new
                {
                    // Because the key also includes Lib, RegroupEc and Cptcol, one CptCode can
                    // give several groups when those differ. The code match below sums them into a
                    // single entry.
                    Bal.LignesEcritures.CptCode,
                    Bal.Comptes.Lib,
                    Bal.Comptes.RegroupEc,
                    Bal.Comptes.Cptcol
                } into GrpByCompte
                select new
                {
                    // This uses the same split by journal nature as the balance above: Nature 0
                    // gives a net Debit, other natures give separate debit and credit sums.
                    Debit = GrpByCompte.Where(x => x.Jnl.Nature == 0).Sum(x => x.LignesEcritures.DebPiv - x.LignesEcritures.CrePiv),
                    DebitSolde = GrpByCompte.Where(x => x.Jnl.Nature != 0).Sum(x => x.LignesEcritures.DebPiv),
                    CreditSolde = GrpByCompte.Where(x => x.Jnl.Nature != 0).Sum(x => x.LignesEcritures.CrePiv),
                    GrpByCompte.Key.RegroupEc,
                    GrpByCompte.Key.Cptcol,
                    GrpByCompte.Key.CptCode,
                    GrpByCompte.Key.Lib,
                };

            List<APIBalanceDetailleeEntite> Resultat = new List<APIBalanceDetailleeEntite> { };

            // The list is fetched once before the loop and updated in place, and new accounts are
            // appended to this same list.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.BalanceDetailleeEntite> BalanceDetaillee = DossierDataRepository.GetBalanceDetaillee();

            foreach (var Result in Balance)
            {
                // When the repository returns null, the first group creates the list, and every
                // later group then takes the non-null branch.
                if(BalanceDetaillee != null)
                {
                    // Matching is on Code equal to the account Id. Single() throws if the list
                    // holds two rows with that code.
                    if (BalanceDetaillee.Any(x => x.Code == Result.CptCode))
                    {
                        // Example: an existing row with a debit total of 500 and a group Debit of
                        // 70 ends at 570. Its solde grows by DebitSolde minus CreditSolde.
                        BalanceDetaillee.Single(x => x.Code == Result.CptCode).GeneClientsDebitTotalCompta += Result.Debit;

                        BalanceDetaillee.Single(x => x.Code == Result.CptCode).GeneClientsSoldeCompta += Result.DebitSolde - Result.CreditSolde;
                    }
                    else
                    {
                        // Accounts absent from the repository rows are added, with the group's
                        // account label as the name.
                        BalanceDetaillee.Add(new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.BalanceDetailleeEntite() { Code = Result.CptCode , GeneClientsDebitTotalCompta = Result.Debit, GeneClientsSoldeCompta = Result.DebitSolde - Result.CreditSolde , GeneClientsNom = Result.Lib });
                    }
                }
                else
                {
                    BalanceDetaillee = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.BalanceDetailleeEntite>();

                    BalanceDetaillee.Add(new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.BalanceDetailleeEntite() { Code = Result.CptCode, GeneClientsDebitTotalCompta = Result.Debit, GeneClientsSoldeCompta = Result.DebitSolde - Result.CreditSolde, GeneClientsNom = Result.Lib });
                }
            }

            // Sorting by Code happens only here, after all merging, and each entry is converted
            // with the year passed along.
            foreach (APIBalanceDetailleeEntite BalanceDetailleeEntite in BalanceDetaillee.OrderBy(x => x.Code).Select(BalDetaillee => new APIBalanceDetailleeEntite(BalDetaillee, Annee)))
            {
                Resultat.Add(BalanceDetailleeEntite);
            }

            return Resultat;
        }

        /// <summary>
        /// Returns general ledger entries. The current-year lines are merged into GetLivreJour's
        /// list, sorted by account code and built with true as second argument. GetLivreHisto's
        /// rows, sorted by account code, follow them. Returns null if any source set is empty.
        /// </summary>
        public List<APIGrandLivreEntite> GetListAPIGrandLivresFromDossier(string BDDiCompte, int Annee)
        {
            ADODataAccess DataAccess = new ADODataAccess(BDDiCompte);

            IDossierDataRepository DossierDataRepository = new DossierDataRepository(DataAccess);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture> ListeEcritures = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture>(" WHERE Annee = " + Annee);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture> ListeLignesEcritures = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture>(" INNER JOIN `new-ecriture` ON `new-ligne-ecriture`.EcrCode = `new-ecriture`.Id " +
                                                                                                                    "	WHERE `new-ecriture`.Annee = " + Annee);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal> ListeJournaux = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal>(" WHERE Annee = " + Annee);

            // Accounts are loaded only for the emptiness check below and are not joined in this
            // query.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte> Comptes = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte>();

            if (ListeJournaux.Count == 0 || Comptes.Count == 0 || ListeEcritures.Count == 0 || ListeLignesEcritures.Count == 0) return null;

            // With no account join, a line keeps its CptCode even when that account is missing;
            // only its entry and journal must match.
            var GrandLivreQuery =
                from LignesEcritures in ListeLignesEcritures
                join Ecritures in ListeEcritures on LignesEcritures.EcrCode equals Ecritures.Id
                join Journaux in ListeJournaux on Ecritures.JnlCode equals Journaux.Id
                select new { LignesEcritures, Ecritures, Journaux };

            // Lines are matched to this list by line Id through Lep_Id: matched rows get the
            // amounts added, and other lines are appended.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.GrandLivreJourAPI> GrandLivreJour = DossierDataRepository.GetLivreJour();

            List<APIGrandLivreEntite> Resultat = new List<APIGrandLivreEntite> { };

            foreach (var Result in GrandLivreQuery)
            {
                if (GrandLivreJour != null)
                {
                    if (GrandLivreJour.Any(x => x.Lep_Id == Result.LignesEcritures.Id))
                    {
                        // Single() throws if two rows in the list share the same Lep_Id.
                        GrandLivreJour.Single(x => x.Lep_Id == Result.LignesEcritures.Id).Ec_DebitTotal += Result.LignesEcritures.DebPiv;
                        GrandLivreJour.Single(x => x.Lep_Id == Result.LignesEcritures.Id).Ec_CreditTotal += Result.LignesEcritures.CrePiv;
                        // The solde here is credit minus debit, the opposite sign of the balances
                        // above: 100 debit and 40 credit give -60.
                        GrandLivreJour.Single(x => x.Lep_Id == Result.LignesEcritures.Id).Ec_SoldeTotal += Result.LignesEcritures.CrePiv - Result.LignesEcritures.DebPiv;
                    }
                    else
                    {
                        // The date is built from the entry's year and month and the line's day.
                        // DateTime throws ArgumentOutOfRangeException for an impossible date such
                        // as day 31 in month 4.
                        GrandLivreJour.Add(new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.GrandLivreJourAPI()
                        {
                            C_Code = Result.Ecritures.JnlCode,
                            Ec_Date = new DateTime(Result.Ecritures.Annee, Result.Ecritures.Mois, Result.LignesEcritures.Jour),
                            Lep_Id = Result.LignesEcritures.Id,
                            Co_Code = Result.LignesEcritures.CptCode,
                            Ec_Ref = Result.LignesEcritures.Piece,
                            Ec_Lib = Result.LignesEcritures.Lib,
                            Ec_DebitTotal = Result.LignesEcritures.DebPiv,
                            Ec_CreditTotal = Result.LignesEcritures.CrePiv,
                            Ec_SoldeTotal = Result.LignesEcritures.CrePiv - Result.LignesEcritures.DebPiv
                        });
                    }
                }
                else
                {
                    // The first line creates the list, and every later line takes the non-null
                    // branch above.
                    GrandLivreJour = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.GrandLivreJourAPI>();

                    GrandLivreJour.Add(new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.GrandLivreJourAPI()
                    {
                        C_Code = Result.Ecritures.JnlCode,
                        Ec_Date = new DateTime(Result.Ecritures.Annee, Result.Ecritures.Mois, Result.LignesEcritures.Jour),
                        Lep_Id = Result.LignesEcritures.Id,
                        Co_Code = Result.LignesEcritures.CptCode,
                        Ec_Ref = Result.LignesEcritures.Piece,
                        Ec_Lib = Result.LignesEcritures.Lib,
                        Ec_DebitTotal = Result.LignesEcritures.DebPiv,
                        Ec_CreditTotal = Result.LignesEcritures.CrePiv,
                        Ec_SoldeTotal = Result.LignesEcritures.CrePiv - Result.LignesEcritures.DebPiv
                    });
                }
            }

            // GrandLivreJour can be null here only when GetLivreJour returned null and the query
            // gave no line.
            if (GrandLivreJour != null)
            {
                foreach (APIGrandLivreEntite GrandLivreEntite in GrandLivreJour.OrderBy(x => x.Co_Code).Select(GrdLivJour => new APIGrandLivreEntite(GrdLivJour, true)))
                {
                    Resultat.Add(GrandLivreEntite);
                }
            }

            // Archived rows are appended after all current rows and are not merged with them, so
            // the whole result is not sorted by account code.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.GrandLivreHistoAPI> GrandLivreHisto = DossierDataRepository.GetLivreHisto();

            if (GrandLivreHisto != null)
            {
                foreach (APIGrandLivreEntite GrandLivreEntite in GrandLivreHisto.OrderBy(x => x.Co_Code).Select(GrdLivHisto => new APIGrandLivreEntite(GrdLivHisto)))
                {
                    Resultat.Add(GrandLivreEntite);
                }
            }

            return Resultat;
        }

        /// <summary>
        /// Returns the day book for the year, optionally limited to one journal. Current lines come
        /// first, ordered by date and then line Id, followed by archived lines grouped by day in
        /// date order. A null or empty C_Code keeps all journals; otherwise it is compared with the
        /// journal Id as text.
        /// </summary>
        public List<APILivreJourEntite> GetListAPILivresJourFromDossier(string BDDiCompte, int Annee, String C_Code)
        {
            ADODataAccess DataAccess = new ADODataAccess(BDDiCompte);

            // Both repositories share the same data access object.
            IHistoDataRepository HistoDataRepository = new HistoDataRepository(DataAccess);

            IDossierDataRepository DossierDataRepository = new DossierDataRepository(DataAccess);

            // Archived entries and lines come from the `histo-` tables, and their lines link to
            // entries by HeCode instead of EcrCode.
            List<HistoEcriture> ListeHistoEcritures = HistoDataRepository.GetByWhere<HistoEcriture>(" WHERE Annee = " + Annee);

            List<HistoLigneEcriture> ListeHistoLignesEcritures = HistoDataRepository.GetByWhere<HistoLigneEcriture>(" INNER JOIN `histo-ecriture` ON `histo-ligne-ecriture`.HeCode = `histo-ecriture`.Id " +
                                                                                                                "WHERE `histo-ecriture`.Annee = " + Annee);

            // The same journals and accounts serve both the current and the archived queries.
            List<Journal> ListeJournaux = DossierDataRepository.GetByWhere<Journal>(" WHERE Annee = " + Annee);

            List<Compte> ListeComptes = DossierDataRepository.GetByWhere<Compte>();

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture> ListeEcritures = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture>(" WHERE Annee = " + Annee);

            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture> ListeLignesEcritures = DossierDataRepository.GetByWhere<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture>(" INNER JOIN `new-ecriture` ON `new-ligne-ecriture`.EcrCode = `new-ecriture`.Id " +
                                                                                                                    "	WHERE `new-ecriture`.Annee = " + Annee);

            // The empty-check tests both the archived and the current entries. A year with data
            // in either of them returns a list. Only a year with neither returns null.
            if (ListeJournaux.Count == 0 || ListeComptes.Count == 0 || ((ListeHistoEcritures.Count == 0 || ListeHistoLignesEcritures.Count == 0) && (ListeEcritures.Count == 0 || ListeLignesEcritures.Count == 0))) return null;

            // Inner joins drop lines whose account, entry or journal is missing. Ordering by the
            // built date, then by line Id, keeps lines of the same day in a stable order.
            var LivreJourEnCoursQuery =
                from LignesEcritures in ListeLignesEcritures
                join Comptes in ListeComptes on LignesEcritures.CptCode equals Comptes.Id
                join Ecritures in ListeEcritures on LignesEcritures.EcrCode equals Ecritures.Id
                join Journaux in ListeJournaux on Ecritures.JnlCode equals Journaux.Id
                where String.IsNullOrEmpty(C_Code) || Journaux.Id.ToString() == C_Code
                orderby new DateTime(Ecritures.Annee, Ecritures.Mois, LignesEcritures.Jour), LignesEcritures.Id
                select new
                {
                    CompteCode = Comptes.Id,
                    CompteName = Comptes.Lib,
                    C_Code = Journaux.Id,
                    L_Jour = new DateTime(Ecritures.Annee, Ecritures.Mois, LignesEcritures.Jour),
                    PieceCode = LignesEcritures.Piece,
                    PieceName = LignesEcritures.Lib,
                    Debit = LignesEcritures.DebPiv,
                    Credit = LignesEcritures.CrePiv
                };

            // The same joins and journal filter as the current query, applied to archived lines.
            var HistoGrandLivreQuery =
                from HistoLignesEcritures in ListeHistoLignesEcritures
                join Comptes in ListeComptes on HistoLignesEcritures.CptCode equals Comptes.Id
                join HistoEcritures in ListeHistoEcritures on HistoLignesEcritures.HeCode equals HistoEcritures.Id
                join Journaux in ListeJournaux on HistoEcritures.JnlCode equals Journaux.Id
                where String.IsNullOrEmpty(C_Code) || Journaux.Id.ToString() == C_Code
                select new { HistoLignesEcritures, Comptes, HistoEcritures, Journaux };

            var GrandLivreQuery =
                from GrdLvHist in HistoGrandLivreQuery
                select new
                {
                    // The archived year, month and day are cast to int to build the date.
                    // Bj_DateCourt and Bj_Date receive the same value.
                    Bj_DateCourt = new DateTime((int)GrdLvHist.HistoEcritures.Annee, (int)GrdLvHist.HistoEcritures.Mois, (int)GrdLvHist.HistoLignesEcritures.Jour),
                    L_Cpt = GrdLvHist.HistoLignesEcritures.CptCode,
                    L_Int = GrdLvHist.Comptes.Lib,
                    Bj_Code = GrdLvHist.Journaux.Id,
                    Bj_Date = new DateTime((int)GrdLvHist.HistoEcritures.Annee, (int)GrdLvHist.HistoEcritures.Mois, (int)GrdLvHist.HistoLignesEcritures.Jour),
                    L_Ref = GrdLvHist.HistoLignesEcritures.Piece,
                    L_Int2 = GrdLvHist.HistoLignesEcritures.Lib,
                    L_Mt = GrdLvHist.HistoLignesEcritures.DebPiv,
                    L_CrDb = GrdLvHist.HistoLignesEcritures.CrePiv
                };

            // Groups archived lines by day and orders the days. Within a day the lines keep their
            // source order, since nothing sorts them by Id.
            var LivreJourQuery =
                from GrdLvHist in GrandLivreQuery
                group GrdLvHist by GrdLvHist.Bj_DateCourt into GrdLivHist
                orderby GrdLivHist.Key
                select GrdLivHist;

            List<APILivreJourEntite> ResultListAPI = new List<APILivreJourEntite> { };

            // Current lines are added with no Ecritures attached.
            foreach (var Ligne in LivreJourEnCoursQuery)
            {
                ResultListAPI.Add(new APILivreJourEntite()
                {
                    L_Jour = Ligne.L_Jour,
                    C_Code = Ligne.C_Code,
                    PieceCode = Ligne.PieceCode,
                    PieceName = Ligne.PieceName,
                    CompteCode = Ligne.CompteCode,
                    CompteName = Ligne.CompteName,
                    Debit = Ligne.Debit,
                    Credit = Ligne.Credit
                });
            }

            // Archived lines are added after all current ones, so the list is ordered within each
            // part but not across both.
            foreach (var Jour in LivreJourQuery)
            {
                foreach (var Compte in Jour)
                {
                    // Each archived line is copied into a GrandLivreHistoAPI so it can be wrapped
                    // by the same APIGrandLivreEntite constructor used for archived ledger rows.
                    BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.GrandLivreHistoAPI GrandLivreHistoAPI = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.API.GrandLivreHistoAPI()
                    {
                        Bj_DateCourt = Compte.Bj_DateCourt,
                        L_Cpt = Compte.L_Cpt,
                        L_Int = Compte.L_Int,
                        Bj_Code = Compte.Bj_Code,
                        Bj_Date = Compte.Bj_Date,
                        L_Ref = Compte.L_Ref,
                        L_Int2 = Compte.L_Int2,
                        L_Mt = Compte.L_Mt,
                        L_CrDb = Compte.L_CrDb
                    };

                    APIGrandLivreEntite Resultat = new APIGrandLivreEntite(GrandLivreHistoAPI);

                    // The mapping mirrors the current lines, with L_Mt as Debit and L_CrDb as
                    // Credit. The wrapped ledger row is attached as a one-element Ecritures array.
                    APILivreJourEntite LivreJourAPI = new APILivreJourEntite()
                    {
                        L_Jour = Compte.Bj_Date,
                        C_Code = Compte.Bj_Code,
                        PieceCode = Compte.L_Ref,
                        PieceName = Compte.L_Int2,
                        CompteCode = Compte.L_Cpt,
                        CompteName = Compte.L_Int,
                        Debit = Compte.L_Mt,
                        Credit = Compte.L_CrDb,
                        Ecritures = new IGrandLivre[] { Resultat }
                    };

                    ResultListAPI.Add(LivreJourAPI);
                }
            }

            // Returns an empty list, not null, when the data passed the empty check but the
            // journal filter matched no line.
            return ResultListAPI;
        }
    }
}

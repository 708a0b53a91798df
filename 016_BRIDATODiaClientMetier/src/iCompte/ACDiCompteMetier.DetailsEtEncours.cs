/*
 * These methods give access to accounting data for the current dossier. All but one hand the work
 * to a COM-backed component: each call builds a new MetierICompteCOM from the CnxD_Compta host,
 * port and database, the CompteSystem credentials and DossierEnCours, runs a single lambda through
 * ExecuterFonctioniCompteCOM, disposes the component, logs the elapsed time and returns the
 * component's string. RecupererSoldeTresorerie instead reads the shared ContexteD_Compta tables
 * itself, loading lines and entries before it joins them in memory. Because connection settings
 * and the dossier are read at call time, changing them affects the next call.
 */
using System;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Logic;
using BRIDATO.ICompte.Gestion.Logic.Serialisation;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.iCompte.MetierCom;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        public string DetailCharges()
        {
            try
            {
                // The entry is logged before timing starts; the matching "terminée" line is logged
                // only on success, so an entry with no closing line points to a failed call.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "DetailCharges()");
                // Timing spans building the component, the call and its disposal, because the
                // using block closes before the stopwatch stops.
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                // The component is created and disposed inside each call and is never kept between
                // calls. The false flag and log are passed through as they are.
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // retour is declared outside the using block so that the value is still in
                    // scope after disposal.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.DetailCharges());
                }
                sw.Stop();
                // The doubled backslash in this ordinary string yields one backslash, which
                // escapes ':' and '.' in the TimeSpan format. For example, 1.25 seconds prints
                // 00:00:01.250. hh is the hours component only, so a run of 25 hours would print
                // 01.
                var message = $"DetailCharges() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                // This point is reached only when the call and the disposal both succeeded.
                return retour;
            }
            catch (Exception ex)
            {
                // Any failure becomes a BRIDATOException whose message is the method name, " : "
                // and the original message. This includes opening the component, the call itself,
                // and disposal at the end of the using block. The original exception is not
                // attached, so its type and stack trace do not reach the caller. The same wrapping
                // is repeated in every method below.
                throw new BRIDATOException($"DetailCharges : {ex.Message}");
            }
        }
        
        /// <summary>
        /// lettrage goes to the component unchanged; any meaning it has is decided there.
        /// </summary>
        public string DetailClient(bool lettrage)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "DetailClient()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // The lambda captures lettrage, so the value seen by the component is the one
                    // passed to this call.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.DetailClient(lettrage));
                }
                sw.Stop();
                var message = $"DetailClient() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"DetailClient : {ex.Message}");
            }
        }

        /// <summary>
        /// Same shape as DetailClient, with the supplier call in its place.
        /// </summary>
        public string DetailFournisseur(bool lettrage)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "DetailFournisseur()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.DetailFournisseur(lettrage));
                }
                sw.Stop();
                var message = $"DetailFournisseur() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"DetailFournisseur : {ex.Message}");
            }
        }

        /// <summary>
        /// Here the treasury figure comes from the COM component. RecupererSoldeTresorerie computes
        /// a balance locally from the tables.
        /// </summary>
        public string DetailTresorerie()
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "DetailTresorerie()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.DetailTresorerie());
                }
                sw.Stop();
                var message = $"DetailTresorerie() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"DetailTresorerie : {ex.Message}");
            }
        }

        /// <summary>
        /// Treasury balance (debit minus credit, pivot amounts) of the published file between two
        /// dates, as DiaClient computes it on its own accounting base: treasury accounts are 512,
        /// 514, 53, 59 and 50 to 508; simulation entries (SIMU_REP, SIMU_EXT) are left out; archived
        /// entries count up to one year before dateFin.
        /// </summary>
        public double RecupererSoldeTresorerie(DateTime dateDebut, DateTime dateFin)
        {
            // This WHERE fragment goes straight to SelectEnrsParCondition. Inside BETWEEN, '%' is
            // an ordinary character rather than a wildcard, so the last clause is a string range.
            // In a byte-order collation '%' sorts before the digits and '~' after them, so codes
            // such as 5000 and 5089 fall inside it.
            const string comptesTresorerie = "(CPT_CODE LIKE '512%' OR CPT_CODE LIKE '514%' OR CPT_CODE LIKE '53%' OR CPT_CODE LIKE '59%' OR (CPT_CODE BETWEEN '50%' AND '508~'))";
            // Only these two exact, case-sensitive values are excluded. A null Ref passes the
            // filter because null differs from both strings.
            Func<string, bool> horsSimulation = reference => reference != "SIMU_REP" && reference != "SIMU_EXT";

            // This fills TableLigneEcriture.Entites with matching lines only, so the join below
            // never sees lines of other accounts.
            ContexteD_Compta.TableLigneEcriture.SelectEnrsParCondition(comptesTresorerie, "", "");
            // Every entry is loaded, with no filter, so each selected line can find its parent
            // entry by Id.
            ContexteD_Compta.TableEcriture.recupAll();
            // This is an inner join on EcrCode = Id, so a line whose entry is missing drops out.
            // Each line's date is built from the entry's year and month and the line's day. An
            // impossible combination, such as day 31 in month 4, makes the DateTime constructor
            // throw, and nothing here catches it. Both bounds are inclusive and compare dates
            // only, so with a dateFin at 18:00, lines dated that day still count. When nothing
            // matches, Sum gives 0.
            double montant = ContexteD_Compta.TableLigneEcriture.Entites
                .Join(ContexteD_Compta.TableEcriture.Entites, l => l.EcrCode, e => e.Id, (l, e) => new { l, e, date = new DateTime(e.Annee, e.Mois, l.Jour) })
                .Where(u => u.date >= dateDebut.Date && u.date <= dateFin.Date && horsSimulation(u.e.Ref))
                .Sum(u => u.l.DebPiv - u.l.CrePiv);

            // AddYears keeps the month and day. A February 29 dateFin becomes February 28 of the
            // year before. If dateDebut falls after finHisto, the archive part adds 0.
            DateTime finHisto = dateFin.Date.AddYears(-1);
            // The same account condition is applied to the archive lines, so both halves cover the
            // same accounts.
            ContexteD_Compta.TableHistoLigneEcriture.SelectEnrsParCondition(comptesTresorerie, "", "");
            ContexteD_Compta.TableHistoEcriture.recupAll();
            // Archive lines join their entries on HeCode. The date rule and the simulation filter
            // match the first half, except that the upper bound is finHisto.
            montant += ContexteD_Compta.TableHistoLigneEcriture.Entites
                .Join(ContexteD_Compta.TableHistoEcriture.Entites, l => l.HeCode, e => e.Id, (l, e) => new { l, e, date = new DateTime(e.Annee, e.Mois, l.Jour) })
                .Where(u => u.date >= dateDebut.Date && u.date <= finHisto && horsSimulation(u.e.Ref))
                .Sum(u => u.l.DebPiv - u.l.CrePiv);

            // The result is the current part plus the archive part, in pivot amounts. A positive
            // value means debits exceed credits.
            return montant;
        }

        /// <summary>
        /// A pure pass-through. Any notion of "negative" is applied inside the component.
        /// </summary>
        public string DetailTresorerieNegative()
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "DetailTresorerieNegative()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.DetailTresorerieNegative());
                }
                sw.Stop();
                var message = $"DetailTresorerieNegative() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"DetailTresorerieNegative : {ex.Message}");
            }
        }

        /// <summary>
        /// cptCode, annee and mois are forwarded with no checks here. An empty or unknown account,
        /// or an out-of-range month, is left to the component.
        /// </summary>
        public string EcritureCompte( string cptCode, int annee, int mois)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "EcritureCompte()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // The three arguments reach the component in the order received.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.EcritureCompte(cptCode, annee, mois));
                }
                sw.Stop();
                var message = $"EcritureCompte() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"EcritureCompte : {ex.Message}");
            }
        }
        /// <summary>
        /// Like EcritureCompte, with lettrage and report also forwarded as they are.
        /// </summary>
        public string EcritureComptePeriode(string cptCode, int annee, int mois, bool lettrage, bool report)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "EcritureComptePeriode()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // All five arguments are captured by the lambda and forwarded in the same
                    // order.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.EcritureComptePeriode(cptCode, annee, mois, lettrage, report));
                }
                sw.Stop();
                var message = $"EcritureComptePeriode() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"EcritureComptePeriode : {ex.Message}");
            }
        }
        /// <summary>
        /// The dates arrive as strings, and so they reach the component as strings.
        /// </summary>
        public string EcritureComptePeriodeDebFin(string cptCode, string dateDebutAsString, string dateFinAsString, bool lettrage, bool report)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "EcritureComptePeriodeDebFin()");
                // Valide les chaînes des dates.
                ParseurDate.ParserEtVerifierPeriode( dateDebutAsString, dateFinAsString);
    
                // ParserEtVerifierPeriode runs before timing starts and before any component is
                // built. A period it rejects ends the call early, and its message is wrapped by
                // the catch below. Its result is discarded, so the original strings are forwarded,
                // not the parsed values.
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // The strings given to the component are exactly the ones that were checked
                    // above.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.EcritureComptePeriodeDebFin(cptCode, dateDebutAsString, dateFinAsString, lettrage, report));
                }
                sw.Stop();
                var message = $"EcritureComptePeriodeDebFin() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"EcritureComptePeriodeDebFin : {ex.Message}");
            }
        }
        /// <summary>
        /// Takes only an account code, with no period, and forwards it.
        /// </summary>
        public string EnCoursCompte(string cptCode)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "EnCoursCompte()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.EnCoursCompte(cptCode));
                }
                sw.Stop();
                var message = $"EnCoursCompte() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"EnCoursCompte : {ex.Message}");
            }
        }
        /// <summary>
        /// Unlike EcritureComptePeriodeDebFin, this method does not check the date strings before
        /// forwarding them, so badly formed dates surface only if the component rejects them.
        /// </summary>
        public string EnCoursComptePeriode(string cptCode, string dateDebutAsString, string dateFinAsString)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "EnCoursComptePeriode()");

                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // Start and end strings are forwarded in the order received.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.EnCoursComptePeriode(cptCode, dateDebutAsString, dateFinAsString));
                }
                sw.Stop();
                var message = $"EnCoursComptePeriode() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"EnCoursComptePeriode : {ex.Message}");
            }
        }


        /// <summary>
        /// Forwards the account code to the component's OperationsCompteN.
        /// </summary>
        public string OperationsCompteN(string cptCode)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "OperationsCompteN()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.OperationsCompteN(cptCode));
                }
                sw.Stop();
                var message = $"OperationsCompteN() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"OperationsCompteN : {ex.Message}");
            }
        }
        /// <summary>
        /// Same shape as OperationsCompteN, calling OperationsCompteNM1 on the component.
        /// </summary>
        public string OperationsCompteNM1(string cptCode)
        {
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "OperationsCompteNM1()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // Only the account code is sent. The component decides which period is
                    // covered.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.OperationsCompteNM1(cptCode));
                }
                sw.Stop();
                var message = $"OperationsCompteNM1() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException($"OperationsCompteNM1 : {ex.Message}");
            }
        }



        /// <summary>
        /// Retourne un fichier JSON pour chaque client, contenant le détail des échéances à venir
        /// depuis la dernière facture jusqu'à 1 an plus tard.
        /// </summary>
        public string EnCoursClientsJournalier()
        {
            // The string from the component is returned as it is, with no parsing or reshaping
            // here.
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "EnCoursClientsJournalier()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // Takes no arguments, so everything returned is chosen by the component from
                    // the current dossier.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.EnCoursClientsJournalier());
                }
                sw.Stop();
                var message = $"EnCoursClientsJournalier() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;

            }
            catch (Exception ex)
            {
                // An error on this longer run loses its original type as well, so a caller sees
                // only the prefixed message.
                throw new BRIDATOException($"EnCoursClientsJournalier : {ex.Message}");
            }
        }

        /// <summary>
        /// Retourne un fichier JSON pour chaque fournisseur, contenant le détail des échéances à venir
        /// depuis la dernière facture jusqu'à 1 an plus tard.
        /// </summary>
        public string EnCoursFournisseursJournalier()
        {
            // Same shape as EnCoursClientsJournalier, calling the supplier version on the
            // component.
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, "EnCoursFournisseursJournalier()");
                var sw = System.Diagnostics.Stopwatch.StartNew();
                string retour;
                using (var md = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
                {
                    // No arguments are passed, so the output depends only on the dossier the
                    // component was opened with.
                    retour = md.ExecuterFonctioniCompteCOM(ic => ic.EnCoursFournisseursJournalier());
                }
                sw.Stop();
                var message = $"EnCoursFournisseursJournalier() terminée en {sw.Elapsed:hh\\:mm\\:ss\\.fff}";
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Methodes, message);
                return retour;

            }
            catch (Exception ex)
            {
                // The prefix names this method, so a log line shows which of the two daily runs
                // failed.
                throw new BRIDATOException($"EnCoursFournisseursJournalier : {ex.Message}");
            }
        }
    }
}

/*
 * Builds a per-employee day-by-day planning of hours and offers the event, absence-reason and
 * effective-hours operations behind it. For each requested activity, the planning methods load
 * events, anomaly events, theoretical hours and effective hours, and attach document names to
 * events linked to a document. They then walk the period one day at a time and compute each day's
 * hours. Effective hours replace theoretical hours, and events whose absence reason has bDecompte
 * set are subtracted from the theoretical hours. The capitalised methods near the end follow the
 * same paths but pass theoretical hours down to the event table. Reads and writes use the
 * inherited cnx, while activities, theoretical hours and documents go through cnxDia.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.iPaie.Gestion;
using BRIDATOEnrActivite = BRIDATO.iPaie.Gestion.BRIDATOEnrActivite;
using BRIDATOTableActivite = BRIDATO.iPaie.Gestion.BRIDATOTableActivite;
using BRIDATO.iPaie.Metier;

namespace BRIDATO.iPaie.Metier
{
    /// <summary>
    /// Planning business layer on top of BRIDATOMetierPaie; every method creates its table or
    /// business objects on demand and keeps no state of its own besides the inherited connections.
    /// </summary>
    public class BRIDATOMetierPlanning : BRIDATOMetierPaie
    {
        /// <summary>
        /// Only forwards the connection to the base class, which is where cnx and cnxDia used below
        /// come from.
        /// </summary>
        public BRIDATOMetierPlanning(BRIDATOBddDiaClientCnx _cnx)
            : base(_cnx)
        {
        }

        /// <summary>
        /// Récuperer le planning des heures
        /// </summary>
        /// <param name="dateDebut"></param>
        /// <param name="tabActId"></param>
        /// <param name="inbjour"></param>
        /// <returns></returns>
        public BRIDATOPlanningPeriode[] recupPlanningHeure(DateTime dateDebut, long[] tabActId, int inbjour = 365)
        {
            // With no activity ids there is nothing to plan, so an empty array is returned without
            // any database access.
            if (tabActId == null || tabActId.Length == 0)
                return new BRIDATOPlanningPeriode[0];
            // The filter restricts events to the given activities and to inbjour days starting at
            // dateDebut.
            BRIDATOFiltreEvenements fil = new BRIDATOFiltreEvenements();
            fil.tabActId = tabActId;
            fil.filtreEvenementsPeriode = new BRIDATOFiltreEvenementsPeriode();
            fil.filtreEvenementsPeriode.dateDeb = dateDebut;
            fil.filtreEvenementsPeriode.inbjour = inbjour;

            // Recuperation des événements sur une période
            BRIDATOEnrEvenements[] eves = new BRIDATOTableEvenements(cnx).recupEvenements(fil);

            // Récupération des informations de l'employé pour connaitre sa date d'entrée et sa date de sortie 
            BRIDATOEnrActivite[] activites = new BRIDATOMetierEmployeActivite(cnxDia).recupActivites(tabActId);

            // Récupération des horaires théoriques pour chaque activité
            BRIDATOEnrHeures_theorique[] htheos = new BRIDATOMetierHeuresTheoriques(cnxDia).recupHorairesTheoriques(activites);

            // Récupération des heures effectives
            BRIDATOEnrHeures_effectives[] heurEffs = new BRIDATOTableHeures_effectives(cnx).recupHeuresEffectives(dateDebut, activites, inbjour);

            // Recuperation des événements en annommalie depuis le début de la période
            BRIDATOEnrEvenements[] eveAnom = new BRIDATOTableEvenements(cnx).recupEvenementsEnAnomalies(BRIDATODate.DateChaineVersDateTime(((BRIDATOBddiPaieCnx)cnx).PeriodeEnCours, BRIDATODate.Format.BRIDATO_ANNEEMOIS), activites);

            // Events with idDaa 0 have no linked document; the others, from both the period and
            // the anomaly lists, are gathered so their documents can be fetched in a single call
            // on distinct ids.
            var tabEves = eves.Concat(eveAnom).Where(T => T.idDaa != 0).ToArray();
            if (tabEves.Length > 0)
            {
                // Criteres is set to true on the document filter before calling
                // RecupererDocuments.
                BRIDATOGedFiltre filDoc = new BRIDATOGedFiltre() { Criteres = true };
                BRIDATOEnrDoc_arbo_adr[] docs = new BRIDATOMetierGed(cnxDia).RecupererDocuments(tabEves.Select(D => D.idDaa).Distinct().ToArray(), filDoc);
                for (int i = 0; i < docs.Length; i++)
                {
                    BRIDATOEnrDoc_arbo_adr doc = docs[i];
                    // Period events are searched first, then anomaly events; only the first event
                    // carrying a given document id receives the name, built as name plus "." plus
                    // type.
                    BRIDATOEnrEvenements eve = eves.Where(E => E.idDaa == doc.idId).FirstOrDefault();
                    if (eve == null)
                        eve = eveAnom.Where(E => E.idDaa == doc.idId).FirstOrDefault();
                    eve.nomDocument = doc.oDocument.sNom + "." + doc.oDocument.sType;
                }
            }

            // One BRIDATOPlanningPeriode is produced per activity returned by recupActivites, in
            // that order, not per requested id.
            List<BRIDATOPlanningPeriode> planning = new List<BRIDATOPlanningPeriode>();
            // récupération des heures effectives par activité
            foreach (BRIDATOEnrActivite activite in activites)
            {
                BRIDATOPlanningPeriode plannPeriode = new BRIDATOPlanningPeriode();
                plannPeriode.activité = activite;
                List<BRIDATOPlanningDetailJour> listJour = new List<BRIDATOPlanningDetailJour>();
                DateTime debutPeriode = dateDebut;
                // A missing entry date defaults to one year before dateDebut, so every day of the
                // period passes the entry check; dates are parsed in DateUS format.
                DateTime dateEntree = (!String.IsNullOrEmpty(activite.dDateEntree)) ? BRIDATODate.DateChaineVersDateTime(activite.dDateEntree, BRIDATODate.Format.DateUS) : debutPeriode.AddYears(-1); ;
                // A missing exit date defaults to one year after dateDebut; with the default 365
                // days the last day is dateDebut plus 364 days, still inside, but a period longer
                // than a year would mark later days as absent.
                DateTime dateSortie = (!String.IsNullOrEmpty(activite.dDateSortie)) ? BRIDATODate.DateChaineVersDateTime(activite.dDateSortie, BRIDATODate.Format.DateUS) : debutPeriode.AddYears(1);
                // Effective hours and events are narrowed to this activity once here so the daily
                // loop only scans this activity's records.
                BRIDATOEnrHeures_effectives[] heurEffsActivite = heurEffs.Where(T => T.oActivite.idId == activite.idId).ToArray();
                // The Select mutates the shared event objects, replacing oActivite with the full
                // activity record; ToArray forces this to happen now.
                BRIDATOEnrEvenements[] evesActivite = eves.Where(T => T.oActivite.idId == activite.idId).Select(delegate (BRIDATOEnrEvenements T)
                {
                    T.oActivite = activite;
                    return T;
                }).ToArray();
                BRIDATOEnrEvenements[] evesEnAnoActivite = eveAnom.Where(T => T.oActivite.idId == activite.idId).Select(delegate (BRIDATOEnrEvenements T)
                {
                    T.oActivite = activite;
                    return T;
                }).ToArray();

                // Anomaly events are grouped by parsed start date, and each group becomes its own
                // day entry flagged bEvenementEnAnomalie; these entries are added before the
                // regular days, so jours starts with them and a date may appear twice.
                foreach (var groupDate in evesEnAnoActivite.GroupBy(T => BRIDATODate.DateChaineVersDateTime(T.dDateDeb, BRIDATODate.Format.DateUS)).ToArray())
                {
                    BRIDATOPlanningDetailJour detJour = new BRIDATOPlanningDetailJour()
                    {
                        dateJour = groupDate.Key,
                        evenementsEnAnomalies = groupDate.Select(T => { T.bEvenementEnAnomalie = true; return T; })
                        .ToArray()
                    };
                    listJour.Add(detJour);
                }

                // Construction du planning environ 1 mois
                for (int j = 0; j < inbjour; j++)
                {
                    // Each loop turn produces exactly one entry, so jours ends with inbjour
                    // regular days after any anomaly entries.
                    BRIDATOPlanningDetailJour jour = new BRIDATOPlanningDetailJour();
                    jour.dateJour = debutPeriode;
                    // Presence is inclusive at both ends; a day outside the employment range keeps
                    // bpresent false, null events and 0 computed hours.
                    if (dateEntree <= debutPeriode && debutPeriode <= dateSortie)
                    {
                        jour.bpresent = true;
                        // ToArray evaluates the filter immediately, which matters because the
                        // lambda captures debutPeriode, and that variable moves forward at the end
                        // of each turn.
                        jour.evenements = evesActivite.Where(T => isDateInclus(T, debutPeriode)).ToArray();
                        // The day number obtained from the date is what trouveHeureTheorique uses,
                        // together with the activity, to pick the theoretical hours from htheos.
                        int numJour = BRIDATODate.DateversJour(debutPeriode);

                        // heures théoriques
                        jour.heurestheoriques = ACDiPaieFonctions.trouveHeureTheorique(htheos, numJour, activite);

                        // heures effectives prend le pas sur les heures théoriques
                        // -> echec en cas de jour posé avec heures effectives
                        if (heurEffsActivite.Length > 0)
                        {
                            // Effective hours are matched by comparing the stored dDate string
                            // with the current day formatted in DateUS; if several match, First
                            // keeps the first one.
                            BRIDATOEnrHeures_effectives[] heurEff = heurEffsActivite.Where(T => T.dDate == BRIDATODate.DateTimeVersDateChaine(debutPeriode, BRIDATODate.Format.DateUS)).ToArray();
                            if (heurEff.Length > 0)
                            {
                                jour.heureseffectives = heurEff.First();
                                // A state of 1 on the effective hours tags the day's events with
                                // bHeuresEffectives, a flag separate from bEvenementEnAnomalie;
                                // the ToArray is only there to run the mutating Select.
                                if (jour.heureseffectives.iEtat == 1)
                                {
                                    // mettre un tag sur les événements en évidences plus la saisie d'heures effectives, attention tag différent des événements en anomalies
                                    jour.evenements.Select(delegate (BRIDATOEnrEvenements T) { T.bHeuresEffectives = true; return T; }).ToArray();
                                }
                            }
                        }

                        // suppression des heures dues à des évènements ne décomptant pas les heures
                        double heuresEvenement = 0;
                        // Only events whose absence reason has bDecompte set contribute; the end
                        // time minus the start time is converted to decimal hours and summed, so
                        // an event from 09:00 to 11:00 adds 2.
                        if (jour.evenements != null && jour.evenements.Length > 0)
                        {
                            foreach (BRIDATOEnrEvenements eve in jour.evenements)
                            {
                                if (eve.oMotif_abs != null && eve.oMotif_abs.bDecompte)
                                {
                                    TimeSpan time = BRIDATOHeure.HeureToTimeSpan(eve.hHeureFin, BRIDATOHeure.Format.Heure).Subtract(BRIDATOHeure.HeureToTimeSpan(eve.hHeureDeb, BRIDATOHeure.Format.Heure));
                                    heuresEvenement += BRIDATOHeure.TimeSpanToReel(time, BRIDATOHeure.FormatDuree.Heure);
                                }
                            }
                        }

                        // calcul final des heures effectives
                        if (jour.heureseffectives != null)
                        {
                            // When effective hours exist they are used as is, and event hours are
                            // not subtracted from them.
                            jour.heurescalculee = jour.heureseffectives.rHeures;
                        }
                        else if (jour.heurestheoriques != null)
                        {
                            // Math.Abs is applied to the total, not to each event: theoretical 7.5
                            // with events summing 2 (or -2) gives 5.5.
                            double heureEvenement = Math.Abs(heuresEvenement);
                            jour.heurescalculee = jour.heurestheoriques.rHeures - heureEvenement;
                        }
                    }
                    // Negative results are clamped: theoretical 3 with events summing 4 gives -1,
                    // stored as 0; absent days already hold 0.
                    if (jour.heurescalculee < 0)
                        jour.heurescalculee = 0;
                    listJour.Add(jour);
                    // The date advances only here, after the day has been added, so the first
                    // entry is dateDebut itself.
                    debutPeriode = debutPeriode.AddDays(1);
                }
                plannPeriode.jours = listJour.ToArray();
                planning.Add(plannPeriode);
            }
            return planning.ToArray();
        }

        /// <summary>
        /// Inclusive on both ends: an event from day 3 to day 5 covers days 3, 4 and 5; both dates
        /// are parsed in DateUS format.
        /// </summary>
        private bool isDateInclus(BRIDATOEnrEvenements eve, DateTime date)
        {
            DateTime deb = BRIDATODate.DateChaineVersDateTime(eve.dDateDeb, BRIDATODate.Format.DateUS);
            DateTime fin = BRIDATODate.DateChaineVersDateTime(eve.dDateFin, BRIDATODate.Format.DateUS);
            return (deb <= date && date <= fin);
        }

        /// <summary>
        /// One day of a planning: either a regular day with presence, events and hours, or an entry
        /// holding only anomaly events for its date.
        /// </summary>
        public class BRIDATOPlanningDetailJour
        {
            public DateTime dateJour;
            public bool bpresent;
            public BRIDATOEnrHeures_effectives heureseffectives;
            public BRIDATOEnrHeures_theorique heurestheoriques;
            /// <summary>
            /// Effective hours if present, else theoretical hours minus counted event hours, never
            /// below 0.
            /// </summary>
            public double heurescalculee;
            public BRIDATOEnrEvenements[] evenements;
            /// <summary>
            /// Filled only on the entries built from grouped anomaly events; regular days leave it
            /// null.
            /// </summary>
            public BRIDATOEnrEvenements[] evenementsEnAnomalies = null;
        }

        /// <summary>
        /// The planning of one activity: the activity record and its day entries in the order built
        /// by the planning methods.
        /// </summary>
        public class BRIDATOPlanningPeriode
        {
            public BRIDATOEnrActivite activité;
            public BRIDATOPlanningDetailJour[] jours;
        }

        /// <summary>
        /// Delegates to the absence-reason table; hidden reasons are left out unless the flag is
        /// true.
        /// </summary>
        public BRIDATOEnrMotif_abs[] recupMotifAbs(bool inclureMotifsInvisibles = false)
        {
            return new BRIDATOTableMotif_abs(cnx).recupMotifAbs(inclureMotifsInvisibles);
        }

        /// <summary>
        /// Looks up a single absence reason by its code through the table layer.
        /// </summary>
        public BRIDATOEnrMotif_abs recupMotifAbs(string sCodeMotifAbs)
        {
            return new BRIDATOTableMotif_abs(cnx).recupMotifAbs(sCodeMotifAbs);
        }

        /// <summary>
        /// Returns the absence reasons for the given sCaisse value, as resolved by the table layer.
        /// </summary>
        public BRIDATOEnrMotif_abs[] recupMotifAbsCaisse(string sCaisse)
        {
            return new BRIDATOTableMotif_abs(cnx).recupMotifAbsCaisse(sCaisse);
        }

        // récuperer les événements entre 2 date
        public BRIDATOEnrEvenements[] recupEvenements(BRIDATOFiltreEvenements filtreEvenements)
        {
            // Loads events matching the filter and then fills nomDocument on those linked to a
            // document.
            BRIDATOTableEvenements tEveActivite = new BRIDATOTableEvenements(cnx);
            BRIDATOEnrEvenements[] eve = tEveActivite.recupEvenements(filtreEvenements);

            // récupération des documents associés aux événements récupérés
            var tabRech = eve.Where(delegate(BRIDATOEnrEvenements T) { return T.idDaa != 0; }).ToArray();
            if (tabRech.Length > 0) 
            {
                BRIDATOGedFiltre filDoc = new BRIDATOGedFiltre() { Criteres = true };
                // Document ids are made distinct so that each document is fetched once even when
                // several events share it.
                BRIDATOEnrDoc_arbo_adr[] docs = new BRIDATOMetierGed(cnxDia).RecupererDocuments(tabRech.Select(delegate(BRIDATOEnrEvenements D) { return D.idDaa; }).Distinct().ToArray(), filDoc);
                for (int i = 0; i < docs.Length; i++)
                {
                    BRIDATOEnrDoc_arbo_adr doc = docs[i];
                    // Only the first event with a matching id receives the name.
                    eve.Where(delegate(BRIDATOEnrEvenements E) { return E.idDaa == doc.idId; }).FirstOrDefault().nomDocument = doc.oDocument.sNom + "." + doc.oDocument.sType;
                }
            }
            return eve;
        }

        // récuperer un événement par son id
        public BRIDATOEnrEvenements RecupererEvenementParId(long evenementId)
        {
            // Reuses recupEvenements with only eveId set, so the returned event also carries its
            // document name.
            BRIDATOFiltreEvenements filEve = new BRIDATOFiltreEvenements() { eveId = evenementId };
            
            // recuperer l'evenement
            BRIDATOEnrEvenements eve = recupEvenements(filEve)?.FirstOrDefault();
            
            // si evenement non trouvé
            if (eve == null)
                throw new BRIDATOException("L'événement recherché n'existe pas");

            // récupérer les heures effectives associées à cet événement si elles existent
            BRIDATOEnrHeures_effectives[] heurEffs = new BRIDATOTableHeures_effectives(cnx).recupHeuresEffectives(eve.oActivite.idId, eve.dDateDeb,eve.dDateFin);

            // si pas d'heure éffective on retourne directement
            if (heurEffs == null || heurEffs.Length == 0)
                return eve;

            // l'evenement passé en évidence lors du retour sur l'interface
            if (heurEffs.Any(T => T.iEtat == 1))
                eve.bHeuresEffectives = true;

            return eve;
        }

        /// <summary>
        /// Counts the events matching the filter, without loading them or their documents.
        /// </summary>
        public long recupiNbEvenements(BRIDATOFiltreEvenements filtreEvenements)
        {
            BRIDATOTableEvenements tEveActivite = new BRIDATOTableEvenements(cnx);
            return tEveActivite.recupiNbEvenements(filtreEvenements);
        }

        // sauvegarder un evenement : modification, nouveau enregistrement
        public BRIDATOEnrEvenements sauvegardeEvenement(BRIDATOEnrEvenements evenement)
        {
            // A new record (idId 0) saved by a connection flagged estUnEmploye gets iEtat set to 4
            // before saving; updates keep their state.
            if (evenement.idId == 0 && cnxDia.estUnEmploye)
                evenement.iEtat = 4;
            return new BRIDATOTableEvenements(cnx).SauvegardeEnregistrement(evenement);
        }
        
        // sauvegarder un ensemble d'evenement : modification, nouveau enregistrement
        public BRIDATOEnrEvenements[] sauvegardeEvenements(BRIDATOEnrEvenements[] evenements)
        {
            // Saves all events through the table in one call, without the iEtat rule applied in
            // sauvegardeEvenement.
            return new BRIDATOTableEvenements(cnx).SauvegardeEnregistrements(evenements);
        }

        public void supprimeEvenement(long iEveId)
        {
            // The event is reloaded by id so that its idDaa is known before it is deleted.
            BRIDATOTableEvenements tab = new BRIDATOTableEvenements(cnx);
            BRIDATOEnrEvenements eve = tab.recupEvenement(iEveId);
            // The linked document is removed only after the event deletion succeeds; if the
            // document deletion then fails, the event is already gone and an exception is thrown.
            if (!tab.DeleteEnregistrement(eve))
                throw new Exception("Erreur lors de la suppression de l'événement " + eve.idId);
            else if (eve.idDaa > 0)
            {
                BRIDATOMetierGed metGed = new BRIDATOMetierGed(cnxDia);
                if (!metGed.supprimeDocument(eve.idDaa))
                    throw new Exception("Erreur lors de la suppression du document lié à l'événement " + eve.idId);
            }
        }

        public void suprimeHeuresEffectives(long actId, string dateDebut, string dateFin)
        {
            BRIDATOTableHeures_effectives tabHeurEff = new BRIDATOTableHeures_effectives(cnx);
            // Finds every effective-hours record of the activity between the two date strings and
            // deletes them together.
            BRIDATOEnrHeures_effectives[] heurEffs = tabHeurEff.recupHeuresEffectives(actId, dateDebut, dateFin);
            // With nothing found no delete call is made, and the method returns quietly.
            if (heurEffs.Length != 0)
            {
                if (!tabHeurEff.DeleteEnregistrements(heurEffs))
                    throw new Exception("Erreur lors de la suppression des heures effectives.");
            }
        }
        
        public BRIDATOEnrHeures_effectives[] recupHeuresEffectives(long actId, string dateDebut, string dateFin)
        {
            BRIDATOTableHeures_effectives tabHeurEff = new BRIDATOTableHeures_effectives(cnx);
            // Plain read of the activity's effective hours between the two date strings.
            return tabHeurEff.recupHeuresEffectives(actId, dateDebut, dateFin);
        }

        public BRIDATOEnrHeures_effectives sauvegardeHeureEffective(long actid, string date, double rDuree)
        {
            BRIDATOTableHeures_effectives tabHeurEff = new BRIDATOTableHeures_effectives(cnx);
            // Saves a duration for one activity and date through the table layer, which returns
            // the resulting record.
            return tabHeurEff.sauvegardeHeureEffective(actid, date, rDuree);
        }

        #region Gestionnaire de planning
        /// <summary>
        /// Validation du planning pour le gestionnaire pour chaque employé sélectionné
        /// </summary>
        /// <param name="tabActId">Tableau de l'ensemble des id des employés</param>
        /// <param name="valide">true l'employé confime le planning, false il ne confirme pas</param>
        public void validationPlanning(long[] tabActId, bool valide)
        {
            // Loads the activities, sets bPlanningValide on each one and saves them all in one
            // call; ToArray applies the flag before the save.
            BRIDATOMetierEmployeActivite metEmployeAct = new BRIDATOMetierEmployeActivite(cnxDia);
            BRIDATOEnrActivite[] tabActivite = metEmployeAct.recupActivites(tabActId).Select(delegate(BRIDATOEnrActivite T)
            {
                T.bPlanningValide = valide;
                return T;
            }).ToArray();
            new BRIDATOTableActivite(cnx).SauvegardeEnregistrements(tabActivite);
        }

        /// <summary>
        /// Validation des heures de l'employé choisi
        /// </summary>
        /// <param name="tabActId">identifiant de l'employé sélectionné</param>
        /// <param name="valide">true l'employé confime les heures saisies, false il revient sur sa décision</param>
        public void validationPlanningHeures(long[] tabActId, bool valide)
        {
            // Same pattern as validationPlanning, but on the bHeureEffValide flag.
            BRIDATOMetierEmployeActivite metEmployeAct = new BRIDATOMetierEmployeActivite(cnxDia);
            BRIDATOEnrActivite[] tabActivite = metEmployeAct.recupActivites(tabActId).Select(delegate(BRIDATOEnrActivite T)
            {
                T.bHeureEffValide = valide;
                return T;
            }).ToArray();
            new BRIDATOTableActivite(cnx).SauvegardeEnregistrements(tabActivite);
        }
        #endregion




        // méthodes avec français correct

        /// <summary>
        /// Récuperer le planning des heures
        /// </summary>
        /// <param name="dateDebut"></param>
        /// <param name="idsActivites"></param>
        /// <param name="inJour"></param>
        /// <returns></returns>
        public BRIDATOPlanningPeriode[] RecupererPlanningHeure(DateTime dateDebut, long[] idsActivites, int inJour = 365)
        {
            // Same algorithm as recupPlanningHeure, except that theoretical hours are loaded
            // before events and passed to the event queries for both period and anomaly events.
            if (idsActivites == null || idsActivites.Length == 0)
                return new BRIDATOPlanningPeriode[0];

            BRIDATOFiltreEvenements filEvenements = new BRIDATOFiltreEvenements
            {
                tabActId = idsActivites,
                
                filtreEvenementsPeriode = new BRIDATOFiltreEvenementsPeriode
                {
                    dateDeb = dateDebut,
                    inbjour = inJour
                }
            };

            // Récupération des informations de l'employé pour connaitre sa date d'entrée et sa date de sortie 
            BRIDATOEnrActivite[] activites = new BRIDATOMetierEmployeActivite(cnxDia).recupActivites(idsActivites);

            // Récupération des horaires théoriques pour chaque activité
            BRIDATOEnrHeures_theorique[] heuresTheoriques = new BRIDATOMetierHeuresTheoriques(cnxDia).recupHorairesTheoriques(activites);

            // Recuperation des événements sur une période
            BRIDATOEnrEvenements[] evenements = new BRIDATOTableEvenements(cnx).RecupererEvenements(filEvenements, heuresTheoriques);

            // Récupération des heures effectives
            BRIDATOEnrHeures_effectives[] heureEffectives = new BRIDATOTableHeures_effectives(cnx).recupHeuresEffectives(dateDebut, activites, inJour);


            // Recuperation des événements en annommalie depuis le début de la période
            BRIDATOEnrEvenements[] evenementsEnAnomalies = new BRIDATOTableEvenements(cnx).RecupererEvenementsEnAnomalies(BRIDATODate.DateChaineVersDateTime(((BRIDATOBddiPaieCnx)cnx).PeriodeEnCours, BRIDATODate.Format.BRIDATO_ANNEEMOIS), activites, heuresTheoriques);


            // Document names are attached as in recupPlanningHeure: distinct ids are fetched once,
            // period events are checked before anomaly events, and only the first match is named.
            var tableauEvenements = evenements.Concat(evenementsEnAnomalies).Where(T => T.idDaa != 0).ToArray();
            if (tableauEvenements.Length > 0)
            {
                BRIDATOGedFiltre filDoc = new BRIDATOGedFiltre() { Criteres = true };
                BRIDATOEnrDoc_arbo_adr[] docs = new BRIDATOMetierGed(cnxDia).RecupererDocuments(tableauEvenements.Select(evenement => evenement.idDaa).Distinct().ToArray(), filDoc);
                for (int i = 0; i < docs.Length; i++)
                {
                    BRIDATOEnrDoc_arbo_adr document = docs[i];
                    BRIDATOEnrEvenements evenement = evenements.Where(E => E.idDaa == document.idId).FirstOrDefault();
                    if (evenement == null)
                        evenement = evenementsEnAnomalies.Where(E => E.idDaa == document.idId).FirstOrDefault();
                    evenement.nomDocument = document.oDocument.sNom + "." + document.oDocument.sType;
                }
            }

            List<BRIDATOPlanningPeriode> planning = new List<BRIDATOPlanningPeriode>();
            // récupération des heures effectives par activité
            foreach (BRIDATOEnrActivite activite in activites)
            {
                BRIDATOPlanningPeriode plannPeriode = new BRIDATOPlanningPeriode()
                {
                    activité = activite
                };
                List<BRIDATOPlanningDetailJour> listJour = new List<BRIDATOPlanningDetailJour>();
                DateTime date = dateDebut;
                DateTime dateEntree = (!String.IsNullOrEmpty(activite.dDateEntree)) ? BRIDATODate.DateChaineVersDateTime(activite.dDateEntree, BRIDATODate.Format.DateUS) : date.AddYears(-1); ;
                DateTime dateSortie = (!String.IsNullOrEmpty(activite.dDateSortie)) ? BRIDATODate.DateChaineVersDateTime(activite.dDateSortie, BRIDATODate.Format.DateUS) : date.AddYears(1);
                // The per-activity arrays are built once, with oActivite replaced by the full
                // activity record on the shared event objects.
                BRIDATOEnrHeures_effectives[] heurEffsActivite = heureEffectives.Where(T => T.oActivite.idId == activite.idId).ToArray();
                BRIDATOEnrEvenements[] evesActivite = evenements.Where(T => T.oActivite.idId == activite.idId).Select(delegate (BRIDATOEnrEvenements T)
                {
                    T.oActivite = activite;
                    return T;
                }).ToArray();
                BRIDATOEnrEvenements[] evesEnAnoActivite = evenementsEnAnomalies.Where(T => T.oActivite.idId == activite.idId).Select(delegate (BRIDATOEnrEvenements T)
                {
                    T.oActivite = activite;
                    return T;
                }).ToArray();

                // Anomaly groups become leading day entries, one per parsed start date, each event
                // marked bEvenementEnAnomalie.
                foreach (var groupDate in evesEnAnoActivite.GroupBy(T => BRIDATODate.DateChaineVersDateTime(T.dDateDeb, BRIDATODate.Format.DateUS)).ToArray())
                {
                    BRIDATOPlanningDetailJour detJour = new BRIDATOPlanningDetailJour()
                    {
                        dateJour = groupDate.Key,
                        evenementsEnAnomalies = groupDate.Select(delegate (BRIDATOEnrEvenements T)
                        {
                            T.bEvenementEnAnomalie = true;
                            return T;
                        }).ToArray()
                    };
                    listJour.Add(detJour);
                }

                // Construction du planning environ 1 mois
                for (int j = 0; j < inJour; j++)
                {
                    BRIDATOPlanningDetailJour jour = new BRIDATOPlanningDetailJour
                    {
                        dateJour = date
                    };
                    // Days outside the inclusive entry-to-exit range stay absent, with 0 hours.
                    if (dateEntree <= date && date <= dateSortie)
                    {
                        jour.bpresent = true;
                        // ToArray is needed because the predicate captures date, which changes at
                        // the end of each turn.
                        jour.evenements = evesActivite.Where(T => isDateInclus(T, date)).ToArray();
                        int numJour = BRIDATODate.DateversJour(date);

                        // heures théoriques
                        jour.heurestheoriques = ACDiPaieFonctions.trouveHeureTheorique(heuresTheoriques, numJour, activite);

                        // heures effectives prend le pas sur les heures théoriques
                        // -> echec en cas de jour posé avec heures effectives
                        if (heurEffsActivite.Length > 0)
                        {
                            // Effective hours take precedence when a record's dDate string equals
                            // the current day in DateUS format; a state of 1 tags that day's
                            // events.
                            BRIDATOEnrHeures_effectives[] heurEff = heurEffsActivite.Where(T => T.dDate == BRIDATODate.DateTimeVersDateChaine(date, BRIDATODate.Format.DateUS)).ToArray();
                            if (heurEff.Length > 0)
                            {
                                jour.heureseffectives = heurEff.First();
                                if (jour.heureseffectives.iEtat == 1)
                                {
                                    // mettre un tag sur les événements en évidences plus la saisie d'heures effectives, attention tag différent des événements en anomalies
                                    jour.evenements.Select(delegate (BRIDATOEnrEvenements T) { T.bHeuresEffectives = true; return T; }).ToArray();
                                }
                            }
                        }

                        // suppression des heures dues à des évènements ne décomptant pas les heures
                        double heuresEvenement = 0;
                        // Only events whose absence reason has bDecompte set are summed, as end
                        // minus start in decimal hours.
                        if (jour.evenements != null && jour.evenements.Length > 0)
                        {
                            foreach (BRIDATOEnrEvenements eve in jour.evenements)
                            {
                                if (eve.oMotif_abs != null && eve.oMotif_abs.bDecompte)
                                {
                                    TimeSpan time = BRIDATOHeure.HeureToTimeSpan(eve.hHeureFin, BRIDATOHeure.Format.Heure).Subtract(BRIDATOHeure.HeureToTimeSpan(eve.hHeureDeb, BRIDATOHeure.Format.Heure));
                                    heuresEvenement += BRIDATOHeure.TimeSpanToReel(time, BRIDATOHeure.FormatDuree.Heure);
                                }
                            }
                        }

                        // calcul final des heures effectives
                        if (jour.heureseffectives != null)
                        {
                            jour.heurescalculee = jour.heureseffectives.rHeures;
                        }
                        else if (jour.heurestheoriques != null)
                        {
                            // For example, theoretical 8 minus counted events of 1.5 gives 6.5; a
                            // negative result is clamped to 0 below.
                            double heureEvenement = Math.Abs(heuresEvenement);
                            jour.heurescalculee = jour.heurestheoriques.rHeures - heureEvenement;
                        }
                    }
                    if (jour.heurescalculee < 0)
                        jour.heurescalculee = 0;
                    listJour.Add(jour);
                    date = date.AddDays(1);
                }
                plannPeriode.jours = listJour.ToArray();
                planning.Add(plannPeriode);
            }
            return planning.ToArray();
        }

        // sauvegarder un evenement : modification, nouveau enregistrement
        public BRIDATOEnrEvenements SauvegarderEvenement(BRIDATOEnrEvenements evenement, BRIDATOEnrHeures_theorique[] heuresTheoriques)
        {
            // Same iEtat rule as sauvegardeEvenement, but the theoretical hours are passed through
            // to the table's save.
            if (evenement.idId == 0 && cnxDia.estUnEmploye)
                evenement.iEtat = 4;
            return new BRIDATOTableEvenements(cnx).SauvegarderEnregistrement(evenement, heuresTheoriques);
        }

        /// <summary>
        /// Récupérer les évènements associés à un filtre
        /// </summary>
        /// <param name="filtreEvenements">Objet de filtre</param>
        /// <param name="heuresTheoriques">Liste des heures théoriques</param>
        /// <returns>
        /// Retourne un tableau d'évènement en fonction du filtre
        /// </returns>
        public BRIDATOEnrEvenements[] RecupererEvenements(BRIDATOFiltreEvenements filtreEvenements, BRIDATOEnrHeures_theorique[] heuresTheoriques)
        {
            BRIDATOTableEvenements tEveActivite = new BRIDATOTableEvenements(cnx);
            // Theoretical hours go to the table query together with the filter; document names are
            // then attached to the first event matching each distinct document id.
            BRIDATOEnrEvenements[] evenements = tEveActivite.RecupererEvenements(filtreEvenements, heuresTheoriques);

            // récupération des documents associés aux événements récupérés
            var evenementsAssocieDocument = evenements.Where(T => T.idDaa != 0).ToArray();
            if (evenementsAssocieDocument.Length > 0) 
            {
                BRIDATOGedFiltre filDoc = new BRIDATOGedFiltre() { Criteres = true };
                BRIDATOEnrDoc_arbo_adr[] documents = new BRIDATOMetierGed(cnxDia).RecupererDocuments(evenementsAssocieDocument.Select(D => D.idDaa).Distinct().ToArray(), filDoc);
                for (int i = 0; i < documents.Length; i++)
                {
                    BRIDATOEnrDoc_arbo_adr document = documents[i];
                    evenements.Where(E => E.idDaa == document.idId).FirstOrDefault().nomDocument = document.oDocument.sNom + "." + document.oDocument.sType;
                }
            }
            return evenements;
        }
    }
}

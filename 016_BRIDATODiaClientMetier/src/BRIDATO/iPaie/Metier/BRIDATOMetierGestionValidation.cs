/*
 * Validates and unvalidates a month of payroll activities, with the month passed as a "yyyyMM"
 * string. validePeriode loads the activities flagged for validation and hands them to
 * valideActivites. That method first builds the effective hours from the planning, then marks
 * pending events as valid, updates each activity's entry and exit flags, and saves the activities.
 * devalidePeriode loads the activities flagged for unvalidation, and devalideActivites puts their
 * effective hours and events back into the created state before saving them. All writes go through
 * table objects built on the inherited cnx, while the planning is read through cnxDia.
 */
using BRIDATO.DiaClient.Metier;
using BRIDATO.iPaie.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.iPaie.Metier
{
    /// <summary>
    /// Gets cnx and cnxDia from BRIDATOMetierPaie, and every public method here depends on both
    /// being usable.
    /// </summary>
    public class BRIDATOMetierGestionValidation : BRIDATOMetierPaie
    {
        public BRIDATOMetierGestionValidation(BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {

        }

        /// <summary>
        /// The filter only sets bActivitesAValider, so the period does not decide which activities
        /// are picked; it is only passed on to valideActivites.
        /// </summary>
        public void validePeriode(String periode)
        {
            // Recupération des personnes en activité sur la période
            BRIDATOFiltreActivite filtreActivite = new BRIDATOFiltreActivite();
            filtreActivite.bActivitesAValider = true;
            BRIDATOEnrActivite[] listActivite = new BRIDATOTableActivite(cnx).recupActivites(filtreActivite);

            // Validation des activités
            if (listActivite.Length > 0)
            {
                // When no activity is found nothing is written, not even events.
                this.valideActivites(periode, listActivite);
            }
        }

        /// <summary>
        /// Unlike validePeriode, devalideActivites is called even when the list is empty, and it
        /// then saves an empty array.
        /// </summary>
        public void devalidePeriode(String periode)
        {
            // Recupération des personnes en activité sur la périodes
            BRIDATOFiltreActivite filtreActivite = new BRIDATOFiltreActivite();
            filtreActivite.bActivitesADevalider = true;
            BRIDATOEnrActivite[] listActivite = new BRIDATOTableActivite(cnx).recupActivites(filtreActivite);

            this.devalideActivites(periode, listActivite);
        }

        /// <summary>
        /// Permet de générer les heures effectives 
        /// </summary>
        /// <param name="periode">période de la validation auquelle les hattesso sont rattché</param>
        /// <param name="activites">Les activitées concernés par la validatio</param>
        public void GenereHeuresEffectives(String periode, BRIDATOEnrActivite[] activites)
        {
            // The month bounds come from the period, for example "202403" gives 1 March 2024 and,
            // one month on minus a day, 31 March 2024.
            DateTime jParut = BRIDATODate.DateChaineVersDateTime(periode, BRIDATODate.Format.BRIDATO_ANNEEMOIS);
            DateTime jDebutParut = jParut;
            DateTime jFinParut = jParut.AddMonths(1).AddDays(-1);

            // The planning window starts ten days before the month and ends ten days after it; for
            // "202403" that runs from 20 February to 10 April 2024, so iNbrJourAper is 10 + 40 =
            // 50 days.
            DateTime jDebutHT = jParut.AddDays(-10);
            int iNbrJourAper = (int)(jFinParut.AddDays(10) - jDebutHT).TotalDays;

            // On récupère le planning de toutes les activités
            BRIDATOMetierPlanning uMetierPlanning = new BRIDATOMetierPlanning(cnxDia);
            // The planning for all activities is fetched in one call keyed by idId, so a large
            // batch costs a single planning read.
            BRIDATOMetierPlanning.BRIDATOPlanningPeriode[] ptabPlanningPeriode = uMetierPlanning.recupPlanningHeure(jDebutHT, activites.Select(T => T.idId).ToArray(), iNbrJourAper);

            // création des heures effectifs selon le planning
            List<BRIDATOEnrHeures_effectives> lstHeures = new List<BRIDATOEnrHeures_effectives>();
            foreach (BRIDATOEnrActivite activite in activites)
            {
                // Définition du debut de la période
                DateTime jDebut = jDebutParut;
                // Each activity's own start and end dates replace the month bounds when they are
                // valid and fall inside the month, so they can only narrow the month.
                if (BRIDATODate.DateValide(activite.dDateDebTepa, BRIDATODate.Format.BRIDATO_DATEHEURESECMIN))
                {
                    DateTime jDebutActivite = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(activite.dDateDebTepa, BRIDATODate.Format.BRIDATO_DATEHEURESECMIN);
                    if (jDebutActivite > jDebut)
                    {
                        jDebut = jDebutActivite;
                    }
                }

                // Définition de la fin de la période
                DateTime jFin = jFinParut;
                if (BRIDATODate.DateValide(activite.dDateFinTepa, BRIDATODate.Format.BRIDATO_DATEHEURESECMIN))
                {
                    DateTime jFinActivite = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(activite.dDateFinTepa, BRIDATODate.Format.BRIDATO_DATEHEURESECMIN);
                    if (jFinActivite < jFin)
                    {
                        jFin = jFinActivite;
                    }
                }
                // An exit date only shortens the end when it lies strictly between the current
                // start and end; an exit outside that range leaves jFin as it was.
                if (BRIDATODate.DateValide(activite.dDateSortie, BRIDATODate.Format.BRIDATO_DATEHEURESECMIN))
                {
                    DateTime jDateSortie = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(activite.dDateSortie, BRIDATODate.Format.BRIDATO_DATEHEURESECMIN);
                    if (jDateSortie < jFin && jDateSortie > jDebut)
                    {
                        jFin = jDateSortie;
                    }
                }

                // pour chaque jour on regarde si on sauvegarde les heures effectives
                BRIDATOMetierPlanning.BRIDATOPlanningPeriode ptabPlanningActive = ptabPlanningPeriode.Where(T => T.activité.idId == activite.idId).FirstOrDefault();
                // Only the first planning with a matching activity id is used, and an activity
                // with no planning produces no hours at all.
                if (ptabPlanningActive != null)
                {
                    // The days in the ten-day margins are dropped here, because only present days
                    // between jDebut and jFin, both inclusive, are kept.
                    foreach (BRIDATOMetierPlanning.BRIDATOPlanningDetailJour pPlaDetailjour in ptabPlanningActive.jours.Where(T => (T.dateJour >= jDebut && T.dateJour <= jFin && T.bpresent == true)))
                    {
                        // Sauvegarde des informations
                        BRIDATOEnrHeures_effectives pHeureEffectives = null;
                        // A day that already has an effective-hours record keeps its stored hours,
                        // and only its state changes below.
                        if (pPlaDetailjour.heureseffectives != null)
                        {
                            // si il y a tjr des heures effectives, pas recalculer le calcul
                            pHeureEffectives = pPlaDetailjour.heureseffectives;
                        }
                        else
                        {
                            // A new record takes the computed hours of the day and the day's date
                            // as a string.
                            pHeureEffectives = new BRIDATOEnrHeures_effectives();
                            pHeureEffectives.oActivite = activite;
                            pHeureEffectives.rHeures = pPlaDetailjour.heurescalculee;
                            pHeureEffectives.dDate = BRIDATO.Util.BRIDATODate.DateTimeVersDateChaine(pPlaDetailjour.dateJour, BRIDATODate.Format.BRIDATO_DATEHEURESECMIN);
                        }
                        // Both reused and new records end up in the _VALIDE state.
                        pHeureEffectives.iEtat = (int)BRIDATOEnumEvenementsEtat._VALIDE;
                        lstHeures.Add(pHeureEffectives);
                    }
                }
            }

            // All records are saved in a single call, and nothing is written when no day
            // qualified.
            if (lstHeures.Count > 0)
            {
                new BRIDATOTableHeures_effectives(cnx).SauvegardeEnregistrements(lstHeures.ToArray());
            }
        }

        /// <summary>
        /// Order matters: hours are generated first, then events are validated, then activity flags
        /// are set and the activities are saved. The method returns whatever the activity table's
        /// save returns.
        /// </summary>
        public BRIDATOEnrActivite[] valideActivites(String periode, BRIDATOEnrActivite[] activites)
        {
            try
            {
                GenereHeuresEffectives(periode, activites);

                // Record des evenements de validation 
                BRIDATOTableEvenements tableEvent = new BRIDATOTableEvenements(cnx);
                BRIDATOFiltreEvenements filtreEvent = new BRIDATOFiltreEvenements();
                filtreEvent.tabActId = activites.Select(T => T.idId).ToArray();
                filtreEvent.bEvenementsAValider = true;
                BRIDATOEnrEvenements[] listEvenements = tableEvent.recupEvenements(filtreEvent);
                // Every event the filter returns for these activity ids is set to _VALIDE before
                // the batch save.
                listEvenements = listEvenements.Select(T => { T.iEtat = (int)BRIDATOEnumEvenementsEtat._VALIDE; return T; }).ToArray();
                tableEvent.SauvegardeEnregistrements(listEvenements);

                // parcours des activités pour les mettre à jour la saisie effective
                foreach (BRIDATOEnrActivite activite in activites)
                {
                    // bSortieValide
                    if (!String.IsNullOrEmpty(activite.dDateSortie))
                    {
                        // Both dates must match the exact formats ("yyyyMMdd" and "yyyyMM"); a
                        // mismatch throws a FormatException, which the catch turns into the
                        // generic validation error.
                        DateTime dDateSortie = DateTime.ParseExact(activite.dDateSortie, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                        DateTime dPeriodeDate = DateTime.ParseExact(periode, "yyyyMM", System.Globalization.CultureInfo.InvariantCulture);

                        DateTime dDateFinPeriode;
                        // Finds the last day of the period, for example "202402" gives 1 March
                        // minus one day, which is 29 February 2024.
                        DateTime dPeriode = new DateTime(dPeriodeDate.Year, dPeriodeDate.Month, 1);
                        dPeriode = dPeriode.AddMonths(1);
                        dDateFinPeriode = dPeriode.AddDays(-1);

                        // An exit counts only if it falls on or before the end of the period and
                        // has not already been validated.
                        if (dDateSortie <= dDateFinPeriode && activite.bSortieValide == false)
                        {
                            // Because && binds tighter than ||, this reads as: state _CREE, or
                            // state _VALIDE with the entry already validated.
                            if (activite.iEtat == (int)BRIDATOEnumEvenementsEtat._CREE
                                    || activite.iEtat == (int)BRIDATOEnumEvenementsEtat._VALIDE && activite.bEntreeValide)
                            {
                                activite.bSortieValide = true;
                            }
                        }
                    }

                    // bEntreeValide
                    // Si l'activité n'existe pas dans paie on est sur le mois de l'entrée
                    if (activite.iIdPaie == 0)
                    {
                        // The activity's state is checked above before it is overwritten below, so
                        // the two blocks cannot swap places.
                        activite.bEntreeValide = true;
                    }

                    // Every activity leaves this loop as _VALIDE, whatever its earlier state.
                    activite.iEtat = (int)BRIDATOEnumEvenementsEtat._VALIDE;
                }
                return new BRIDATOTableActivite(cnx).SauvegardeEnregistrements(activites);
            }
            catch
            {
                throw new Exception("Erreur lors de la validation");
            }
        }

        /// <summary>
        /// Works one activity at a time, so each activity costs its own hours query and events
        /// query before the final batch save.
        /// </summary>
        public BRIDATOEnrActivite[] devalideActivites(String periode, BRIDATOEnrActivite[] activites)
        {
            try
            {
                // Suppression des saisies effective
                foreach (BRIDATOEnrActivite activite in activites)
                {
                    String dDateFinSuppression;
                    // The exit date ends the window only when both dates are present and the exit
                    // comes strictly before the end of the activity.
                    if (!String.IsNullOrEmpty(activite.dDateSortie)
                            && !String.IsNullOrEmpty(activite.dDateFinTepa)
                            && DateTime.ParseExact(activite.dDateSortie, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)
                                        < DateTime.ParseExact(activite.dDateFinTepa, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture))
                    {
                        dDateFinSuppression = activite.dDateSortie;
                    } else
                    {
                        // Le cas ou on dévalide toute une période
                        if (String.IsNullOrEmpty(activite.dDateFinTepa))
                        {
                            // With no end date, the window ends on the last day of the period, for
                            // example "202403" + "01" gives 20240331.
                            DateTime jDateFinTepa = BRIDATODate.DateChaineVersDateTime(periode + "01", BRIDATODate.Format.BRIDATO_DATEHEURESECMIN);
                            jDateFinTepa = jDateFinTepa.AddMonths(1);
                            jDateFinTepa = jDateFinTepa.AddDays(-1);

                            dDateFinSuppression = jDateFinTepa.ToString("yyyyMMdd");
                        }
                        else
                        {
                            // With no earlier exit, the window runs to the activity's own end
                            // date.
                            dDateFinSuppression = activite.dDateFinTepa;
                        }
                    }

                    // This state is only written to the database by the save after the loop.
                    activite.iEtat = (int)BRIDATOEnumEvenementsEtat._CREE;

                    // Suppression des saisies effectives
                    BRIDATOTableHeures_effectives tableHeure = new BRIDATOTableHeures_effectives(cnx);
                    // Hours between the activity start and the computed end are not removed; they
                    // are saved back with the _CREE state.
                    BRIDATOEnrHeures_effectives[] heuresEff = tableHeure.recupHeuresEffectives(activite.idId, activite.dDateDebTepa, dDateFinSuppression);
                    heuresEff = heuresEff.Select(T => { T.iEtat = (int)BRIDATOEnumEvenementsEtat._CREE; return T; }).ToArray();
                    tableHeure.SauvegardeEnregistrements(heuresEff);

                    // Création des évenements de devalidation
                    BRIDATOTableEvenements tableEvent = new BRIDATOTableEvenements(cnx);
                    BRIDATOFiltreEvenements filtreEvent = new BRIDATOFiltreEvenements();
                    // The events are filtered for this one activity, flagged for unvalidation, and
                    // returned to _CREE.
                    filtreEvent.tabActId = new long[] { activite.idId };
                    filtreEvent.bEvenementsADevalider = true;
                    BRIDATOEnrEvenements[] listEvenements = tableEvent.recupEvenements(filtreEvent);
                    listEvenements = listEvenements.Select(T => { T.iEtat = (int)BRIDATOEnumEvenementsEtat._CREE; return T; }).ToArray();
                    tableEvent.SauvegardeEnregistrements(listEvenements);
                }

                // The activities are saved only once every activity's hours and events have been
                // processed.
                return new BRIDATOTableActivite(cnx).SauvegardeEnregistrements(activites);
            }
            catch
            {
                // Any failure, including a date that cannot be parsed, surfaces only as this fixed
                // message, without the original exception.
                throw new Exception("Erreur lors de la dévalidation.");
            }
        }
    }
}

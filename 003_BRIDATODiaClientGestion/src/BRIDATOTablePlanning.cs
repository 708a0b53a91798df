/*
 * Handles task records in the PLANNING table, together with their collaborator rows, correspondent
 * rows, alarms and the planned time of a linked lcharge row. CreeModifEnregistrement validates an
 * incoming task and fills in its defaults. It computes the worked duration from the theoretical
 * schedule and merges the collaborator and correspondent rows with the stored ones. It then saves
 * the task before its child rows and returns a fresh read. SauvegardeEnregistrement and
 * DeleteEnregistrement keep the lcharge planned time in step with the task's duration r, and
 * TestValiditeTache gates every add, modify and delete against the connection's security settings.
 * Reads start from collaborator rows, and completeInfo rebuilds each planning from them and
 * re-derives its all-day flag.
 */
namespace BRIDATO.DiaClient.Gestion
{
    using System;
    using BRIDATO.SQL;
    using BRIDATO.DiaClient.Gestion.Securite;
    using System.Linq;
    using System.Collections.Generic;
    using BRIDATO.Util;

    /// <summary>
    /// Table access for PLANNING records, built on the generic BRIDATOTable base from which cnx,
    /// enregistrements and the SQL helpers used below are inherited.
    /// </summary>
    internal class BRIDATOTablePlanning : BRIDATOTable<BRIDATOEnrPlanning>
    {
        /// <summary>
        /// Enregistrement dans la table PLANNING
        /// </summary>
        /// <param name="planning">Données évènement</param>
        /// <returns>Enregistrement résultat</returns>
        public BRIDATOEnrPlanning CreeModifEnregistrement(BRIDATOEnrPlanning planning)
        {
            // The public error field is cleared at entry, but every validation failure in this
            // method is raised as an exception rather than written here.
            err_MsgErreur = "";
            // The cast gives access to collabEnCours, the connected collaborator, which the
            // privacy rules below compare against.
            IACDConnexionDia Cnx = (IACDConnexionDia)this.cnx;

            // At least one collaborator row is required, because the first row later supplies the
            // schedule code and company for every duration computation.
            if (planning.planning_collabs == null || planning.planning_collabs.Length == 0)
            {
                throw new BRIDATOExceptionCreaModif("Un collaborateur est obligatoire.");
            }

            #region Test validité de la tâche
            // When no creator is given, the connected collaborator becomes the creator, so the
            // private-task creator check that follows passes in that case.
            if (planning.oCollabCREATEUR == null)
            {
                planning.oCollabCREATEUR = Cnx.collabEnCours;
            }

            if (planning.bPrive && planning.oCollabCREATEUR.sCode != Cnx.collabEnCours.sCode)
                throw new BRIDATOExceptionCreaModif("Une tâche privée ne peut être créée que par soi-même.");

            // A private task must have exactly one collaborator row, and it must be the connected
            // collaborator; for example, a private task with two rows throws even if one of them
            // is the current user.
            if (planning.bPrive)
            {
                if (planning.planning_collabs.Length > 1 || planning.planning_collabs[0].oCollab.sCode != Cnx.collabEnCours.sCode)
                {
                    throw new BRIDATOExceptionCreaModif("Une tâche privée ne peut être attribuée qu'à soi-même.");
                }
            }
            #endregion


            // Hours are only validated for timed tasks; all-day tasks get their hours from the
            // theoretical schedule further down.
            if (!planning.bAllDay)
            {
                if (string.IsNullOrEmpty(planning.hHeureDeb) || BRIDATOHeure.HeureValide(planning.hHeureDeb, BRIDATOHeure.Format.HHmm) == false)
                {
                    throw new BRIDATOExceptionCreaModif("Veuillez saisir une heure de début valide.");
                }

                if (string.IsNullOrEmpty(planning.hHeureFin) || BRIDATOHeure.HeureValide(planning.hHeureFin, BRIDATOHeure.Format.HHmm) == false)
                {
                    throw new BRIDATOExceptionCreaModif("Veuillez saisir une heure de fin valide.");
                }
            }

            // A missing or malformed date is not rejected but replaced by today's date in
            // yyyyMMdd; if both dates are replaced, start and end fall on the same day and the
            // hour check below applies.
            if (string.IsNullOrEmpty(planning.dDateDeb) || BRIDATODate.DateValide(planning.dDateDeb, (BRIDATODate.Format.yyyyMMdd)) == false)
            {
                planning.dDateDeb = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, (BRIDATODate.Format.yyyyMMdd));
            }

            if (string.IsNullOrEmpty(planning.dDateFin) || BRIDATODate.DateValide(planning.dDateFin, (BRIDATODate.Format.yyyyMMdd)) == false)
            {
                planning.dDateFin = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.yyyyMMdd);
            }

            DateTime dDateDeb = BRIDATODate.DateChaineVersDateTime(planning.dDateDeb, BRIDATODate.Format.yyyyMMdd);
            DateTime dDateFin = BRIDATODate.DateChaineVersDateTime(planning.dDateFin, BRIDATODate.Format.yyyyMMdd);

            // This compares whole days only; hours are compared separately, and only when both
            // dates fall on the same day.
            if (dDateFin < dDateDeb)
            {
                throw new BRIDATOExceptionCreaModif("La date de fin doit être supérieure à la date de début.");
            }

            // On a single day the end hour must be strictly later, so 0900 to 0900 throws; a task
            // spanning several days may end at an earlier clock hour than it starts.
            if (dDateFin.ToString("yyyyMMdd") == dDateDeb.ToString("yyyyMMdd") && planning.bAllDay == false)
            {
                TimeSpan tsHDeb = BRIDATOHeure.HeureToTimeSpan(planning.hHeureDeb, BRIDATOHeure.Format.HHmm);
                TimeSpan tsHFin = BRIDATOHeure.HeureToTimeSpan(planning.hHeureFin, BRIDATOHeure.Format.HHmm);
                if (tsHFin <= tsHDeb)
                {
                    throw new BRIDATOExceptionCreaModif("L'heure de fin doit être supérieure à l'heure de début.");
                }
            }

            #region Test 

            // A task type is mandatory; TestValiditeTache reads planning.oTache.sCode when the
            // payroll rule is active.
            if (planning.oTache == null)
            {
                throw new BRIDATOExceptionCreaModif("Une tâche valide doit etre renseignée.");
            }

            if (string.IsNullOrEmpty(planning.dDateCreation))
            {
                planning.dDateCreation = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.yyyyMMdd);
            }

            if (string.IsNullOrEmpty(planning.hHeureCreation))
            {
                planning.hHeureCreation = DateTime.Now.ToString("HHmm");
            }
            #endregion

            // The first collaborator's schedule code and company drive all hour and duration
            // computations, even when several collaborators share the task.
            string xHor = planning.planning_collabs[0].oCollab.sHor;
            string xSoc = planning.planning_collabs[0].oCollab.oSociete.sCode;
            
            // The task counts as confirmed only if every collaborator row and every correspondent
            // row is confirmed; for example, three confirmed collaborators and one unconfirmed
            // correspondent give false, and a null correspondent array is simply ignored.
            bool confirme = true;
            foreach (BRIDATOEnrPlanning_collab v in planning.planning_collabs)
            {
                confirme = confirme && v.bConfirme;
            }

            if (planning.planning_corresps != null)
            {
                foreach (var v in planning.planning_corresps)
                {
                    confirme = confirme && v.bConfirme;
                }
            }

            planning.bConfirme = confirme;

            // The theoretical-schedule table must load public holidays over the period and the
            // first collaborator's schedule as of the end date before getHeure and
            // getDureeTravaillee can be called.
            BRIDATOTablePlan_theo plantheo = new BRIDATOTablePlan_theo(this.cnx);

            plantheo.initialiseJoursFeries(dDateDeb, dDateFin);
            plantheo.initialiseHoraires(dDateFin, new BRIDATOEnrCollab[] { planning.planning_collabs[0].oCollab });

            // For an all-day task, the start hour becomes the schedule's morning start on the
            // start date and the end hour becomes its afternoon end on the end date; a morning
            // start of 8:30 is stored as 0830 through the hhmm format.
            if (planning.bAllDay == true)
            {
                planning.hHeureDeb = plantheo.getHeure(BRIDATOTablePlan_theo.typeHeure.debutAM, xHor, dDateDeb, xSoc).ToString("hhmm");
                planning.hHeureFin = plantheo.getHeure(BRIDATOTablePlan_theo.typeHeure.finPM, xHor, dDateFin, xSoc).ToString("hhmm");
            }

            // Full timestamps are rebuilt as date + HHmm + "00" in yyyyMMddHHmmss form, now using
            // the hours filled in for all-day tasks.
            dDateDeb = BRIDATODate.DateChaineVersDateTime(planning.dDateDeb + planning.hHeureDeb + "00", BRIDATODate.Format.yyyyMMddHHmmss);
            dDateFin = BRIDATODate.DateChaineVersDateTime(planning.dDateFin + planning.hHeureFin + "00", BRIDATODate.Format.yyyyMMddHHmmss);

            // r is the worked duration between the two timestamps according to the schedule;
            // SauvegardeEnregistrement later uses it to adjust the lcharge planned time.
            planning.r = plantheo.getDureeTravaillee(xHor, xSoc, dDateDeb, dDateFin);

            #region Création du lieu si nouveau
            BRIDATOTableLieu table_lieu = new BRIDATOTableLieu(cnx);
            table_lieu.addLieuSiNecessaire(planning.sLieu);
            #endregion

            // An id of 0 marks a new task: add rights are checked first, then a new id is drawn
            // for PLANNING so that child rows can reference it when they are saved.
            if (planning.idId == 0)
            {
                this.TestValiditeTache(planning, ActionPlanning._ACTION_ADD);
                planning.idId = this.getAzUUID("PLANNING", 1);
            }
            else
            {
                // On update, both the stored version and the incoming one must pass the modify
                // rules, so an edit is refused if either state is forbidden (for example a stored
                // task created by someone else).
                BRIDATOEnrPlanning enr = this.getPlanning(planning.idId);
                this.TestValiditeTache(enr, ActionPlanning._ACTION_SET);
                this.TestValiditeTache(planning, ActionPlanning._ACTION_SET);

                // The incoming rows are merged onto the stored record, deleting removed ones, and
                // the merged arrays are copied back so existing rows keep their stored identity
                // when they are saved below.
                this.updatePlanningCollabs(enr, planning.planning_collabs);
                this.updatePlanningCorresps(enr, planning.planning_corresps);

                planning.planning_corresps = enr.planning_corresps;
                planning.planning_collabs = enr.planning_collabs;
            }
            // The alarm label is built once, from the final start date and hour (after the all-day
            // fill), and is shared by all collaborator rows.
            string s = this.getLibelleAlarme(planning);
            foreach (BRIDATOEnrPlanning_collab v in planning.planning_collabs)
            {
                // Each row gets a back-reference to the planning so that it is saved against this
                // task.
                v.oPlanning = planning;

                if (v.oAlarme != null)
                {
                    // An existing alarm only has its text refreshed; a new alarm (id 0) gets the
                    // current date and time when none is set, plus the collaborator, the task's
                    // address, the in-progress state, the planning origin and version 1.
                    if (v.oAlarme.idId != 0)
                    {
                        v.oAlarme.s = s;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(v.oAlarme.hHeure))
                        {
                            v.oAlarme.hHeure = DateTime.Now.ToString("HHmm");
                        }

                        if (string.IsNullOrEmpty(v.oAlarme.dDate))
                        {
                            v.oAlarme.dDate = DateTime.Now.ToString("yyyyMMdd");
                        }

                        v.oAlarme.sCol = v.oCollab.sCode;

                        if (planning.oAdresse != null)
                        {
                            v.oAlarme.idAdr = planning.oAdresse.idId;
                        }

                        v.oAlarme.iEtat = (int)BRIDATOEnumEtatAlarme._ETAT_ENCOURS;
                        v.oAlarme.iOrigine = (int)BRIDATOEnumOrigineAlarme._ORIGINE_PLANNING;
                        v.oAlarme.iVersion = 1;
                    }
                }
            }

            // The planning row goes through this class's override first, which also updates
            // lcharge; the collaborator and correspondent rows are saved afterwards, once the task
            // row exists.
            this.SauvegardeEnregistrement(planning);


            BRIDATOTablePlanning_collab TableCollab = new BRIDATOTablePlanning_collab(cnx);
            TableCollab.SauvegardeEnregistrements(planning.planning_collabs);


            // Correspondent rows are stamped with the planning id and saved only when the array is
            // non-empty.
            if (planning.planning_corresps != null)
            {
                foreach (BRIDATOEnrPlanning_corresp p in planning.planning_corresps)
                {
                    p.idPla = planning.idId;
                }
                if (planning.planning_corresps != null && planning.planning_corresps.Length > 0)
                {
                    BRIDATOTablePlanning_corresp TableCorresp = new BRIDATOTablePlanning_corresp(this.cnx);
                    TableCorresp.SauvegardeEnregistrements(planning.planning_corresps);
                }
            }
            // A fresh read is returned, so the caller sees the stored state with bAllDay
            // recomputed by completeInfo.
            return getPlanning(planning.idId);
        }

        /// <summary>
        /// Sauvegarde d'un enregistrement dans la table PLANNING
        /// </summary>
        /// <param name="planning">Planning à insérer ou modifier</param>
        /// <returns>Planning inséré ou modifié</returns>
        public override BRIDATOEnrPlanning SauvegardeEnregistrement(BRIDATOEnrPlanning planning)
        {
            // The previous duration r is read before the base save so that only the difference is
            // applied to the lcharge; when no previous record is found it stays 0.
            double ancienTpsRealise = 0;
            BRIDATOEnrPlanning ancienEnrPla = SQLSelectUnEnregistrement(planning.idId);
            if (ancienEnrPla != null)
                ancienTpsRealise = ancienEnrPla.r;
                
            planning = base.SauvegardeEnregistrement(planning);

            // lchargeSuite is false at this point, so the planned-time update below runs whenever
            // the task is linked to an lcharge.
            bool lchargeSuite = false;
            // si utilisation lcharge, on met à jour le temps planifié
            if (planning.idLcharge != 0)
            {
                BRIDATOTableLcharge tLcharge = new BRIDATOTableLcharge(cnx);
                BRIDATOEnrLcharge lcharge = tLcharge.SelectUnEnregistrement(planning.idLcharge);

                if (!lchargeSuite)
                {
                    // The planned time moves by the change in duration and is clamped at zero; for
                    // example, a planned time of 10 with an old r of 3 and a new r of 5 becomes
                    // 12.
                    double nouveauPlanifie = lcharge.rPlanifiee + planning.r - ancienTpsRealise;
                    if (nouveauPlanifie < 0)
                        nouveauPlanifie = 0;
                    lcharge.rPlanifiee = nouveauPlanifie;
                }

                BRIDATOTablePlanning_collab plan_collab = new BRIDATOTablePlanning_collab(this.cnx);
                // Only when exactly one collaborator row is tied to this lcharge is its
                // collaborator code copied onto the lcharge; otherwise the code is left unchanged.
                BRIDATOEnrPlanning_collab[] tabplacol = plan_collab.getfromLcharge(planning.idLcharge);
                if (tabplacol.Length == 1 && tabplacol[0].oCollab != null)
                {
                    lcharge.sColCode = tabplacol[0].oCollab.sCode;
                }
                tLcharge.SauvegardeEnregistrement(lcharge);
            }
            // These audit values are assigned after base.SauvegardeEnregistrement has run, on the
            // object that is returned.
            planning.dhDateheureModif = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.yyyyMMddHHmmss);
            planning.oCollabMODIF = ((IACDConnexionDia)cnx).collabEnCours;
            return planning;
        }

        /// <summary>
        /// Suppression d'un enregistrement dans la table PLANNING avec suppression des enregistrements liés
        /// </summary>
        /// <param name="planning">Donnée à supprimer</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrPlanning planning)
        {
            // Model tasks can never be deleted through this method.
            if (planning.bModele)
                throw new BRIDATOException("Vous ne pouvez pas supprimer une tâche modele.");

            // Rights are checked before anything is removed, so a refusal leaves all related rows
            // in place.
            this.TestValiditeTache(planning, ActionPlanning._ACTION_DEL);

            // Removal runs in this order: correspondent rows, lcharge adjustment, linked event
            // objects, the planning row, then collaborator rows.
            if (planning.planning_corresps != null && planning.planning_corresps.Length > 0)
            {
                BRIDATOTablePlanning_corresp bridatoTab = new BRIDATOTablePlanning_corresp(cnx);
                bridatoTab.DeleteEnregistrements(planning.planning_corresps);
            }
            if (planning.idLcharge != 0)
            {
                BRIDATOTableLcharge bridatoTab = new BRIDATOTableLcharge(cnx);
                BRIDATOEnrLcharge enrLcharge = bridatoTab.SelectUnEnregistrement(planning.idLcharge);
                // The whole duration is withdrawn from the planned time and clamped at zero; for
                // example, 4 planned minus an r of 6 leaves 0.
                double reste = enrLcharge.rPlanifiee - planning.r;
                if (reste < 0)
                    reste = 0;
                enrLcharge.rPlanifiee = reste;
                bridatoTab.SauvegardeEnregistrement(enrLcharge);
            }

            new BRIDATOTableEve_objet(this.cnx).supprimeobjetsliés(BRIDATOEnumTypeEvenementLie._OBJ_TYPE_TACHE, planning.idId);
            base.DeleteEnregistrement(planning);

            BRIDATOTablePlanning_collab bridatoTabPlaCollab = new BRIDATOTablePlanning_collab(cnx);
            // The collaborator rows removed are the ones carried by the passed object, so it
            // should be loaded with its rows, for example through getPlanning.
            bridatoTabPlaCollab.DeleteEnregistrements(planning.planning_collabs);

            return true;
        }

        /// <summary>
        /// Suppression de plusieurs enregistrements dans la table PLANNING
        /// </summary>
        /// <param name="plannings">Tableau de données à supprimer</param>
        /// <returns>True si la suppression s'est bien déroulée</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrPlanning[] plannings)
        {
            // Each task is deleted in turn; the first exception stops the loop and leaves the
            // earlier deletions done, so true means that none threw.
            foreach (BRIDATOEnrPlanning p in plannings)
            {
                this.DeleteEnregistrement(p);
            }
            return true;
        }

        /// <summary>
        /// Merges incoming collaborator rows into the stored record, keyed by collaborator code.
        /// Stored rows missing from the input are deleted, matched rows take the incoming alarm,
        /// confirmation and email flag, and unmatched input rows are appended as new. For example,
        /// stored A,B and incoming B,C give: A deleted, B updated, C added, result [B, C]. An empty
        /// input only nulls the array and deletes nothing.
        /// </summary>
        public void updatePlanningCollabs(BRIDATOEnrPlanning planning, BRIDATOEnrPlanning_collab[] placollabs)
        {
            if (placollabs == null || placollabs.Length == 0)
            {
                planning.planning_collabs = null;
                return;
            }

            if (planning.planning_collabs == null)
            {
                planning.planning_collabs = new BRIDATOEnrPlanning_collab[0];
            }
            List<string> listCollab = placollabs.Select(T => T.oCollab.sCode).ToList();

            //on supprime les planning collabs qui ne sont plus là
            BRIDATOTablePlanning_collab bridatoTableCollab = new BRIDATOTablePlanning_collab(cnx);

            BRIDATOEnrPlanning_collab[] colASupprimer = planning.planning_collabs.Where(T => !listCollab.Contains(T.oCollab.sCode)).ToArray();
            if (colASupprimer.Count() > 0)
            {
                bridatoTableCollab.DeleteEnregistrements(colASupprimer);
            }

            planning.planning_collabs = planning.planning_collabs.Where(T => listCollab.Contains(T.oCollab.sCode)).ToArray();

            // ToDictionary throws if two stored rows share a collaborator code.
            Dictionary<string, BRIDATOEnrPlanning_collab> anciensPlaCollab =
                planning.planning_collabs.ToDictionary(T => T.oCollab.sCode, T => T);

            List<BRIDATOEnrPlanning_collab> finalPlaCollab = new List<BRIDATOEnrPlanning_collab>(planning.planning_collabs);

            foreach (BRIDATOEnrPlanning_collab v in placollabs)
            {
                BRIDATOEnrPlanning_collab oldPlaCollab = null;
                anciensPlaCollab.TryGetValue(v.oCollab.sCode, out oldPlaCollab);

                if (oldPlaCollab != null)
                {
                    // If the incoming row drops an alarm that was stored, that alarm record is
                    // deleted; in every case the stored row then takes the incoming alarm object,
                    // which may be new with id 0.
                    if (oldPlaCollab.oAlarme != null && v.oAlarme == null)
                    {
                        //Suppression de alarme
                        BRIDATOTableAlarme bridatoTableAlarme = new BRIDATOTableAlarme(cnx);
                        bridatoTableAlarme.DeleteEnregistrement(oldPlaCollab.oAlarme);
                    }

                    oldPlaCollab.oAlarme = v.oAlarme;
                    oldPlaCollab.bConfirme = v.bConfirme;
                    oldPlaCollab.bEmail = v.bEmail;
                }
                else
                {
                    finalPlaCollab.Add(v);
                }
            }

            planning.planning_collabs = finalPlaCollab.ToArray();
        }

        /// <summary>
        /// Same merge as for collaborators, keyed by correspondent id, with only the confirmation
        /// and email flags copied onto matched rows. Unlike the collaborator merge, an empty input
        /// deletes every stored correspondent row before nulling the array.
        /// </summary>
        public void updatePlanningCorresps(BRIDATOEnrPlanning planning, BRIDATOEnrPlanning_corresp[] placorresps)
        {
            if (placorresps == null || placorresps.Length == 0)
            {
                if (planning.planning_corresps != null && planning.planning_corresps.Length > 0)
                {
                    new BRIDATOTablePlanning_corresp(cnx).DeleteEnregistrements(planning.planning_corresps);
                }
                planning.planning_corresps = null;
                return;
            }
            if (planning.planning_corresps == null)
            {
                planning.planning_corresps = new BRIDATOEnrPlanning_corresp[0];
            }
            List<long> listCorresp = placorresps.Select(T => T.oCorresp.idId).ToList();
            BRIDATOTablePlanning_corresp bridatoTable = new BRIDATOTablePlanning_corresp(cnx);
            BRIDATOEnrPlanning_corresp[] placSuppr = planning.planning_corresps.Where(T => !listCorresp.Contains(T.oCorresp.idId)).ToArray();

            //on supprime les correspondants qui ne sont plus là
            if (placSuppr.Count() > 0)
            {
                bridatoTable.DeleteEnregistrements(placSuppr);
            }

            planning.planning_corresps = planning.planning_corresps.Where(T => listCorresp.Contains(T.oCorresp.idId)).ToArray();
            Dictionary<long, BRIDATOEnrPlanning_corresp> anciensPlaCorresp = planning.planning_corresps.ToDictionary(T => T.oCorresp.idId, T => T);
            List<BRIDATOEnrPlanning_corresp> finalPlaCorresp = new List<BRIDATOEnrPlanning_corresp>(planning.planning_corresps);
            foreach (BRIDATOEnrPlanning_corresp v in placorresps)
            {
                BRIDATOEnrPlanning_corresp oldPlaCorresp = null;
                anciensPlaCorresp.TryGetValue(v.oCorresp.idId, out oldPlaCorresp);

                if (oldPlaCorresp != null)
                {
                    oldPlaCorresp.bConfirme = v.bConfirme;
                    oldPlaCorresp.bEmail = v.bEmail;
                }
                else
                {
                    finalPlaCorresp.Add(v);
                }
            }

            planning.planning_corresps = finalPlaCorresp.ToArray();

        }

        /// <summary>
        /// Builds the alarm text "&lt;objet&gt; en date du dd/MM/yyyy à HH:mm", then appends the
        /// dossier name when an address is set and the description on a new line. It expects
        /// dDateDeb and hHeureDeb to be filled, which CreeModifEnregistrement ensures beforehand.
        /// </summary>
        private string getLibelleAlarme(BRIDATOEnrPlanning planning)
        {
            DateTime dtajd = BRIDATODate.DateChaineVersDateTime(planning.dDateDeb + planning.hHeureDeb + "00", BRIDATODate.Format.yyyyMMddHHmmss);
            string retstring = planning.sObjet + " en date du " + dtajd.ToString("dd/MM/yyyy") + " à " + dtajd.ToString("HH:mm");
            if (planning.oAdresse != null)
            {
                retstring += " pour le dossier " + planning.oAdresse.sNom + " " + planning.oAdresse.sPrenom;
            }

            if (!string.IsNullOrEmpty(planning.s))
            {
                retstring += "\r\nDescription : " + planning.s;
            }

            return retstring;
        }

        /// <summary>
        /// A secured function or table here means the action is forbidden. Every check throws
        /// BRIDATOExceptionActionNonValide rather than returning a result.
        /// </summary>
        public void TestValiditeTache(BRIDATOEnrPlanning planning, ActionPlanning action, bool testDateDebut = true)
        {
            IACDConnexionDia cnxDia = (IACDConnexionDia)cnx;
            switch (action)
            {
                // Table-level rights are checked first, with one right each for add, modify and
                // delete.
                case ActionPlanning._ACTION_ADD:
                    if (cnxDia.Securite.isSecuriseTable(BRIDATOEnumSecuriteTable.PLANNING, BRIDATOEnumSecuriteTableType.Ajout))
                    {
                        throw new BRIDATOExceptionActionNonValide("Il est interdit de créer une tâche.");
                    }
                    break;
                case ActionPlanning._ACTION_SET:
                    if (cnxDia.Securite.isSecuriseTable(BRIDATOEnumSecuriteTable.PLANNING, BRIDATOEnumSecuriteTableType.Modification))
                    {
                        throw new BRIDATOExceptionActionNonValide("Il est interdit de modifier une tâche.");
                    }

                    // When this function is secured, only the creator may modify the task; a task
                    // with no creator passes.
                    if (cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_PLANNING_MODIF_TACHE_AUTRE_CREAT))
                    {
                        if (planning.oCollabCREATEUR != null && planning.oCollabCREATEUR.sCode != cnxDia.collabEnCours.sCode)
                        {
                            throw new BRIDATOExceptionActionNonValide("Il est interdit de modifier une tâche créée par un autre " + cnxDia.getTerminologie("COLLAB", false).ToLower());
                        }
                    }
                    break;
                case ActionPlanning._ACTION_DEL:
                    if (cnxDia.Securite.isSecuriseTable(BRIDATOEnumSecuriteTable.PLANNING, BRIDATOEnumSecuriteTableType.Suppression))
                    {
                        throw new BRIDATOExceptionActionNonValide("Il est interdit de supprimer une tâche.");
                    }

                    if (cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_PLANNING_SUP_TACHE_AUTRE_CREAT))
                    {
                        if (planning.oCollabCREATEUR != null && planning.oCollabCREATEUR.sCode != cnxDia.collabEnCours.sCode)
                        {
                            throw new BRIDATOExceptionActionNonValide("Il est interdit de supprimer une tâche créée par un autre " + cnxDia.getTerminologie("COLLAB", false).ToLower());
                        }
                    }
                    break;
            }

            bool isModifTache = cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_PLANNING_MODIFTACHE);
            bool isSurRessourceOrg = cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_PLANNING_AUTRECOLLAB);
            bool isModifEnvoyeDansPaie = cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_PLANNING_MODIF_TACHE_ENVOYE_PAIE);
            bool isCreerTachePaie = cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_PLANNING_CREATION_TACHE_PAIE);

            // With this function secured, a task already sent to payroll cannot be modified or
            // deleted, while adds are not affected, which is why the switch has no add case.
            if (isModifEnvoyeDansPaie && planning.bEnvoyeDansPaie && action != ActionPlanning._ACTION_ADD)
            {
                switch (action)
                {
                    case ActionPlanning._ACTION_SET:
                        throw new BRIDATOExceptionActionNonValide("Il est interdit de modifier une tâche envoyée dans la paie.");
                    case ActionPlanning._ACTION_DEL:
                        throw new BRIDATOExceptionActionNonValide("Il est interdit de supprimer une tâche envoyée dans la paie.");
                }
            }

            // With payroll task creation secured, any action is refused when getTache(code, true)
            // returns null for the task's code.
            if (isCreerTachePaie)
            {
                BRIDATOTableTache tabTache = new BRIDATOTableTache(cnx);
                if (tabTache.getTache(planning.oTache.sCode, true) == null)
                {
                    switch (action)
                    {
                        case ActionPlanning._ACTION_ADD:
                            throw new BRIDATOExceptionActionNonValide("Il est interdit de créer une tâche liée à la paie.");
                        case ActionPlanning._ACTION_SET:
                            throw new BRIDATOExceptionActionNonValide("Il est interdit de modifier une tâche liée à la paie.");
                        case ActionPlanning._ACTION_DEL:
                            throw new BRIDATOExceptionActionNonValide("Il est interdit de supprimer une tâche liée à la paie.");
                    }
                }

                // For a stored task whose code is being changed, the stored code is checked the
                // same way, so a task cannot be switched away from such a code either.
                if (planning.idId != 0)
                {
                    BRIDATOTablePlanning tabPlanning = new BRIDATOTablePlanning(cnx);
                    BRIDATOEnrPlanning oldPlanning = tabPlanning.getPlanning(planning.idId);
                    if (oldPlanning.oTache.sCode != planning.oTache.sCode && tabTache.getTache(oldPlanning.oTache.sCode, true) == null)
                    {
                        switch (action)
                        {
                            case ActionPlanning._ACTION_ADD:
                                throw new BRIDATOExceptionActionNonValide("Il est interdit de créer une tâche liée à la paie.");
                            case ActionPlanning._ACTION_SET:
                                throw new BRIDATOExceptionActionNonValide("Il est interdit de modifier une tâche liée à la paie.");
                            case ActionPlanning._ACTION_DEL:
                                throw new BRIDATOExceptionActionNonValide("Il est interdit de supprimer une tâche liée à la paie.");
                        }
                    }
                }
            }

            // The server clock is used, and only calendar days are compared. testDateDebut picks
            // start or end: a task that began yesterday and ends tomorrow counts as past with the
            // default true, but not with false.
            DateTime dtNow = cnx.getDateHeureServer();
            DateTime dtPla;
            if (testDateDebut)
            {
                dtPla = BRIDATODate.DateChaineVersDateTime(planning.dDateDeb + planning.hHeureDeb + "00", BRIDATODate.Format.yyyyMMddHHmmss);
            }
            else
            {
                dtPla = BRIDATODate.DateChaineVersDateTime(planning.dDateFin + planning.hHeureFin + "00", BRIDATODate.Format.yyyyMMddHHmmss);
            }
            if (dtPla.Date < dtNow.Date)
            {
                if (isModifTache)
                {
                    switch (action)
                    {
                        case ActionPlanning._ACTION_ADD:
                            throw new BRIDATOExceptionActionNonValide("Il est interdit de créer une tâche passée.");
                        case ActionPlanning._ACTION_SET:
                            throw new BRIDATOExceptionActionNonValide("Il est interdit de modifier une tâche passée.");
                        case ActionPlanning._ACTION_DEL:
                            throw new BRIDATOExceptionActionNonValide("Il est interdit de supprimer une tâche passée.");
                    }
                }
            }

            // When restricted to one's own resources, the task must have exactly one collaborator
            // row and it must be the connected collaborator. First() throws when no row matches,
            // and a null array makes Count() throw. The catch turns all of these cases into the
            // same message.
            if (isSurRessourceOrg)
            {
                try
                {
                    if (planning.planning_collabs.Count() == 1)
                    {
                        BRIDATOEnrPlanning_collab planning_Collab = planning.planning_collabs.Where(T => T.oCollab.sCode == cnxDia.collabEnCours.sCode).First();
                    }
                    else
                    { 
                        throw new Exception();
                    }

                }
                catch
                {
                    throw new BRIDATOExceptionActionNonValide(@"Il est interdit de créer ou de modifier une tâche sur un collaborateur différent de vous même.");
                }
            }
        }

        /// <summary>
        /// Fonction de recuperation de la Periode
        /// </summary>
        /// <param name="datedebut"></param>
        /// <param name="datefin"></param>
        /// <returns></returns>
        private BRIDATOEnrPlanning[] recupPeriode(DateTime datedebut, DateTime datefin)
        {
            string dtdeb = datedebut.ToString("yyyyMMdd");
            string dtfin = datefin.ToString("yyyyMMdd");

            string sRequeteSql = "";


            sRequeteSql += "  ((PLA_DATE_DEB between " + outilSQL.Quote(dtdeb) + " and " + outilSQL.Quote(dtfin);
            sRequeteSql += " OR PLA_DATE_FIN between " + outilSQL.Quote(dtdeb) + " and " + outilSQL.Quote(dtfin);
            sRequeteSql += ")  OR ( PLA_DATE_DEB < " + outilSQL.Quote(dtdeb) + " and PLA_DATE_FIN > " + outilSQL.Quote(dtfin);

            sRequeteSql += ")) AND ( PLA_B_PRIVE = 0 OR ( PLA_B_PRIVE = 1 AND COL_CODE_CREATEUR= ";
            sRequeteSql += outilSQL.Quote(((IACDConnexionDia)cnx).collabEnCours.sCode) + " ))";

            this.SQLSelectEnregistrements(sRequeteSql, "", "");

            return enregistrements;
        }

        /// <summary>
        /// Recupere les agendas à partir de la date données pendant 6 jours
        /// </summary>       
        /// <param name="datedebut"></param>
        /// <returns></returns>
        public BRIDATOEnrPlanning[] recupereAgenda(DateTime datedebut, string colCode, int inbjour = 6)
        {
            return this.recuperePlanning(datedebut, new string[] { colCode }, inbjour);
        }

        /// <summary>
        /// Recupere un planning à partir de son identifiant
        /// </summary>
        /// <param name="Plaid">Identifiant du planning</param>
        /// <returns></returns>
        public BRIDATOEnrPlanning recuperePlanning(long Plaid)
        {
            BRIDATOTablePlanning_collab table = new BRIDATOTablePlanning_collab(cnx);
            return completeInfo(table.getFromPlanning(new long[] { Plaid })).FirstOrDefault();
        }

        /// <summary>
        /// Recupere la période plannifiée à partir de la date données pendant 7 jours
        /// </summary>  
        /// <param name="datedebut">date de debut</param>
        /// <param name="colCodes">Collaborateurs visés</param>
        /// <returns></returns>
        public BRIDATOEnrPlanning[] recuperePlanning(DateTime datedebut, string[] colCodes, int inbjour = 7)
        {

            // The range end is the start plus inbjour days; with the default of 7, a Monday start
            // ends on the following Monday.
            DateTime dtFinPeriode = datedebut.AddDays(inbjour);

            BRIDATOTablePlanning_collab table = new BRIDATOTablePlanning_collab(cnx);
            BRIDATOEnrPlanning_collab[] placol = table.recupPeriode(datedebut, dtFinPeriode, colCodes);

            return completeInfo(placol);
        }

        /// <summary>
        /// Recupere la période plannifiée à partir de la date données pendant 7 jours
        /// </summary>  
        /// <param name="datedebut">date de debut</param>
        /// <param name="myConf">Configuration du planning</param>
        /// <returns></returns>
        public BRIDATOEnrPlanning[] recuperePlanning(DateTime datedebut, Planning.BRIDATOListePlanning myConf, int inbjour = 7)
        {

            DateTime dtFinPeriode = datedebut.AddDays(inbjour);

            BRIDATOTablePlanning_collab table = new BRIDATOTablePlanning_collab(cnx);
            BRIDATOEnrPlanning_collab[] placol = table.recupPeriode(datedebut, dtFinPeriode, myConf);

            return completeInfo(placol);
        }

        /// <summary>
        /// Turns collaborator rows into complete plannings. Every collaborator and correspondent
        /// row is reloaded for the planning ids found, so a task reached through one collaborator
        /// comes back with all of them. Plannings without any collaborator row are dropped.
        /// Holidays and schedules are then loaded over the combined span so that all-day tasks can
        /// be recognised.
        /// </summary>
        private BRIDATOEnrPlanning[] completeInfo(BRIDATOEnrPlanning_collab[] placol)
        {
            BRIDATOEnrPlanning[] tabPlanning = placol.Select(T => T.oPlanning).ToArray();

            List<BRIDATOEnrPlanning> listPlanning = new List<BRIDATOEnrPlanning>();
            if (tabPlanning.Length == 0)
            {
                return new BRIDATOEnrPlanning[0];
            }

            BRIDATOTablePlanning_collab tableCollab = new BRIDATOTablePlanning_collab(cnx);
            BRIDATOTablePlanning_corresp tableCorr = new BRIDATOTablePlanning_corresp(cnx);

            long[] placIds = tabPlanning.Select(T => T.idId).ToArray();

            BRIDATOEnrPlanning_corresp[] placorresps = tableCorr.getCorreps(placIds);
            placol = tableCollab.getFromPlanning(placIds);

            List<BRIDATOEnrCollab> listCollab = new List<BRIDATOEnrCollab>();

            // Distinct() skips repeated planning entries, as judged by the record type's equality,
            // when several rows point to the same task.
            foreach (BRIDATOEnrPlanning planning in tabPlanning.Distinct())
            {
                try
                {
                    planning.planning_collabs = placol.Where(T => T.oPlanning.idId == planning.idId).ToArray();
                }
                catch (Exception)
                {
                    planning.planning_collabs = new BRIDATOEnrPlanning_collab[0];
                }

                if (planning.planning_collabs != null && planning.planning_collabs.Length > 0)
                {
                    listPlanning.Add(planning);
                    // Only each task's first collaborator is gathered, because the schedule
                    // lookups below use that collaborator alone.
                    listCollab.Add(planning.planning_collabs[0].oCollab);
                    try
                    {
                        planning.planning_corresps = placorresps.Where(T => T.idPla == planning.idId).ToArray();
                    }
                    catch (Exception)
                    {
                        planning.planning_corresps = new BRIDATOEnrPlanning_corresp[0];
                    }

                    if (planning.planning_corresps == null)
                    {
                        planning.planning_corresps = new BRIDATOEnrPlanning_corresp[0];
                    }
                }
            }

            tabPlanning = listPlanning.ToArray();


            // The holiday and schedule load covers from the earliest start day to the latest end
            // day of the kept plannings, with schedules taken as of that latest day.
            DateTime datedebut = tabPlanning.Min(T => BRIDATODate.DateChaineVersDateTime(T.dDateDeb, BRIDATODate.Format.yyyyMMdd));
            DateTime datefin = tabPlanning.Max(T => BRIDATODate.DateChaineVersDateTime(T.dDateFin, BRIDATODate.Format.yyyyMMdd));

            BRIDATOTablePlan_theo bridatoTabPlanTheo = new BRIDATOTablePlan_theo(cnx);

            bridatoTabPlanTheo.initialiseJoursFeries(datedebut, datefin);
            bridatoTabPlanTheo.initialiseHoraires(datefin, listCollab.Distinct().ToArray());


            foreach (BRIDATOEnrPlanning v in tabPlanning)
            {
                if (v.planning_collabs.Length != 0)
                {
                    // bAllDay is set when the start and end hours equal the first collaborator's
                    // morning start and afternoon end on those dates. With a 0830 to 1800
                    // schedule, a task from 0830 to 1800 is flagged; this loop only sets the flag,
                    // it never clears it.
                    TimeSpan tsDeb = BRIDATOHeure.DureeToTimeSpan(v.hHeureDeb, BRIDATOHeure.Format.HHmm);
                    TimeSpan tsFin = BRIDATOHeure.DureeToTimeSpan(v.hHeureFin, BRIDATOHeure.Format.HHmm);

                    string xHor = v.planning_collabs[0].oCollab.sHor;
                    string xSoc = v.planning_collabs[0].oCollab.oSociete.sCode;

                    datedebut = BRIDATODate.DateChaineVersDateTime(v.dDateDeb + v.hHeureDeb + "00", BRIDATODate.Format.yyyyMMddHHmmss);
                    datefin = BRIDATODate.DateChaineVersDateTime(v.dDateFin + v.hHeureFin + "00", BRIDATODate.Format.yyyyMMddHHmmss);

                    if (TimeSpan.Equals(tsDeb, bridatoTabPlanTheo.getHeure(BRIDATOTablePlan_theo.typeHeure.debutAM, xHor, datedebut, xSoc)) &&
                        TimeSpan.Equals(tsFin, bridatoTabPlanTheo.getHeure(BRIDATOTablePlan_theo.typeHeure.finPM, xHor, datefin, xSoc)))
                    {
                        v.bAllDay = true;
                    }
                }
            }

            return tabPlanning;

        }

        /// <summary>
        /// After getFromPlanning, the rows are read from placollTable.enregistrements. A task with
        /// no collaborator row gives null, and CreeModifEnregistrement returns that value as is.
        /// </summary>
        public BRIDATOEnrPlanning getPlanning(long iPlaId)
        {
            BRIDATOTablePlanning_collab placollTable = new BRIDATOTablePlanning_collab(cnx);
            placollTable.getFromPlanning(new long[] { iPlaId });
            if (placollTable.enregistrements.Length == 0)
            { return null; }
            return this.completeInfo(placollTable.enregistrements)[0];
        }


        /// <summary>
        /// The public constructor always opens the non-archive table.
        /// </summary>
        public BRIDATOTablePlanning(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        /// <summary>
        /// barchive is passed to the base table to choose between the archive and the live table.
        /// </summary>
        internal BRIDATOTablePlanning(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        /// <summary>
        ///  Gestion de l'erreur
        /// </summary>
        public string err_MsgErreur;

        public class BRIDATOExceptionPlanningChevauchement : BRIDATOException
        {
            public BRIDATOExceptionPlanningChevauchement(string psMessage) : base(psMessage)
            {
            }
        }
        /// <summary>
        /// Raised by CreeModifEnregistrement when the input data is invalid, for example a missing
        /// collaborator, bad hours or a missing task type.
        /// </summary>
        public class BRIDATOExceptionCreaModif : BRIDATOException
        {
            public BRIDATOExceptionCreaModif(string psMessage) : base(psMessage)
            {
            }
        }
        /// <summary>
        /// Raised by TestValiditeTache whenever the security settings forbid the requested action.
        /// </summary>
        public class BRIDATOExceptionActionNonValide : BRIDATOException
        {
            public BRIDATOExceptionActionNonValide(string psMessage) : base(psMessage)
            {
            }
        }
        /// <summary>
        /// Selects which rights TestValiditeTache applies: table rights, creator rules, and the
        /// wording of each refusal.
        /// </summary>
        public enum ActionPlanning
        {
            _ACTION_ADD = 1,
            _ACTION_SET = 2,
            _ACTION_DEL = 3
        }


        /// <summary>
        /// Type de table liée : TACHES
        /// </summary>
        public BRIDATOEnrTache[] taches
        {
            // Each linked-table property looks up its array by key through getArrayTableLie and
            // casts every element; Cast throws InvalidCastException if an element is of another
            // type.
            get { return getArrayTableLie("taches").Cast<BRIDATOEnrTache>().ToArray(); }
        }

        /// <summary>
        /// Type de table liée : CATEGORIE_TACHES
        /// </summary>
        public BRIDATOEnrCategorie_tache[] categorie_taches
        {
            get { return getArrayTableLie("categorie_taches").Cast<BRIDATOEnrCategorie_tache>().ToArray(); }
        }

        /// <summary>
        /// Type de table liée : collabsCREATEUR
        /// </summary>
        public BRIDATOEnrCollab[] collabsCREATEUR
        {
            get { return getArrayTableLie("collabsCREATEUR").Cast<BRIDATOEnrCollab>().ToArray(); }
        }

        /// <summary>
        /// Type de table liée : ADRESSES
        /// </summary>
        public BRIDATOEnrAdresse[] adresses
        {
            get { return getArrayTableLie("adresses").Cast<BRIDATOEnrAdresse>().ToArray(); }
        }

        /// <summary>
        /// Type de table liée : collabsMODIF
        /// </summary>
        public BRIDATOEnrCollab[] collabsMODIF
        {
            get { return getArrayTableLie("collabsMODIF").Cast<BRIDATOEnrCollab>().ToArray(); }
        }

        /// <summary>
        /// Tells the generic base which record type to build for each PLANNING row it reads.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPlanning);
        }

    }
}

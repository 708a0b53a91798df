/*
 * Queries and maintains PLANNING_COLLAB rows, which link planning entries to collaborators and
 * optionally to alarms. recupPeriode selects rows whose planning overlaps a date range and hides
 * private entries created by anyone other than the connection's current collaborator.
 * istacheChevauche compares a planning with the other entries of its collaborators and throws a
 * listing of any conflicts. Deleting removes the row's alarm and writes a log entry through
 * BRIDATOTableOutlooksuplog before deleting the row. Saving writes the rows' alarms before the
 * rows themselves.
 */
using BRIDATO.DiaClient.Gestion.Planning;
using BRIDATO.SQL;
using System;
using System.Data;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTablePlanning_collab : BRIDATOTable<BRIDATOEnrPlanning_collab>
    {
        public BRIDATOEnrPlanning_collab[] recupPeriode(DateTime datedebut, DateTime datefin ,string[] collab )
        {
            string sdatedebut= datedebut.ToString("yyyyMMdd");
            string sdatefin = datefin.ToString("yyyyMMdd");
            string condition = "";
            // A planning overlaps the range if it starts in the range, ends in the range, or
            // starts before and ends after it. yyyyMMdd strings sort in date order, so string
            // comparison works here.
            condition += "  ((PLA_DATE_DEB between " + outilSQL.Quote(sdatedebut) + " and " + outilSQL.Quote(sdatefin) + "";
            condition += " OR PLA_DATE_FIN between " + outilSQL.Quote(sdatedebut) + " and " + outilSQL.Quote(sdatefin) + ")";
            condition += "  OR ( PLA_DATE_DEB < " + outilSQL.Quote(sdatedebut) + " and PLA_DATE_FIN > " + outilSQL.Quote(sdatefin) + "))";
            // Private entries are returned only to the collaborator who created them, identified
            // by collabEnCours on the connection.
            condition += " AND ( PLA_B_PRIVE = 0 OR ( PLA_B_PRIVE = 1 AND COL_CODE_CREATEUR= " + outilSQL.Quote(((IACDConnexionDia)cnx).collabEnCours.sCode) + " ))";
            // Restricts the result to the given collaborator codes through an IN condition on
            // PLANNING_COLLAB.COL_CODE.
            condition += " AND " + outilSQL.construitConditionIn(collab, "PLANNING_COLLAB.COL_CODE");
            SQLSelectEnregistrements(condition);
            return enregistrements;
        }
        public BRIDATOEnrPlanning_collab[] recupPeriode(DateTime datedebut, DateTime datefin ,BRIDATOListePlanning myConf )
        {
            string sdatedebut= datedebut.ToString("yyyyMMdd");
            string sdatefin = datefin.ToString("yyyyMMdd");
            string condition = "";
            condition += "  ((PLA_DATE_DEB between " + outilSQL.Quote(sdatedebut) + " and " + outilSQL.Quote(sdatefin) + "";
            condition += " OR PLA_DATE_FIN between " + outilSQL.Quote(sdatedebut) + " and " + outilSQL.Quote(sdatefin) + ")";
            condition += "  OR ( PLA_DATE_DEB < " + outilSQL.Quote(sdatedebut) + " and PLA_DATE_FIN > " + outilSQL.Quote(sdatefin) + "))";
            condition += " AND ( PLA_B_PRIVE = 0 OR ( PLA_B_PRIVE = 1 AND COL_CODE_CREATEUR= " + outilSQL.Quote(((IACDConnexionDia)cnx).collabEnCours.sCode) + " ))";
            // In this overload, the collaborator filter comes from myConf.getConditionSQL instead
            // of a list of codes.
            condition += " AND "+ myConf.getConditionSQL();
            SQLSelectEnregistrements(condition);
            return enregistrements;
        }

        public BRIDATOEnrPlanning_collab[] getFromPlanning(long[] plaids)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionIn(plaids,"PLANNING.PLA_ID"));
            // Rows with no collaborator attached are dropped from the result.
            return enregistrements.Where(T=>T.oCollab != null).ToArray();
        }
        /// <summary>
        /// Checks the planning's members against their other appointments that overlap it. Throws
        /// BRIDATOExceptionPlanningChevauchement listing them, otherwise returns true.
        /// </summary>
        public bool istacheChevauche(BRIDATOEnrPlanning planning)
        {
            // An unsaved planning (idId 0) with an empty collaborator list has nothing to compare,
            // so the method returns true without querying.
            if (planning.idId == 0 && planning.planning_collabs != null && planning.planning_collabs.Length == 0)
            {
                return true;
            }

            // The start and end are date and time strings joined together, matching the concat of
            // date and time columns in the SQL so the two compare as one string.
            string debut = outilSQL.Quote((planning.dDateDeb + planning.hHeureDeb));
            string fin = outilSQL.Quote((planning.dDateFin + planning.hHeureFin));
            // Excludes the planning's own rows, so an existing planning does not conflict with
            // itself.
            string condition = "PLANNING.PLA_ID <> " + planning.idId.ToString();
            condition += " AND " + outilSQL.construitConditionIn(planning.planning_collabs.Select(T=>T.oCollab.sCode).ToArray(), "PLANNING_COLLAB.COL_CODE");
            condition += " AND (( concat(pla_date_fin, pla_heure_fin) between " + debut + " and " + fin + " )";
            condition += " OR ( concat(pla_date_deb, pla_heure_deb) between " + debut + " and " + fin + " ) OR ( concat(pla_date_deb, pla_heure_deb) between " + debut + " and " + fin + " )";
            condition += " OR ( concat(pla_date_deb, pla_heure_deb) < " + debut + " and concat(pla_date_fin, pla_heure_fin) > " + fin + "))";
            SQLSelectEnregistrements(condition);

            string sChaine = "";
            foreach (BRIDATOEnrPlanning_collab enrexistant in enregistrements)
            {
                string debutexistant = enrexistant.oPlanning.dDateDeb + enrexistant.oPlanning.hHeureDeb;
                string finexistant = enrexistant.oPlanning.dDateFin + enrexistant.oPlanning.hHeureFin;
                // Entries that only touch are not conflicts. For example, an existing 10:00–11:00
                // entry and a new 11:00–12:00 one are skipped, because the existing end equals the
                // new start.
                if (debutexistant != (planning.dDateFin + planning.hHeureFin) && finexistant != (planning.dDateDeb + planning.hHeureDeb))
                {
                    // Private tasks are listed without their subject.
                    if (enrexistant.oPlanning.bPrive)
                    {
                        sChaine += " la tâche : Tâche privée, du collaborateur " + enrexistant.oCollab.sNom + " " + enrexistant.oCollab.sPrenom + "\r\n";
                    }
                    else
                    {
                        sChaine += " la tâche : " + enrexistant.oPlanning.sObjet + ", du collaborateur " + enrexistant.oCollab.sNom + " " + enrexistant.oCollab.sPrenom + "\r\n";
                    }
                }
            }
            if (!string.IsNullOrEmpty(sChaine))
            {
                sChaine = "La tâche en cours de traitement entre en conflit avec : \r\n" + sChaine;
                // Any conflict raises an exception instead of returning false, so the method only
                // ever returns true.
                throw new BRIDATOTablePlanning.BRIDATOExceptionPlanningChevauchement(sChaine);
            }
            return true;
        }
        public BRIDATOEnrPlanning_collab[] getfromLcharge(long Lchargeid)
        {
             SQLSelectEnregistrements("LCHARGE_ID=" + Lchargeid.ToString());
             return enregistrements;
        }
        public BRIDATOEnrPlanning_collab getfromAlarme(long alarmeid)
        {
            SQLSelectEnregistrements("PLANNING_COLLAB.ALARME_ID=" + alarmeid.ToString());
            // Returns the first row linked to the alarm, or null when there is none.
            if (premierEnregistrementExist())
            {
                return enregistrements[0];
            }
            else
            {
                return null;
            }
        }
     
        public void DeleteEnregistrement(BRIDATOEnrPlanning_collab pla_col)
        {
            string addlog = "";
            // The linked alarm is deleted first, through BRIDATOTableAlarme, which is also given
            // this row.
            if(pla_col.oAlarme != null)
            {
                BRIDATOTableAlarme PA = new BRIDATOTableAlarme(cnx);
                PA.DeleteEnregistrement(pla_col.oAlarme, pla_col);
            }
            // The log text starts with the address name and " - " when the planning has a named
            // address.
            addlog = (pla_col.oPlanning.oAdresse != null && !string.IsNullOrEmpty(pla_col.oPlanning.oAdresse.sNom))  ? pla_col.oPlanning.oAdresse.sNom + " - " : "";
            BRIDATOTableOutlooksuplog tuolog = new BRIDATOTableOutlooksuplog(cnx);
            try
            {
                addlog += BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(pla_col.oPlanning.dDateDeb).ToShortDateString() + " ";
                addlog += BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan(pla_col.oPlanning.hHeureDeb).ToString() + " > ";
                addlog += BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(pla_col.oPlanning.dDateFin).ToShortDateString() + " ";
                addlog += BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan(pla_col.oPlanning.hHeureFin).ToString();
            }
            catch(Exception)
            {
                // If date or time conversion throws, the raw stored start date and times are used
                // instead.
                addlog += pla_col.oPlanning.dDateDeb + " ";
                addlog += pla_col.oPlanning.hHeureDeb + " > ";
                addlog += BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(pla_col.oPlanning.dDateFin).ToShortDateString() + " ";
                addlog += pla_col.oPlanning.hHeureFin;
            }
            // Writes the log entry, keyed by the planning type, this row's id and the collaborator
            // code, before the row itself is deleted.
            tuolog.addLog(BRIDATOEnumOutlookSupLog._TYPE_PLANNING, pla_col.idId, addlog, pla_col.oCollab.sCode);
            base.DeleteEnregistrement(pla_col);
        }
        public void DeleteEnregistrements(BRIDATOEnrPlanning_collab[] pla_cols)
        {
            // Rows are deleted one at a time, so each one gets its alarm removal and log entry.
            foreach(BRIDATOEnrPlanning_collab pl in pla_cols)
            {
                DeleteEnregistrement(pl);
            }
        }
        public override BRIDATOEnrPlanning_collab[] SauvegardeEnregistrements(BRIDATOEnrPlanning_collab[] pla_cols)
        {
            // Alarms of the given rows are saved before the rows. Rows without an alarm are left
            // out of that save.
            new BRIDATOTableAlarme(cnx).SauvegardeEnregistrements((from BRIDATOEnrPlanning_collab T in pla_cols where T.oAlarme != null select T.oAlarme).ToArray());
            return base.SauvegardeEnregistrements(pla_cols);
        }
        public BRIDATOTablePlanning_collab(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTablePlanning_collab(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPlanning_collab);
        }
        public BRIDATOEnrPlanning[] plannings
        {
            get
            {
                // Linked records are fetched by relation name through getArrayTableLie and cast to
                // their record type.
                return getArrayTableLie("plannings").Cast<BRIDATOEnrPlanning>().ToArray();
            }
        }
        public BRIDATOEnrCollab[] collabs
        {
            get
            {
                return getArrayTableLie("collabs").Cast<BRIDATOEnrCollab>().ToArray();
            }
        }
        public BRIDATOEnrAlarme[] alarmes
        {
            get
            {
                return getArrayTableLie("alarmes").Cast<BRIDATOEnrAlarme>().ToArray();
            }
        }
    }
}

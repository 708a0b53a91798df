/*
 * Serves the planning screens: agenda and planning reads, tasks, categories, places, public
 * holidays, the collaborator's saved planning lists with their default, and an iCalendar export.
 * Most methods build a new table object on the inherited connection and forward to it. A list is
 * stored as a header plus criteria, so saving and deleting touch both tables in a fixed order, and
 * the default list is kept as a collaborator parameter. getICS builds its text in the _reponse
 * field through WriteResponse, resetting it first and returning it at the end, so calls on one
 * instance must not overlap.
 */
using System.Linq;
using System;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Gestion.Planning;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierPlanning : BRIDATOMetierDia
  {
        /// <summary>
        /// Text buffer for getICS; WriteResponse appends to it, and getICS overwrites it at the
        /// start of each export.
        /// </summary>
        private string _reponse = "";
        public BRIDATOMetierPlanning(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        { }


        public BRIDATOEnrPlanning[] recupAgenda(DateTime datedebut, string colCode, int inbjour = 7)
        {
            return new BRIDATOTablePlanning(cnx).recupereAgenda(datedebut, colCode, inbjour);
        }

        public BRIDATOEnrPlanning[] recupPlanning(DateTime datedebut, string[] colCode, int inbjour = 365)
        {
            return new BRIDATOTablePlanning(cnx).recuperePlanning(datedebut, colCode, inbjour);
        }

        /// <summary>
        /// The list id is resolved to its planning criteria first; recupListeDiaClient throws for a
        /// list of another component, and then no planning is read.
        /// </summary>
        public BRIDATOEnrPlanning[] recupPlanning(DateTime datedebut, long idListeDiaclient, int inbjour = 365)
        {
            var Liste = recupListeDiaClient(idListeDiaclient);

            return new BRIDATOTablePlanning(cnx).recuperePlanning(datedebut, Liste, inbjour);
        }


        /// <summary>
        /// Only lists whose iComposant is the planning component are accepted. The list is loaded
        /// from the value of the first criterion named "FG"; with no such criterion, chargeListe
        /// receives null.
        /// </summary>
        public BRIDATOListePlanning recupListeDiaClient(long lstid)
        {
            var listeEnr = recupListe(lstid);
            if (listeEnr.iComposant != (int)BRIDATOEnumListesComposant._LST_CP_PLANNING) throw new BRIDATOException("Cette liste n'est pas une liste planning DiaClient!");
            var liste = new BRIDATOListePlanning(cnx);

            liste.chargeListe(
                listeEnr.champs.Where(T => T.sChamps == "FG").Select(T => T.sValeur).FirstOrDefault()
            );
            return liste;
        }

        public BRIDATOEnrPlanning recupPlanning(long plaid)
        {
            return new BRIDATOTablePlanning(cnx).recuperePlanning(plaid);
        }

        public BRIDATOEnrTache[] recupTaches(bool securiteliePaie = true)
        {
            return new BRIDATOTableTache(cnx).getTaches(securiteliePaie);
        }

        public BRIDATOEnrTache recupTache(string sCode, bool securiteliePaie = true)
        {
            return new BRIDATOTableTache(cnx).getTache(sCode, securiteliePaie);
        }

        public BRIDATOEnrCategorie_tache[] recupCategories(string sCodeTache)
        {
            return new BRIDATOTableCategorie_tache(cnx).recupCategories(sCodeTache);
        }

        public BRIDATOEnrCategorie_tache[] recupCategories()
        {
            return new BRIDATOTableCategorie_tache(cnx).enregistrements;
        }

        public BRIDATOEnrCategorie_tache recupCategorie(string sCode)
        {
            return new BRIDATOTableCategorie_tache(cnx).recupCategorie(sCode);
        }

        public BRIDATOEnrLieu[] recupLieux() {
            return new BRIDATOTableLieu(cnx).enregistrements;
        }

        public BRIDATOEnrListe[] recupListesWebPlanningCollab() {
            // A connection that is not a collaborator gets null rather than an empty array, here
            // and in recupListesPlanningCollab, so callers must test for null.
            if (!cnx.estUnCollaborateur) return null;
            return new BRIDATOTableListe(cnx).recupListes(cnx.collabEnCours.sCode, BRIDATOEnumListesComposant._LST_WEB_PLANNING_COLLAB); ;
        }

        public BRIDATOEnrListe[] recupListesPlanningCollab() {
            if (!cnx.estUnCollaborateur) return null;
            return new BRIDATOTableListe(cnx).recupListes(cnx.collabEnCours.sCode, BRIDATOEnumListesComposant._LST_CP_PLANNING); ;
        }

        public BRIDATOEnrListe recupListe(long lstId)
        {
            return new BRIDATOTableListe(cnx).recupListe(lstId);
        }

        public BRIDATOEnrListe sauvegardeListe(BRIDATOEnrListe liste) {
            // The header is saved before the criteria because each criterion takes liste.idId as
            // it stands after this save.
            new BRIDATOTableListe(cnx).SauvegardeEnregistrement(liste);
            // A null or empty criteria array skips the second save.
            if (liste.champs != null && liste.champs.Length != 0) {
                new BRIDATOTableListe_crit(cnx).SauvegardeEnregistrements(
                    liste.champs.Select(T => {
                        T.idLst  = liste.idId;
                        return T;
                    }).ToArray()
                );
            }
            return liste;
        }

        public void supprimeListe(long lstId) {
            BRIDATOTableListe tableListe = new BRIDATOTableListe(cnx);
           
            BRIDATOEnrListe liste = tableListe.recupListe(lstId);
            // The default is read before anything is deleted so it can be compared with lstId at
            // the end.
            long listeDefaut = getListeDefaut();

            // Criteria are deleted first; if that fails the method throws and the header stays in
            // place.
            if (liste.champs != null && liste.champs.Length != 0) {
                if (!new BRIDATOTableListe_crit(cnx).DeleteEnregistrements(liste.champs)) {
                    throw new Exception("Erreur lors de la suppression des critères de la liste " + liste.sNom);
                }
            }


            if (!tableListe.DeleteEnregistrement(liste)) {
                throw new Exception("Erreur lors de la supression de la liste " + liste.sNom);
            }
            // If the removed list was the collaborator's default, the stored default is cleared
            // (setListeDefaut(0) writes an empty value).
            if (listeDefaut == lstId) {
                setListeDefaut(0);
            }

        }

        public BRIDATOEnrPlanning CreeModifEnregistrement(BRIDATOEnrPlanning planning)
        {
            return new BRIDATOTablePlanning(cnx).CreeModifEnregistrement(planning);
        }

        public bool isTacheChevauche (BRIDATOEnrPlanning planning)
        {
            return new BRIDATOTablePlanning_collab(cnx).istacheChevauche(planning);
        }

        public BRIDATOEnrPlanning getTachePlanning(long iPlaId)
        {
            return new BRIDATOTablePlanning(cnx).getPlanning(iPlaId);
        }

        public  void supprimeTachePlanning (long iPlaid)
        {
            BRIDATOEnrPlanning Planning = getTachePlanning(iPlaid);
            // An id that finds no planning is ignored, and the result of the delete is not
            // returned.
            if (Planning != null) new BRIDATOTablePlanning(cnx).DeleteEnregistrement(Planning);
        }

        public long getListeDefaut()
        {
            string listeDefaut = new BRIDATOParametres(cnx).getParamCollab(
                "LISTE",
                BRIDATOEnumListesComposant._LST_WEB_PLANNING_COLLAB.ToString()
            );
            // The default is stored as text: empty means 0, that is no default; any other value
            // goes through Convert.ToInt64, which throws on non-numeric text.
            if (string.IsNullOrEmpty(listeDefaut)) return 0;
            else return Convert.ToInt64(listeDefaut);
        }

        public void setListeDefaut(long lstid)
        {
            string valeur = lstid.ToString();
            // 0 is written as an empty string, which getListeDefaut reads back as 0; the parameter
            // is keyed to the current collaborator's code.
            if (lstid == 0)
            {
                valeur = "";
            }
            new BRIDATOParametres(cnx).setParamCollab(
                "LISTE",
                BRIDATOEnumListesComposant._LST_WEB_PLANNING_COLLAB.ToString(),
                cnx.collabEnCours.sCode,
                valeur
            );
        }

        public BRIDATOEnrJours_feries[] recupJourFeriés(DateTime datedebut, int inbjour = 365)
        {
            // The end date is datedebut plus inbjour days, so the default of 365 covers about one
            // year from datedebut.
            return new BRIDATOTableJours_feries(cnx).recupereJoursFeries(datedebut, datedebut.AddDays(inbjour));
        }

        public static BRIDATOEnrPlanning[] getplanningfromICS(string url ) {
            return null;
        }

    public string getICS(BRIDATOEnrPlanning[] taches, string HostName ="") {

            // Assigning here instead of appending drops whatever an earlier export left in the
            // buffer.
            _reponse = "BEGIN:VCALENDAR";
            WriteResponse("VERSION:2.0");
            WriteResponse("PRODID:BRIDATO Groupe 2015");
            WriteResponse("CALSCALE:GREGORIAN");
            WriteResponse("METHOD:PUBLISH");
            WriteResponse("X-PUBLISHED-TTL:PT1M");
            WriteResponse("Name:Calendrier de "+ cnx.collabEnCours.sPrenom +" "+ cnx.collabEnCours.sNom);
            WriteResponse("X-WR-CALNAME:Calendrier de "+ cnx.collabEnCours.sPrenom +" "+ cnx.collabEnCours.sNom);
            WriteResponse("X-WR-CALDESC:Calendrier Diaclient du collaborateur "+ cnx.collabEnCours.sPrenom +" "+ cnx.collabEnCours.sNom);
            WriteResponse("X-WR-TIMEZONE:Europe/Paris");
            foreach (BRIDATOEnrPlanning tache in taches) {
                WriteResponse("BEGIN:VEVENT");
                if (tache.oCollabCREATEUR != null) {
                    WriteResponse("ORGANIZER;CN=" + tache.oCollabCREATEUR.sPrenom+" "+ tache.oCollabCREATEUR.sNom+":MAILTO:" + (!string.IsNullOrEmpty(tache.oCollabCREATEUR.sEmail)?tache.oCollabCREATEUR.sEmail:"no@mail.com"));
                }

                // Date and time text are joined and given "00" seconds to fit the yyyyMMddHHmmss
                // format, so the date part must hold 8 digits and the time part 4.
                DateTime dddebut = BRIDATODate.DateChaineVersDateTime(tache.dDateDeb + tache.hHeureDeb + "00", BRIDATO.Util.BRIDATODate.Format.yyyyMMddHHmmss);

                // Local times are converted to UTC because DateFormat ends with a literal Z.
                WriteResponse("DTSTART:" + dddebut.ToUniversalTime().ToString(DateFormat));

                DateTime ddffin = BRIDATODate.DateChaineVersDateTime(tache.dDateFin + tache.hHeureFin + "00", BRIDATO.Util.BRIDATODate.Format.yyyyMMddHHmmss);

                WriteResponse("DTEND:" + ddffin.ToUniversalTime().ToString(DateFormat));
                WriteResponse("LOCATION:" + BRIDATOChaine.SansAccent(tache.sLieu));
                // The UID joins the planning id and the host name, with localhost when none is
                // given, so a task keeps the same UID from one export to the next.
                WriteResponse("UID:" + tache.idId+"@"+ (string.IsNullOrEmpty(HostName)?"localhost":HostName));
                string bConfirmation = ""; //"TENTATIVE", "ACCEPTED", "DECLINED"

                // alarme is declared once per task, so a task without a matching alarm writes
                // none.
                string alarme = "";
                string attendee = "";
                foreach (var rdv in tache.planning_collabs)
                {
                    bConfirmation = "";
                    attendee = "";

                    // Participation status: confirmed gives ACCEPTED, otherwise bEmail gives
                    // TENTATIVE, otherwise NEEDS-ACTION; a collaborator without an email gets a
                    // placeholder address.
                    if (rdv.bConfirme) {
                        bConfirmation = "ACCEPTED";
                    } else if (rdv.bEmail)
                    {
                        bConfirmation = "TENTATIVE";
                    }
                    else
                    {
                        bConfirmation = "NEEDS-ACTION";
                    }
                    attendee = "ATTENDEE;CUTYPE=INDIVIDUAL;ROLE=REQ-PARTICIPANT;PARTSTAT=" + bConfirmation + ";CN="+ rdv.oCollab.sPrenom+" " + rdv.oCollab.sNom + ":MAILTO:" + (!string.IsNullOrEmpty(rdv.oCollab.sEmail) ? rdv.oCollab.sEmail : "no@mail.com");

                    WriteResponse(attendee);
                    
                    //alarme pour le collab connecté dans la gestion du planning (autres que lui ne sont pas considérés...dommage!)
                    if (rdv.oCollab.sCode == cnx.collabEnCours.sCode && rdv.oAlarme != null) {
                            // Only the connected collaborator's alarm is used; if several of their
                            // rows carry one, the last overwrites the others.
                            DateTime alarmeDate = BRIDATODate.DateChaineVersDateTime(rdv.oAlarme.dDate + rdv.oAlarme.hHeure + "00", BRIDATO.Util.BRIDATODate.Format.yyyyMMddHHmmss);

                            // The trigger is the gap between task start and alarm time, written as
                            // a signed duration. Example: start 10:00 and alarm 09:30 give +30
                            // minutes, so TRIGGER:-P0DT0H30M0S, 30 minutes before; an alarm at
                            // 10:15 gives -15 minutes and TRIGGER:+P0DT0H15M0S. Equal times give
                            // zero ticks and a + sign.
                            TimeSpan tsAlarme = dddebut - alarmeDate;

                            bool casSigne = tsAlarme.Ticks > 0;

                            // The alarm block keeps real CRLF separators because it is later
                            // appended to _reponse directly, bypassing WriteResponse, which would
                            // escape them; newlines in the alarm text itself are escaped here
                            // instead.
                            alarme = "BEGIN:VALARM";
                            alarme += "\r\nACTION:DISPLAY";
                            alarme += "\r\nDESCRIPTION:" + rdv.oAlarme.s.Replace((Environment.NewLine),@"\n");
                            alarme += "\r\nTRIGGER:";
                            if (casSigne) alarme += "-";
                            else alarme += "+";
                            alarme += "P" + Math.Abs(tsAlarme.Days).ToString() + "DT" + Math.Abs(tsAlarme.Hours).ToString() + "H" + Math.Abs(tsAlarme.Minutes).ToString() + "M" + Math.Abs(tsAlarme.Seconds).ToString() + "S";
                            alarme += "\r\nEND:VALARM";

                        }
                }

                string bCorrespConfirmation = ""; //"TENTATIVE", "ACCEPTED", "DECLINED"
                // External contacts get the same status mapping as collaborators but never an
                // alarm.
                foreach (var rdv in tache.planning_corresps)
                {
                    bCorrespConfirmation = "";

                    if (rdv.bConfirme) {
                        bCorrespConfirmation = "ACCEPTED";
                    } else if (rdv.bEmail)
                    {
                        bCorrespConfirmation = "TENTATIVE";
                    }
                    else
                    {
                        bCorrespConfirmation = "NEEDS-ACTION";
                    }
                    attendee = "ATTENDEE;CUTYPE=INDIVIDUAL;ROLE=REQ-PARTICIPANT;PARTSTAT=" + bCorrespConfirmation + ";CN=" + rdv.oCorresp.sPrenom + " " + rdv.oCorresp.sNom + ":MAILTO:" + (!string.IsNullOrEmpty(rdv.oCorresp.sEmail) ? rdv.oCorresp.sEmail : "no@mail.com");

                    WriteResponse(attendee);
                }

                WriteResponse("DTSTAMP:" + DateTime.Now.ToUniversalTime().ToString(DateFormat));
                WriteResponse("SUMMARY:" + tache.sObjet);

                // With an address, the description gets a separator line, the address label, only
                // the phone and address lines that are not empty, then postcode and town;
                // WriteResponse later turns Environment.NewLine sequences into the two literal
                // characters \n.
                string description = tache.s;

                if (tache.oAdresse != null) {
                    description += "\r\n" + "----------------------" + "\r\n";
                    description += tache.oAdresse.getLibelle() + "\r\n";


                    description += (!string.IsNullOrEmpty(tache.oAdresse.sTel1) ? tache.oAdresse.sTel1 + "\r\n" : "");
                    description += (!string.IsNullOrEmpty(tache.oAdresse.sTel2) ? tache.oAdresse.sTel2 + "\r\n" : "");

                    description += (!string.IsNullOrEmpty(tache.oAdresse.sAdr1) ? tache.oAdresse.sAdr1 + "\r\n" : "");
                    description += (!string.IsNullOrEmpty(tache.oAdresse.sAdr2) ? tache.oAdresse.sAdr2 + "\r\n" : "");
                    description += (!string.IsNullOrEmpty(tache.oAdresse.sAdr3) ? tache.oAdresse.sAdr3 + "\r\n" : "");
                    description += tache.oAdresse.sPostalCode + " " + tache.oAdresse.sVille + "\r\n";
                }
                
                WriteResponse("DESCRIPTION:" + description);

                WriteResponse("PRIORITY:5");
                WriteResponse("CLASS:PUBLIC");
                // The alarm is inserted before END:VEVENT so it sits inside the event block.
                if (!string.IsNullOrEmpty(alarme))
                    _reponse += "\r\n" + alarme;

                WriteResponse("END:VEVENT");
            }
            WriteResponse("END:VCALENDAR");
            return _reponse;
        }


        /// <summary>
        /// Every line passes through here: Environment.NewLine sequences become a literal \n and
        /// the line gets a CRLF in front, so each line after BEGIN:VCALENDAR is separated by CRLF.
        /// </summary>
        private void WriteResponse(string txt)
        {
            txt = txt.Replace(Environment.NewLine, @"\n");
            _reponse += "\r\n" + txt;

        }



        /// <summary>
        /// In .NET custom date formats T and Z are not specifiers, so they print as they are;
        /// values must be in UTC before formatting, which each caller here does with
        /// ToUniversalTime.
        /// </summary>
        private string DateFormat { get { return "yyyyMMddTHHmmssZ"; } }



  }


}

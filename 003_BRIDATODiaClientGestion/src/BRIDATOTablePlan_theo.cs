/*
 * Computes theoretical working times from holiday and schedule data cached on the instance. Call
 * initialiseJoursFeries and initialiseHoraires first. Until then both arrays are empty, so no date
 * counts as a holiday and every schedule lookup falls back to a default 08:00–12:00 / 14:00–18:00
 * day. getHeure returns one boundary time of a day. getDureeTravaillee walks day by day between
 * two DateTimes: full days add their whole duration, and the first and last day add only their
 * partial hours.
 */
using BRIDATO.SQL;
using System;
using System.Data;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTablePlan_theo : BRIDATOTable<BRIDATOEnrPlan_theo>
    {
        /// <summary>
        /// Filled by initialiseJoursFeries and read by every later holiday lookup until it is
        /// replaced.
        /// </summary>
        BRIDATOEnrJours_feries[] joursferiés = new BRIDATOEnrJours_feries[0];
        /// <summary>
        /// Filled by initialiseHoraires. getHoraire searches it by schedule code and application
        /// date.
        /// </summary>
        BRIDATOTableHoraire_jour.horaire[] horaires = new BRIDATOTableHoraire_jour.horaire[0];
        public enum typeHeure
        {
            debutAM,
            finAM,
            debutPM,
            finPM
        }
        public BRIDATOTablePlan_theo(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTablePlan_theo(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPlan_theo);
        }
        /// <summary>
        /// Cette méthode initialise les jours feriés entre 2 dates, Ces données sont disponibles pour les autres méthodes de cette instance jusqu'à nouvelle initialisation.
        /// </summary>
        public void initialiseJoursFeries(DateTime debut, DateTime fin)
        {
            joursferiés = new BRIDATOTableJours_feries(cnx).recupereJoursFeries(debut, fin);
        }
        /// <summary>
        /// Cette méthode initialise les horaires entre une date fixe et une date butoir pour les codes en paramètres. Ces données sont disponibles pour les autres méthodes de cette instance jusqu'à nouvelle initialisation.
        /// </summary>
        public void initialiseHoraires(DateTime fin, BRIDATOEnrCollab[] collabs)
        {
            horaires = new BRIDATOTableHoraire_jour(cnx).recupereHoraires(fin, collabs);
        }
        /// <summary>
        /// Renvoi le libelle d'une journée feriée d'une société
        /// </summary>
        public string getLibellejourFerie(DateTime date, string sSocCode = "")
        {
            // A holiday is matched by comparing its dDate with the date converted through
            // DateTimeVersDateChaine.
            BRIDATOEnrJours_feries[] existants = joursferiés.Where(T => T.dDate == BRIDATO.Util.BRIDATODate.DateTimeVersDateChaine(date)).ToArray();
            if (existants == null || existants.Length == 0)
            {
                return "";
            }
            // The first holiday on the date is kept as a fallback. With no company code, or no
            // entry for that company, its label is returned, so a holiday of another company still
            // makes the result non-empty.
            string sretour =  existants[0].sLibelle;
            if (string.IsNullOrEmpty(sSocCode))
            {
                return sretour;
            }
            existants = existants.Where(T => T.sSoc == sSocCode).ToArray();
            if(existants == null || existants.Length == 0)
            {
                return sretour;
            }
            
            return existants[0].sLibelle;
        }
        private BRIDATOTableHoraire_jour.horaire getHoraire(string sCodeHoraire, DateTime date)
        {
            // Takes the first cached schedule with this code whose application date is on or
            // before the date. Which schedule that is depends on the order in which
            // recupereHoraires returned them.
            BRIDATOTableHoraire_jour.horaire[] existants = horaires.Where(T => T.sCode == sCodeHoraire && T.dateApplication <= date).ToArray();
            if (existants == null || existants.Length == 0) { return null; }
            return existants[0];
        }
        private BRIDATOTableHoraire_jour.journee getHeureTravaille(string sCodeHoraire, DateTime date)
        {
            BRIDATOTableHoraire_jour.horaire horaire = getHoraire(sCodeHoraire, date);
            BRIDATOTableHoraire_jour.journee retour;
            if (horaire != null)
            {
                int jour = BRIDATO.Util.BRIDATODate.DateversJour(date);
                // DateversJour gives a 1-based index into journees, hence jour - 1.
                retour = horaire.journees[jour - 1];
            }
            else
            {
                // With no matching schedule, a fixed 08:00–12:00 and 14:00–18:00 day is used.
                retour = new BRIDATOTableHoraire_jour.journee();
                retour.hheuredebutAM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("0800");
                retour.hheurefinAM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("1200");
                retour.hheuredebutPM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("1400");
                retour.hheurefinPM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("1800");
            }
            return retour;
        }
        /// <summary>
        /// Renvoi l'heure exacte d'un horaire en fonction des paramètres fournis
        /// </summary>
        public TimeSpan getHeure(typeHeure type, string sCodeHoraire, DateTime date, string SocCode)
        {
            // A holiday returns 00:00 for every boundary type, before any schedule is consulted.
            if (!string.IsNullOrEmpty(getLibellejourFerie(date, SocCode))) { return BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("0000"); }
            BRIDATOTableHoraire_jour.journee horaire = getHeureTravaille(sCodeHoraire, date);
            TimeSpan retour = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("0000");
            switch (type)
            {
                case typeHeure.debutAM:
                    retour = horaire.hheuredebutAM;
                    break;
                case typeHeure.finAM:
                    retour = horaire.hheurefinAM;
                    break;
                case typeHeure.debutPM:
                    retour = horaire.hheuredebutPM;
                    break;
                case typeHeure.finPM:
                    retour = horaire.hheurefinPM;
                    break;
            }
            return retour;
        }
        /// <summary>
        /// Counts the worked hours from the given HHmm time to the end of the day, skipping the
        /// midday gap. On the default day, "1000" gives 2h + 4h = 6h, "1300" gives 4h, and "1900"
        /// gives 0.
        /// </summary>
        private double getHeureTravailleeDepuis(BRIDATOTableHoraire_jour.journee journee, string Heure)
        {
            double retour = 0;
            TimeSpan ts = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan(Heure);
            if (ts < journee.hheurefinAM)
            {
                if (ts < journee.hheuredebutAM)
                {
                    ts = journee.hheuredebutAM;
                }
                // Multiplying seconds by 100 and later dividing by 360000 is the same as dividing
                // by 3600, so the result is in hours.
                retour = ((journee.hheurefinAM - ts).TotalSeconds * 100);
                retour += ((journee.hheurefinPM - journee.hheuredebutPM).TotalSeconds * 100);
            }
            else if (ts < journee.hheuredebutPM)
            {
                retour = ((journee.hheurefinPM - journee.hheuredebutPM).TotalSeconds * 100);
            }
            else if (ts < journee.hheurefinPM)
            {
                retour = ((journee.hheurefinPM - ts).TotalSeconds * 100);
            }

            return retour / 360000;

        }
        /// <summary>
        /// Counts the worked hours from the start of the day up to the given HHmm time. On the
        /// default day, "0700" gives 0, "1300" gives the full 4h morning, and "1500" gives 4h + 1h
        /// = 5h.
        /// </summary>
        private double getHeureTravailleA(BRIDATOTableHoraire_jour.journee journee, string Heure)
        {
            double retour = 0;
            TimeSpan ts = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan(Heure);
            if (ts <= journee.hheurefinAM)
            {
                if(ts > journee.hheuredebutAM)
                {
                    retour = ((ts - journee.hheuredebutAM).TotalSeconds * 100);
                }
            }
            else
            {
                retour = ((journee.hheurefinAM - journee.hheuredebutAM).TotalSeconds * 100);
                if(ts > journee.hheuredebutPM)
                {
                    if(ts < journee.hheurefinPM)
                    {
                        retour += ((ts - journee.hheuredebutPM).TotalSeconds * 100);
                    }
                    else
                    {
                        retour += ((journee.hheurefinPM - journee.hheuredebutPM).TotalSeconds * 100);
                    }
                }
            }

            return retour / 360000;

        }
        /// <summary>
        /// Renvoi en nombre le temps de travail normal entre 2 dates en fonction des paramètres fournis
        /// </summary>
        public double getDureeTravaillee(string sCodeHoraire, string SocCode, DateTime debut, DateTime fin)
        {
            // Days are turned into integers so the loop can step one day at a time, with both the
            // first and last day included.
            int jourDebut = BRIDATO.Util.BRIDATODate.DateversEntier(debut);
            int jourFin = BRIDATO.Util.BRIDATODate.DateversEntier(fin);
            double retour = 0;
            for (int i = jourDebut; i <= jourFin; i++)
            {
                double quant = 0;
                DateTime ladate = BRIDATO.Util.BRIDATODate.EntierversDate(i);
                // Holidays add nothing. quant stays 0.
                if (string.IsNullOrEmpty(getLibellejourFerie(BRIDATO.Util.BRIDATODate.EntierversDate(i), SocCode)))
                {
                    BRIDATOTableHoraire_jour.journee tqint = getHeureTravaille(sCodeHoraire, ladate);
                    // On the first day, the hours from the start time onward are counted. If the
                    // range also ends that day, the hours left after the end time are subtracted.
                    // Example on the default day: 10:00 to 16:00 gives 6h - 2h = 4h. Days whose
                    // rduree is 0 skip this and add rduree.
                    if (ladate.ToString("yyyyMMdd") == debut.ToString("yyyyMMdd") && tqint.rduree != 0)
                    {
                        quant = getHeureTravailleeDepuis(tqint, debut.ToString("HHmm"));
                        if (ladate.ToString("yyyyMMdd") == fin.ToString("yyyyMMdd"))
                        {
                            quant -= getHeureTravailleeDepuis(tqint, fin.ToString("HHmm"));
                        }
                    }
                    else if (ladate.ToString("yyyyMMdd") == fin.ToString("yyyyMMdd") && tqint.rduree != 0)
                    {
                        // On a last day that differs from the first, only the hours up to the end
                        // time count.
                        quant = getHeureTravailleA(tqint, fin.ToString("HHmm"));
                    }
                    else
                    {
                        // Days strictly between the first and last day add their full rduree.
                        quant = tqint.rduree;
                    }
                }
                retour += quant;
            }

            return retour;
        }

    }
}

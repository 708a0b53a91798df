/*
 * Reads working schedules for a set of collaborators and turns the joined rows into horaire
 * objects, one per schedule code and period start date. Each object has seven journee slots filled
 * from HJOU_I_JOUR. Rows arrive ordered by code, then newest period first, then day, and each row
 * fills one slot with its morning and afternoon bounds and its hours count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table des horaires
    /// </summary>
    class BRIDATOTableHoraire_jour : BRIDATOTable<BRIDATOEnrHoraire_jour>
    {

        /// <summary>
        /// Each bound defaults to "0000" converted to a TimeSpan, so a slot holds zero times and
        /// rduree 0 until a row sets it.
        /// </summary>
        public class journee
        {
            public double rduree;
            public TimeSpan hheuredebutAM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("0000");
            public TimeSpan hheurefinAM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("0000");
            public TimeSpan hheuredebutPM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("0000");
            public TimeSpan hheurefinPM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan("0000");
        }
        public class horaire
        {
            public string sCode;
            public DateTime dateApplication;
            /// <summary>
            /// Seven slots, indexed by HJOU_I_JOUR - 1. A day that has no row stays null rather
            /// than getting an empty journee.
            /// </summary>
            public journee[] journees = new journee[7];
        }
        public horaire[] recupereHoraires(DateTime fin, BRIDATOEnrCollab[] collabs)
        {
            List<horaire> horaires = new List<horaire>();
            var vparams = new string[] {
                "HORAIRE_PERIODE.HOR_CODE",
                "HPER_DATE",
                "HJOU_I_JOUR",
                "HJOU_HEURE_AM_DEB",
                "HJOU_HEURE_AM_FIN",
                "HJOU_HEURE_PM_DEB",
                "HJOU_HEURE_PM_FIN",
                "HJOU_R_HEURES" };
            
            // Keeps periods that start strictly before fin and belong to one of the given
            // collaborators' codes.
            var requete = "HPER_DATE < " + outilSQL.Quote(BRIDATODate.DateTimeVersDateChaine(fin, BRIDATODate.Format.ISO8601)) + " AND " + outilSQL.construitConditionIn(collabs.Select(T => T.sCode).ToArray(), "COLLAB.COL_CODE");

            // HPER_DATE DESC makes the first period met for a code its most recent one, which the
            // lookup below relies on.
            foreach (var T in SQLDistinct(vparams, requete, psOrderBy: "HOR_CODE, HPER_DATE DESC, HJOU_I_JOUR", pbAvecJointures: true))
            {
                string sCodeHoraire = (string)T[0];
                DateTime DateHoraire = BRIDATODate.DateChaineVersDateTime((string)T[1]);

                // This reuses a horaire with the same code whose date is on or before this row's
                // date. Trace: period P1 arrives first and creates horaire P1. A row from the
                // older P2 does not match P1, so it creates horaire P2, and later P2 rows match
                // P2.
                horaire hor = horaires.Where(b => { return b.sCode == sCodeHoraire && b.dateApplication <= DateHoraire; }).ToArray()?.FirstOrDefault();
                if (hor == null)
                {
                    hor = new horaire();
                    hor.sCode = sCodeHoraire;
                    hor.dateApplication = DateHoraire;
                    horaires.Add(hor);
                }


                // HJOU_I_JOUR is treated as 1-based. A value outside 1 to 7 throws
                // IndexOutOfRangeException.
                var iJour = Convert.ToInt16(T[2]) - 1;
                hor.journees[iJour] = new journee();
                // Empty hour strings are replaced by "0000" before conversion, so a missing
                // half-day becomes zero times rather than an error.
                hor.journees[iJour].hheuredebutAM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan(string.IsNullOrEmpty((string)T[3]) ? "0000" : (string)T[3]);
                hor.journees[iJour].hheurefinAM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan(string.IsNullOrEmpty((string)T[4]) ? "0000" : (string)T[4]);
                hor.journees[iJour].hheuredebutPM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan(string.IsNullOrEmpty((string)T[5]) ? "0000" : (string)T[5]);
                hor.journees[iJour].hheurefinPM = BRIDATO.Util.BRIDATOHeure.HeureToTimeSpan(string.IsNullOrEmpty((string)T[6]) ? "0000" : (string)T[6]);
                hor.journees[iJour].rduree = Convert.ToDouble(T[7]);

            }
            return horaires.ToArray();
        }
        #region fonctions gA(c)nA(c)riques
        public BRIDATOTableHoraire_jour(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableHoraire_jour(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrHoraire_jour);
        }

        /// <summary>
        /// Linked period records, read from getArrayTableLie under "horaire_periodes" and cast to
        /// BRIDATOEnrHoraire_periode.
        /// </summary>
        public BRIDATOEnrHoraire_periode[] horaire_periodes { get { return getArrayTableLie("horaire_periodes").Cast<BRIDATOEnrHoraire_periode>().ToArray(); } }
        #endregion fonctions gA(c)nA(c)riques
    }
}

/*
 * Reads, creates and updates the theoretical weekly hours stored in HEURES_THEORIQUE, where one
 * set is seven rows numbered by HTHEO_I_JOUR from 1 to 7. Sets exist at three levels, told apart
 * by their keys: the default set (ACT_ID=0, ETAB_CODE=''), one set per establishment (ACT_ID=0 and
 * its code) and one set per activity (its ACT_ID). Each cree method first deletes the rows of its
 * level with direct SQL, then passes a source set to creeHorairesTheorique, which copies the four
 * times of each day into new records, lets a callback set the keys and saves them. The lookups
 * call SQLSelectEnregistrements and then return the inherited enregistrements array, so each query
 * replaces the result of the one before. Edited rows go through sauvegardeHeuresTheoriques, which
 * merges each change into the stored row only after checking the order of its times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRIDATO.SQL;
using BRIDATO.Util;
using System.Linq.Expressions;
using System.Globalization;

namespace BRIDATO.iPaie.Gestion
{
    internal class BRIDATOTableHeures_theorique : BRIDATOTable<BRIDATOEnrHeures_theorique>
    {
        #region Base

        public BRIDATOTableHeures_theorique(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }
        /// <summary>
        /// A call with only the connection resolves to the public constructor, because C# prefers
        /// the overload that needs no default argument.
        /// </summary>
        internal BRIDATOTableHeures_theorique(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrHeures_theorique);
        }

        #endregion

        #region gestion des horaires

        /// <summary>
        /// remet à 0 les heures théoriques
        /// </summary>
        public void razHeuresTheorique()
        {
            // Loads every row, with no condition, and deletes them before calling razTable.
            SQLSelectEnregistrements();
            DeleteEnregistrements(enregistrements);

            razTable();
        }
        /// <summary>
        /// Only the establishment-level rows of that code are deleted; activity rows of the same
        /// establishment stay.
        /// </summary>
        public void razHeuresTheorique(string sEtabCode)
        {
            BRIDATOEnrHeures_theorique[] he = recupHorairesTheoriqueEtablissement(sEtabCode);
            DeleteEnregistrements(he);
        }
        /// <summary>
        /// Deletes every row with this ACT_ID; with 0 that means the default set and every
        /// establishment set, since all of them use ACT_ID=0.
        /// </summary>
        public void razHeuresTheorique(long actId)
        {
            BRIDATOEnrHeures_theorique[] he = recupHorairesTheoriqueActivite(actId);
            DeleteEnregistrements(he);
        }
        public BRIDATOEnrHeures_theorique[] recupHorairesTheoriques(BRIDATOEnrActivite[] tabActs)
        {
            // Distinct establishment codes of the given activities, skipping activities without
            // one; the outer array and SelectMany only flatten the single array back into a list.
            List<string> LesEtablissements
                = new[] { 
                        tabActs.Where(
                            (T) => T.oEtablissement != null
                        ).Select(
                            (T) => T.oEtablissement.sCode
                        ).Distinct().ToArray()}.SelectMany(x => x).ToList();
            // The empty code makes the query also match the default set.
            LesEtablissements.Add(string.Empty);

            StringBuilder sbcond = new StringBuilder();

            long[] tabidAct = tabActs.Select(
                    (T) => T.idId
                ).ToArray();

            // With no activities the ACT_ID part is left out, so the condition only covers
            // establishment and default rows. For activities 12 and 15 at establishment A, the
            // condition selects rows with ACT_ID 12 or 15, plus rows with ACT_ID 0 whose ETAB_CODE
            // is A or empty.
            if (tabidAct.Length > 0)
            {
                sbcond.AppendFormat(
                    "({0}) OR ",
                    outilSQL.construitConditionIn(tabidAct, "heures_theorique.ACT_ID")
                );
            }

            sbcond.AppendFormat(
                        "(heures_theorique.ACT_ID = 0 AND {0})",
                        outilSQL.construitConditionIn(LesEtablissements.ToArray(), "heures_theorique.ETAB_CODE"));

            // The rows returned can mix activity, establishment and default sets; they are told
            // apart by idAct and sEtabCode.
            SQLSelectEnregistrements(sbcond.ToString());

            // Si aucun horaire n'est trouvé, on crée les horaires par défaut
            if (this.enregistrements.Length == 0)
            {
                // Reached only when not even the default set exists, since the code list always
                // holds the empty code; the hardcoded week is then saved and returned alone.
                return creeHorairesTheoriqueDefaut();
            }
            else
            {
                return this.enregistrements;
            }
        }

        // recupHorairesTheoriqueDefaut
        public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueDefaut()
        {
            // Sorted by HTHEO_I_JOUR so that index i holds day i+1, which creeHorairesTheorique
            // relies on when it copies by index.
            SQLSelectEnregistrements("ACT_ID=0 AND ETAB_CODE=''", "HTHEO_I_JOUR");

            // Any count other than seven, including duplicates or a partial week, rebuilds the
            // default set from the hardcoded hours.
            if (this.enregistrements.Length != 7)
            {
                return creeHorairesTheoriqueDefaut();
            }

            return this.enregistrements;
        }
        public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueDefaut()
        {
            // On efface si celà existe déjà
            this.ExecuteCommandSQL("DELETE FROM HEURES_THEORIQUE WHERE ACT_ID=0 AND ETAB_CODE=''");

            // Without a source set, creeHorairesTheorique uses horairesDefaut; the callback sets
            // ACT_ID 0 and an empty code.
            return creeHorairesTheorique(
                enr => { enr.idAct = 0; enr.sEtabCode = ""; });
        }

        public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueEtablissement(string sCodeEtablissement)
        {
            // The code is quoted by outilSQL.Quote; unlike recupHorairesTheoriqueDefaut, this
            // returns whatever it finds, even an empty array.
            SQLSelectEnregistrements("ACT_ID=0 AND ETAB_CODE=" + outilSQL.Quote(sCodeEtablissement), "HTHEO_I_JOUR");
            return this.enregistrements;
        }

        public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueEtablissement(string etabCode)
        {
            // On efface si existance déjà
            this.ExecuteCommandSQL("DELETE FROM HEURES_THEORIQUE WHERE ACT_ID=0 AND ETAB_CODE=" + outilSQL.Quote(etabCode));

            // The source is the stored default set, which recupHorairesTheoriqueDefaut rebuilds
            // from the hardcoded hours when it does not hold exactly seven rows.
            return creeHorairesTheorique(
                enr => { enr.idAct = 0; enr.sEtabCode = etabCode; },
                recupHorairesTheoriqueDefaut());
        } // créer un jeu d'horraire pour un établissement
        public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueActivite(long actId)
        {
            // Returns all rows of the activity sorted by day; an activity id of 0 also returns
            // every default and establishment row.
            SQLSelectEnregistrements("ACT_ID=" + actId.ToString(), "HTHEO_I_JOUR");
            return this.enregistrements;
        }
        /// <summary>
        /// The activity is checked before its existing rows are deleted, so an unknown activity or
        /// one without a site throws and keeps its rows.
        /// </summary>
        public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueActivite(long actId)
        {
            // The activity table shares this table's connection cnx.
            BRIDATOTableActivite tableActivite = new BRIDATOTableActivite(cnx);
            BRIDATOEnrActivite enrAct = tableActivite.recupActivite(actId);

            if (enrAct == null)
            {
                throw new BRIDATOException("Activite " + actId + " inexistante.");
            }
            if (enrAct.oEtablissement == null)
            {
                throw new BRIDATOException("Activite " + actId + " sans code établissement.");
            }

            // On efface si celà existe
            this.ExecuteCommandSQL("DELETE FROM HEURES_THEORIQUE WHERE ACT_ID=" + actId.ToString());

            // The activity's establishment set is copied; the default set is used only when that
            // establishment has no rows at all.
            BRIDATOEnrHeures_theorique[] horairesSource = recupHorairesTheoriqueEtablissement(enrAct.oEtablissement.sCode);
            if (horairesSource.Length == 0)
            {
                horairesSource = recupHorairesTheoriqueDefaut();
            }

            return creeHorairesTheorique(
                enr =>
                {
                    // Only idAct is set, so the establishment code of the new rows stays as a new
                    // record has it.
                    enr.idAct = actId;
                },
                horairesSource); // créer tous les horaires 
        } // créer un jeu d'horraire pour une activité

        // sauvegarder les horaires theoriques.
        public BRIDATOEnrHeures_theorique[] sauvegardeHeuresTheoriques(BRIDATOEnrHeures_theorique[] heures)
        {
            // ToArray runs every check before SauvegardeEnregistrements, so one bad entry throws
            // before anything in the array is saved. Each entry is replaced by its stored row with
            // the accepted changes merged in.
            heures = heures.Select(
                T =>
                {
                    // An id of 0 means the entry was never stored; new rows are only created in
                    // weeks of seven through the cree methods.
                    if (T.idId == 0)
                    {
                        throw new BRIDATOException("La création d'heures théoriques est interdit unitairement.");
                    }
                    if (T.iJour < 1 || T.iJour > 7)
                    {
                        throw new BRIDATOException("Jour incorrect.");
                    }

                    BRIDATOEnrHeures_theorique heureEnr = SelectUnEnregistrement(T.idId);

                    if(heureEnr == null)
                    {
                        throw new BRIDATOException("Enregistrement de référence introuvable."); 
                    }

                    return controlValiditeEnregistrement(heureEnr, T);

                }).ToArray();
            return SauvegardeEnregistrements(heures);
        }
        /// <summary>
        /// For each of the four times, a submitted value equal to the stored one is skipped, and an
        /// empty one sets both times of that half-day to "0000". A non-empty invalid value is
        /// ignored, and a valid one is checked against the other submitted times before it is
        /// copied. The stored row, not the submitted one, is changed and returned.
        /// </summary>
        private BRIDATOEnrHeures_theorique controlValiditeEnregistrement(
            BRIDATOEnrHeures_theorique enrReference, BRIDATOEnrHeures_theorique enr)
        {
            CultureInfo culture = new CultureInfo("fr-FR");

            string nomJour;
            // DayOfWeek counts from Sunday as 0, so days 1 to 6 map straight to Monday to
            // Saturday, and day 7 is mapped to Sunday by hand; the name, in the current culture,
            // is used only in error messages.
            if (enr.iJour == 7)
            {
                nomJour = DateTimeFormatInfo.CurrentInfo.GetDayName(DayOfWeek.Sunday);
            }
            else
            {
                nomJour = DateTimeFormatInfo.CurrentInfo.GetDayName((DayOfWeek)enr.iJour);
            }

            #region "controle les heures du matin"

            if (enrReference.hHeureAmDeb != enr.hHeureAmDeb)
            {
                if (!BRIDATOHeure.HeureValide(enr.hHeureAmDeb, BRIDATOHeure.Format.WinHHMMSS))
                {
                    if (string.IsNullOrEmpty(enr.hHeureAmDeb))
                    {
                        enrReference.hHeureAmDeb = "0000";
                        enrReference.hHeureAmFin = "0000";
                    }
                }
                else
                {
                    // Both times come from the submitted row, so submitting 1000 to 0900 throws;
                    // the submitted end is used even when it is unchanged.
                    TimeSpan htHdeb = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmDeb);
                    TimeSpan htHfin = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmFin);

                    if (htHdeb > htHfin)
                    {
                        throw new BRIDATOException("L'heure de début matinée du " + nomJour + " ne peut pas être supérieure à l'heure de fin.");
                    }
                    enrReference.hHeureAmDeb = enr.hHeureAmDeb;
                }
            }
            if (enrReference.hHeureAmFin != enr.hHeureAmFin)
            {
                if (!BRIDATOHeure.HeureValide(enr.hHeureAmFin, BRIDATOHeure.Format.WinHHMMSS))
                {
                    if (string.IsNullOrEmpty(enr.hHeureAmFin))
                    {
                        enrReference.hHeureAmDeb = "0000";
                        enrReference.hHeureAmFin = "0000";
                    }
                }
                else
                {
                    // An end of "0000" marks a morning without hours and resets the start too,
                    // overriding a start copied just above.
                    if (enr.hHeureAmFin == "0000") // accepte un jour à 0
                    {
                        enrReference.hHeureAmDeb = "0000";
                        enrReference.hHeureAmFin = "0000";
                    }
                    else
                    {
                        TimeSpan htHdeb = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmDeb);
                        TimeSpan htHfin = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmFin);
                        if (htHfin < htHdeb)
                        {
                            throw new BRIDATOException("L'heure de fin matinée du " + nomJour + " ne peut pas être inférieure à l'heure de début.");
                        }

                        enrReference.hHeureAmFin = enr.hHeureAmFin;

                    }
                }
            }
            #endregion
            #region "controle les heures de l'apres midi"

            if (enrReference.hHeurePmDeb != enr.hHeurePmDeb)
            {
                if (!BRIDATOHeure.HeureValide(enr.hHeurePmDeb, BRIDATOHeure.Format.WinHHMMSS))
                {
                    if (string.IsNullOrEmpty(enr.hHeurePmDeb))
                    {
                        enrReference.hHeurePmDeb = "0000";
                        enrReference.hHeurePmFin = "0000";
                    }
                }
                else
                {
                    TimeSpan htHamFin = BRIDATOHeure.HeureToTimeSpan(enr.hHeureAmFin);
                    TimeSpan htHpmDeb = BRIDATOHeure.HeureToTimeSpan(enr.hHeurePmDeb);
                    TimeSpan htHpmFin = BRIDATOHeure.HeureToTimeSpan(enr.hHeurePmFin);

                    // The "0000" end is what lets a day without an afternoon pass: with a morning
                    // ending at 1200 and an afternoon of 0000 to 0000, this check is skipped, and
                    // the next one finds 0000 > 0000 false.
                    if (htHpmDeb < htHamFin && enr.hHeurePmFin != "0000") // accepte un jour à 0
                    {
                        throw new BRIDATOException("L'heure de début d'après-midi du " + nomJour + " ne peut pas être inférieure à l'heure de fin de matinée.");
                    }
                    if (htHpmDeb > htHpmFin)
                    {
                        throw new BRIDATOException("L'heure de début d'après-midi du " + nomJour + " ne peut pas être supérieure à l'heure de fin d'après-midi.");
                    }
                    enrReference.hHeurePmDeb = enr.hHeurePmDeb;

                }
            }
            if (enrReference.hHeurePmFin != enr.hHeurePmFin)
            {
                if (!BRIDATOHeure.HeureValide(enr.hHeurePmFin, BRIDATOHeure.Format.WinHHMMSS))
                {
                    if (string.IsNullOrEmpty(enr.hHeurePmFin))
                    {
                        enrReference.hHeurePmDeb = "0000";
                        enrReference.hHeurePmFin = "0000";
                    }
                }
                else
                {
                    // As for the morning, an end of "0000" sets both afternoon times to "0000".
                    if (enr.hHeurePmFin == "0000") // accepte un jour à 0
                    {
                        enrReference.hHeurePmDeb = "0000";
                        enrReference.hHeurePmFin = "0000";
                    }
                    else
                    {
                        TimeSpan htHpmDeb = BRIDATOHeure.HeureToTimeSpan(enr.hHeurePmDeb);
                        TimeSpan htHpmFin = BRIDATOHeure.HeureToTimeSpan(enr.hHeurePmFin);
                        if (htHpmFin < htHpmDeb)
                        {
                            throw new BRIDATOException("L'heure de fin après-midi du " + nomJour + " ne peut pas être inférieure à l'heure de début.");
                        }

                        enrReference.hHeurePmFin = enr.hHeurePmFin;

                    }
                }
            }
            #endregion

            // Durations are recomputed on the merged stored row, which is what
            // sauvegardeHeuresTheoriques saves.
            enrReference.calculDuree();

            return enrReference;
        }

        /// <summary>
        /// Retourne un tableau d'horaires par défaut x7
        /// </summary>
        private BRIDATOEnrHeures_theorique[] horairesDefaut
        {
            get
            {
                BRIDATOEnrHeures_theorique[] horaires = new BRIDATOEnrHeures_theorique[7];

                for (int i = 0; i < 7; i++)
                {
                    horaires[i] = new BRIDATOEnrHeures_theorique();
                    horaires[i].iJour = i + 1;
                    if (horaires[i].iJour < 6)
                    {
                        horaires[i].hHeureAmDeb = "0900";
                        horaires[i].hHeureAmFin = "1200";
                        horaires[i].hHeurePmDeb = "1400";
                        horaires[i].hHeurePmFin = "1800";
                    }
                    else
                    {
                        horaires[i].hHeureAmDeb = "0000";
                        horaires[i].hHeureAmFin = "0000";
                        horaires[i].hHeurePmDeb = "0000";
                        horaires[i].hHeurePmFin = "0000";
                    }
                }

                return horaires;

            }
        }
        /// <summary>
        /// Creer un jeu d'horaire théorique.
        /// </summary>
        /// <param name="affectValeursComplementaire">Renseigne l'Id Activité ou Id Etablissement pour le quel le jeu d'enrgistrement HEURE_THEORIQUE sera crée</param>
        /// <param name="horaireDefautAUtiliser"></param>
        /// <returns></returns>
        private BRIDATOEnrHeures_theorique[] creeHorairesTheorique(
            Action<BRIDATOEnrHeures_theorique> affectValeursComplementaire,
            BRIDATOEnrHeures_theorique[] horaireDefautAUtiliser = null)
        {

            // The source is read by index 0 to 6, so it needs at least seven entries ordered by
            // day.
            if (horaireDefautAUtiliser == null)
            {
                horaireDefautAUtiliser = this.horairesDefaut; // on défini les horaires par défaut.
            }

            BRIDATOEnrHeures_theorique[] heureEnrAEnregistrer = new BRIDATOEnrHeures_theorique[7];
            for (int i = 0; i < 7; i++)
            {
                // New records are built and only the four times are copied, so the source rows
                // keep their own ids and keys.
                heureEnrAEnregistrer[i] = new BRIDATOEnrHeures_theorique();
                heureEnrAEnregistrer[i].iJour = i + 1;
                heureEnrAEnregistrer[i].hHeureAmDeb
                    = horaireDefautAUtiliser[i].hHeureAmDeb;
                heureEnrAEnregistrer[i].hHeureAmFin
                    = horaireDefautAUtiliser[i].hHeureAmFin;
                heureEnrAEnregistrer[i].hHeurePmDeb
                    = horaireDefautAUtiliser[i].hHeurePmDeb;
                heureEnrAEnregistrer[i].hHeurePmFin
                    = horaireDefautAUtiliser[i].hHeurePmFin;

                // config les valeurs d'Id activité, ou Code objet catégorie.
                affectValeursComplementaire(heureEnrAEnregistrer[i]);
            }


            // The saved result is filtered to the records built here, so anything else
            // SauvegardeEnregistrements returns is dropped.
            return SauvegardeEnregistrements(heureEnrAEnregistrer).Where(
                T => heureEnrAEnregistrer.Contains(T)
                ).ToArray();
        }

        #endregion
    }
}

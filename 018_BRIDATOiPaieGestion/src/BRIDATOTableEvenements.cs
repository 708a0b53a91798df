/*
 * Loads, counts, saves and deletes EVENEMENTS records, and labels each loaded or saved record with
 * a plage (full day, morning, afternoon or free entry) plus a start and end half-day. Selections
 * go through SQLSelectEnregistrements, which fills the inherited enregistrements array that each
 * method then reads, so that call has to come first. The classifier compares a record's hours with
 * theoretical working hours for its activity and weekday. The older methods query
 * BRIDATOTableHeures_theorique for each record, while the newer ones take a preloaded array of
 * theoretical hours and filter it per activity without querying.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe de la table "EVENEMENTS".
    /// </summary>
    class BRIDATOTableEvenements : BRIDATOTable<BRIDATOEnrEvenements>
    {
        /// <summary>
        /// Contructeur.
        /// </summary>
        public BRIDATOTableEvenements(BRIDATOBddCnx bddcnx) : base(bddcnx)
		{
        }

        /// <summary>
        /// Contructeur.
        /// </summary>
        internal BRIDATOTableEvenements(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
        }
        #region Methodes d'origine ----------------------------------------------------------------



        /// <summary>
        /// Donne le type de la table des enregistrement.
        /// </summary>
		/// <returns>Type.</returns>
        protected override System.Type getTypeEnregistrement()
        {
            // Tells the base table which record class this table holds; it must match the generic
            // argument BRIDATOEnrEvenements.
            return typeof(BRIDATOEnrEvenements);
        }

        #endregion
        #region Accesseurs des tables liées -------------------------------------------------------

        /// <summary>
        /// Table liée : activites
        /// </summary>
        public BRIDATOEnrActivite[] activites
        {
            get
            {
                // getArrayTableLie returns an untyped value. It is cast to IEnumerable and each
                // element to BRIDATOEnrActivite, so an element of another type throws
                // InvalidCastException during ToArray. A fresh array is built on every read.
                return ((IEnumerable)this.getArrayTableLie("activites")).Cast<BRIDATOEnrActivite>().ToArray();
            }
        }

        /// <summary>
        /// Table liée : motif_abs
        /// </summary>
        public BRIDATOEnrMotif_abs[] motif_abs
        {
            get
            {
                // Same conversion for the motif_abs linked table, giving BRIDATOEnrMotif_abs
                // elements.
                return ((IEnumerable)this.getArrayTableLie("motif_abs")).Cast<BRIDATOEnrMotif_abs>().ToArray();
            }
        }

        #endregion

        #region Methodes Spécifiques --------------------------------------------------------------
        /// <summary>
        /// recupere un evenement
        /// </summary>
        public BRIDATOEnrEvenements recupEvenement(long eveId)
        {
            // The id is a long, so it goes into the condition without quotes.
            this.SQLSelectEnregistrements("EVENEMENTS.EVTS_ID=" + eveId);

            // No matching row yields null rather than an exception.
            if (!this.premierEnregistrementExist())
                return null;

            // The whole loaded set is classified, then only its first record is returned.
            return affectebAllDayMatinApresMidi(this.enregistrements)[0];
        }

        /// <summary>
        /// Recupère une liste d'événements par rapport à un filtre donné en paramètre.
        /// </summary>
        public BRIDATOEnrEvenements[] recupEvenements(BRIDATOFiltreEvenements filtreEvenements)
        {
            // The condition starts with the literal 1, and the filter's SQL, built for the
            // connection's current period, is appended to it. The connection must be a
            // BRIDATOBddiPaieCnx, otherwise the cast throws InvalidCastException.
            this.SQLSelectEnregistrements("1" + filtreEvenements.ToSqlQuery(this.cnx, ((BRIDATOBddiPaieCnx)this.cnx).PeriodeEnCours));
            // Classification changes the loaded records in place and returns the same array.
            return affectebAllDayMatinApresMidi(this.enregistrements);
        }

        /// <summary>
        /// Recupère une liste d'événements en anomalies non corrigées.
        /// </summary>
        public BRIDATOEnrEvenements[] recupEvenementsEnAnomalies(DateTime dateDeb, BRIDATOEnrActivite[] activites)
        {
            // The yyyyMMdd form keeps chronological order when compared, and it is written into
            // the SQL without quotes.
            string dateDebSQL = dateDeb.ToString("yyyyMMdd");

            // Restricts the selection to the given activities' ids on EVENEMENTS.ACT_ID.
            string sqlControle = outilSQL.construitConditionIn(activites.Select(T => T.idId).ToArray(), "EVENEMENTS.ACT_ID");

            string sWhere = "";
            sWhere += " ( " + sqlControle + " ) ";
            // Keeps events in state 1 or 2 that start strictly before the given day; an event
            // starting on that day is excluded.
            sWhere += "  AND (EVTS_I_ETAT = 1 OR EVTS_I_ETAT = 2) AND (EVTS_DATE_DEB < " + dateDebSQL + " )";

            SQLSelectEnregistrements(sWhere);
            // Classification is skipped when nothing was loaded, and the null or empty array is
            // returned as is.
            if (this.enregistrements != null && this.enregistrements.Length > 0)
                affectebAllDayMatinApresMidi(this.enregistrements);
            return this.enregistrements;
        }

        #region Sauvegarde et Suppression.
        /// <summary>
        /// Sauvegarde l'événement
        /// </summary>
        public override BRIDATOEnrEvenements SauvegardeEnregistrement(BRIDATOEnrEvenements evenement)
        {
            // Start and end are rebuilt by joining a yyyyMMdd date and an HHmm hour and parsing
            // the result as yyyyMMdd_HHmm. The check uses the hours as given, before any plage
            // adjustment.
            DateTime dateDebut = BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb + evenement.hHeureDeb, BRIDATODate.Format.yyyyMMdd_HHmm);
            DateTime dateFin = BRIDATODate.DateChaineVersDateTime(evenement.dDateFin + evenement.hHeureFin, BRIDATODate.Format.yyyyMMdd_HHmm);

            // Equal start and end pass; only a start strictly later than the end is refused.
            if (dateDebut > dateFin)
                throw new BRIDATOException("La date de début ne peut pas être postérieure à la date de fin.");

            if (evenement.plage == BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE)
            {
                // 0000 to 2359 is the exact pair the classifier recognises as a full day, so the
                // saved record reads back as JOURNEE_ENTIERE.
                evenement.hHeureDeb = "0000";
                evenement.hHeureFin = "2359";
            }
            else if (evenement.plage != BRIDATOEnumEvenementsPlage._SAISIE_LIBRE && evenement.oActivite != null)
            {
                // For a morning or afternoon event, the activity's theoretical hours are fetched
                // and the row for the start date's day is picked. Free entry keeps the hours typed
                // by the user.
                BRIDATOTableHeures_theorique tableHeure = new BRIDATOTableHeures_theorique(this.cnx);
                BRIDATOEnrHeures_theorique[] heuresTheoriques = tableHeure.recupHorairesTheoriques(new BRIDATOEnrActivite[] { evenement.oActivite });

                int jour = BRIDATODate.DateversJour(BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb, BRIDATODate.Format.yyyyMMdd));
                BRIDATOEnrHeures_theorique heureTheorique = ACDiPaieFonctions.trouveHeureTheorique(heuresTheoriques, jour, evenement.oActivite);

                // A half-day is forced onto one day by setting the end date to the start date.
                evenement.dDateFin = evenement.dDateDeb;
                if (evenement.plage == BRIDATOEnumEvenementsPlage._MATIN)
                {
                    // Morning takes the theoretical AM start and end hours, and afternoon takes
                    // the PM ones.
                    evenement.hHeureDeb = heureTheorique.hHeureAmDeb;
                    evenement.hHeureFin = heureTheorique.hHeureAmFin;
                }
                else if (evenement.plage == BRIDATOEnumEvenementsPlage._APRES_MIDI)
                {
                    evenement.hHeureDeb = heureTheorique.hHeurePmDeb;
                    evenement.hHeureFin = heureTheorique.hHeurePmFin;
                }
            }

            // These checks come after the hour adjustments, so a rejected record has already had
            // its hours and end date rewritten in memory.
            if (evenement.oMotif_abs == null || String.IsNullOrEmpty(evenement.oMotif_abs.sCode))
                throw new BRIDATOException("Vous ne pouvez pas créer d'événement sans motif.");

            // An activity with id 0 or less counts as missing.
            if (evenement.oActivite == null || evenement.oActivite.idId <= 0)
                throw new BRIDATOException("Vous ne pouvez pas créer d'événement sans le lier à une activité.");

            // The base save result is wrapped in a one-element array so it goes through the same
            // classification as loaded records.
            return affectebAllDayMatinApresMidi(new BRIDATOEnrEvenements[] { base.SauvegardeEnregistrement(evenement) }).FirstOrDefault();
        }

        /// <summary>
        /// Récupere le nombre d'événements en fonction d'un filtre donné en paramètre
        /// </summary>
        public Int64 recupiNbEvenements(BRIDATOFiltreEvenements filtreEvenements)
        {
            // Counts with the same condition as recupEvenements, so the count matches the number
            // of records that call would load.
            return base.SQLCompte("1" + filtreEvenements.ToSqlQuery(this.cnx, ((BRIDATOBddiPaieCnx)this.cnx).PeriodeEnCours));

        }

        /// <summary>
        /// Affecte le statut JOURNEE_ENTIERE, MATIN, APRES MIDI, ou SAISIE_LIBRE à chaque enregistrement.
        /// </summary>
        private BRIDATOEnrEvenements[] affectebAllDayMatinApresMidi(BRIDATOEnrEvenements[] evenements)
        {
            // An empty array is returned unchanged.
            if (evenements.Length > 0)
            {

                foreach (BRIDATOEnrEvenements evenement in evenements)
                {
                    // Missing hours default to 0000 and 2359, so a record with both hours empty is
                    // classified as a full day.
                    if (evenement.hHeureDeb == "")
                        evenement.hHeureDeb = "0000";
                    if (evenement.hHeureFin == "")
                        evenement.hHeureFin = "2359";

                    // A full day always spans from AM to PM.
                    if (evenement.hHeureDeb == "0000" && evenement.hHeureFin == "2359")
                    {
                        evenement.plage = BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE;
                        evenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                        evenement.fin = BRIDATOEnumEvenementsDebutFin._PM;
                    }
                    else
                    {
                        // Each record that is not a full day triggers its own query for its
                        // activity's theoretical hours.
                        BRIDATOTableHeures_theorique tableHeure = new BRIDATOTableHeures_theorique(this.cnx);
                        BRIDATOEnrHeures_theorique[] heuresTheoriques = tableHeure.recupHorairesTheoriques(new BRIDATOEnrActivite[] { evenement.oActivite });

                        DateTime heureDeb = BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb + evenement.hHeureDeb, BRIDATODate.Format.yyyyMMdd_HHmm);
                        BRIDATOEnrHeures_theorique heureTheoDebut = ACDiPaieFonctions.trouveHeureTheorique(heuresTheoriques, BRIDATODate.DateversJour(heureDeb), evenement.oActivite);
                        // The theoretical morning end and afternoon start fall back to 1200 and
                        // 1400 when stored as 0000. These two times split the day into morning,
                        // lunch gap and afternoon.
                        TimeSpan horaireMatinFin = heureTheoDebut.hHeureAmFin != "0000" ? BRIDATOHeure.HeureToTimeSpan(heureTheoDebut.hHeureAmFin, BRIDATOHeure.Format.HHmmSS) : BRIDATOHeure.HeureToTimeSpan("1200", BRIDATOHeure.Format.HHmmSS);
                        TimeSpan horaireApresMidiDeb = heureTheoDebut.hHeurePmDeb != "0000" ? BRIDATOHeure.HeureToTimeSpan(heureTheoDebut.hHeurePmDeb, BRIDATOHeure.Format.HHmmSS) : BRIDATOHeure.HeureToTimeSpan("1400", BRIDATOHeure.Format.HHmmSS);

                        // With 1200 and 1400, a start at 0830 is AM and a start at 1500 is PM. A
                        // start at 1300 matches neither test and is settled below.
                        if (heureDeb.TimeOfDay < horaireMatinFin)
                            evenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                        if (heureDeb.TimeOfDay >= horaireApresMidiDeb)
                            evenement.debut = BRIDATOEnumEvenementsDebutFin._PM;

                        // The end side uses the theoretical row of the end date's day, since a
                        // multi-day event may end on a different weekday.
                        DateTime heureFin = BRIDATODate.DateChaineVersDateTime(evenement.dDateFin + evenement.hHeureFin, BRIDATODate.Format.yyyyMMdd_HHmm);
                        BRIDATOEnrHeures_theorique heureTheoFin = ACDiPaieFonctions.trouveHeureTheorique(heuresTheoriques, BRIDATODate.DateversJour(heureFin), evenement.oActivite);
                        TimeSpan horaireMatinFinJourFin = heureTheoFin.hHeureAmFin != "0000" ? BRIDATOHeure.HeureToTimeSpan(heureTheoFin.hHeureAmFin, BRIDATOHeure.Format.HHmmSS) : BRIDATOHeure.HeureToTimeSpan("1200", BRIDATOHeure.Format.HHmmSS);
                        TimeSpan horaireApresMidiDebJourFin = heureTheoFin.hHeurePmDeb != "0000" ? BRIDATOHeure.HeureToTimeSpan(heureTheoFin.hHeurePmDeb, BRIDATOHeure.Format.HHmmSS) : BRIDATOHeure.HeureToTimeSpan("1400", BRIDATOHeure.Format.HHmmSS);


                        // The end tests use <= and >, the reverse of the start tests. An end at
                        // exactly 1200 is AM, and an end at exactly 1400 matches neither test,
                        // leaving fin as it was.
                        if (heureFin.TimeOfDay <= horaireMatinFinJourFin)
                            evenement.fin = BRIDATOEnumEvenementsDebutFin._AM;
                        if (heureFin.TimeOfDay > horaireApresMidiDebJourFin)
                            evenement.fin = BRIDATOEnumEvenementsDebutFin._PM;

                        // For a start in the lunch gap on a single day, an end after the afternoon
                        // start makes both halves PM, otherwise both AM. Across several days, only
                        // the start becomes PM.
                        if ((horaireMatinFin <= heureDeb.TimeOfDay) && (heureDeb.TimeOfDay < horaireApresMidiDeb))
                        {
                            if (heureDeb.Date == heureFin.Date)
                            {
                                if (heureFin.TimeOfDay > horaireApresMidiDeb)
                                {
                                    evenement.debut = BRIDATOEnumEvenementsDebutFin._PM;
                                    evenement.fin = BRIDATOEnumEvenementsDebutFin._PM;
                                }
                                else
                                {
                                    evenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                                    evenement.fin = BRIDATOEnumEvenementsDebutFin._AM;
                                }
                            }
                            else
                                evenement.debut = BRIDATOEnumEvenementsDebutFin._PM;
                        }

                        // Free entry is the default; only single-day events whose hours equal the
                        // theoretical strings exactly become morning or afternoon. With
                        // theoretical 0800–1200, an event 0800–1200 gets start AM (0800 < 1200)
                        // and end AM (1200 <= 1200), so it becomes MATIN, while 0800–1130 stays
                        // SAISIE_LIBRE.
                        evenement.plage = BRIDATOEnumEvenementsPlage._SAISIE_LIBRE;
                        if (evenement.dDateDeb == evenement.dDateFin)
                        {
                            if (evenement.debut == BRIDATOEnumEvenementsDebutFin._AM && evenement.fin == BRIDATOEnumEvenementsDebutFin._AM && evenement.hHeureDeb == heureTheoDebut.hHeureAmDeb && evenement.hHeureFin == heureTheoDebut.hHeureAmFin)
                                evenement.plage = BRIDATOEnumEvenementsPlage._MATIN;
                            // Afternoon compares the end with the PM end from the end date's row,
                            // which on a single day is the same day as the start.
                            if (evenement.debut == BRIDATOEnumEvenementsDebutFin._PM && evenement.fin == BRIDATOEnumEvenementsDebutFin._PM && evenement.hHeureDeb == heureTheoDebut.hHeurePmDeb && evenement.hHeureFin == heureTheoFin.hHeurePmFin)
                                evenement.plage = BRIDATOEnumEvenementsPlage._APRES_MIDI;
                        }
                    }
                }
            }

            // The same array is returned, with its records changed in place.
            return evenements;
        }

        #endregion

        #region Nouvelle fonction Switch REEL 
        /// <summary>
        /// Récupère une liste d'événements par rapport à un filtre donné en paramètre.
        /// </summary>
        public BRIDATOEnrEvenements[] RecupererEvenements(BRIDATOFiltreEvenements filtreEvenements, BRIDATOEnrHeures_theorique[] heuresTheoriques)
        {
            // Same condition as recupEvenements, but the records are classified against the
            // caller's theoretical hours instead of queried ones.
            this.SQLSelectEnregistrements("1" + filtreEvenements.ToSqlQuery(this.cnx, ((BRIDATOBddiPaieCnx)this.cnx).PeriodeEnCours));
            return AffecterJourneeEntiereMatinApresMidi(this.enregistrements, heuresTheoriques);
        }

        /// <summary>
        /// Récupère une liste d'événements en anomalies non corrigées.
        /// </summary>
        public BRIDATOEnrEvenements[] RecupererEvenementsEnAnomalies(DateTime dateDebut, BRIDATOEnrActivite[] activites, BRIDATOEnrHeures_theorique[] heuresTheoriques)
        {
            var dateDebutSQL = dateDebut.ToString("yyyyMMdd");
            string sqlControle = outilSQL.construitConditionIn(activites.Select(T => T.idId).ToArray(), "EVENEMENTS.ACT_ID");

            // Same condition as recupEvenementsEnAnomalies, built by interpolation.
            var where = $" ( {sqlControle} ) AND (EVTS_I_ETAT = 1 OR EVTS_I_ETAT = 2) AND (EVTS_DATE_DEB < {dateDebutSQL} )";

            SQLSelectEnregistrements(where);
            if (enregistrements != null && enregistrements.Length > 0)
                AffecterJourneeEntiereMatinApresMidi(this.enregistrements, heuresTheoriques);
            return this.enregistrements;
        }

        /// <summary>
        /// Sauvegarde l'événement
        /// </summary>
        public BRIDATOEnrEvenements SauvegarderEnregistrement(BRIDATOEnrEvenements evenement, BRIDATOEnrHeures_theorique[] heuresTheoriques)
        {
            // Same validation and plage handling as SauvegardeEnregistrement; only the source of
            // the theoretical hours differs.
            DateTime dateDebut = BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb + evenement.hHeureDeb, BRIDATODate.Format.yyyyMMdd_HHmm);
            DateTime dateFin = BRIDATODate.DateChaineVersDateTime(evenement.dDateFin + evenement.hHeureFin, BRIDATODate.Format.yyyyMMdd_HHmm);

            if (dateDebut > dateFin)
                throw new BRIDATOException("La date de début ne peut pas être postérieure à la date de fin.");



            if (evenement.plage == BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE)
            {
                evenement.hHeureDeb = "0000";
                evenement.hHeureFin = "2359";
            }
            else if (evenement.plage != BRIDATOEnumEvenementsPlage._SAISIE_LIBRE && evenement.oActivite != null)
            {
                // Keeps the hours set for this activity, plus the ones with no activity for its
                // establishment or with an empty establishment code.
                BRIDATOEnrHeures_theorique[] heuresActivite = heuresTheoriques
                    .Where(x => x.idAct == evenement.oActivite.idId ||
                                (x.idAct == default && (x.sEtabCode == evenement.oActivite.oEtablissement.sCode || x.sEtabCode == String.Empty)))
                    .ToArray();

                // The row for the start date's day is chosen among the rows kept by the filter
                // above, so only rows passed in by the caller can be used.
                var jour = BRIDATODate.DateversJour(BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb, BRIDATODate.Format.yyyyMMdd));
                var heureTheorique = ACDiPaieFonctions.trouveHeureTheorique(heuresActivite, jour, evenement.oActivite);

                // As in the older save, a morning or afternoon event is confined to its start date
                // before its hours are replaced.
                evenement.dDateFin = evenement.dDateDeb;
                if (evenement.plage == BRIDATOEnumEvenementsPlage._MATIN)
                {
                    evenement.hHeureDeb = heureTheorique.hHeureAmDeb;
                    evenement.hHeureFin = heureTheorique.hHeureAmFin;
                }
                else if (evenement.plage == BRIDATOEnumEvenementsPlage._APRES_MIDI)
                {
                    evenement.hHeureDeb = heureTheorique.hHeurePmDeb;
                    evenement.hHeureFin = heureTheorique.hHeurePmFin;
                }
            }

            if (evenement.oMotif_abs == null || String.IsNullOrEmpty(evenement.oMotif_abs.sCode))
                throw new BRIDATOException("Vous ne pouvez pas créer d'événement sans motif.");

            if (evenement.oActivite == null || evenement.oActivite.idId <= 0)
                throw new BRIDATOException("Vous ne pouvez pas créer d'événement sans le lier à une activité.");

            // The saved record is classified with the same heuresTheoriques array that was passed
            // in.
            return AffecterJourneeEntiereMatinApresMidi(new BRIDATOEnrEvenements[] { base.SauvegardeEnregistrement(evenement) }, heuresTheoriques).FirstOrDefault();
        }

        /// <summary>
        /// Supprime une liste d'événements par rapport à un filtre donné en paramètre.
        /// </summary>
        public Boolean SupprimerEvenements(BRIDATOFiltreEvenements filtre)
        {
            // The filter is turned into SQL without the current period, unlike the select and
            // count methods. The Boolean comes straight from the base DeleteEnregistrements.
            return base.DeleteEnregistrements("1 " + filtre.ToSqlQuery(this.cnx));
        }

        /// <summary>
        /// Affecte le statut JOURNEE_ENTIERE, MATIN, APRES MIDI, ou SAISIE_LIBRE à chaque enregistrement.
        /// </summary>
        private BRIDATOEnrEvenements[] AffecterJourneeEntiereMatinApresMidi(BRIDATOEnrEvenements[] evenements, BRIDATOEnrHeures_theorique[] heuresTheoriques)
        {
            // Applies the same rules as affectebAllDayMatinApresMidi; only the source of the
            // theoretical rows differs.
            if (evenements.Length > 0)
            {
                foreach (BRIDATOEnrEvenements evenement in evenements)
                {
                    if (evenement.hHeureDeb == String.Empty)
                        evenement.hHeureDeb = "0000";
                    if (evenement.hHeureFin == String.Empty)
                        evenement.hHeureFin = "2359";

                    if (evenement.hHeureDeb == "0000" && evenement.hHeureFin == "2359")
                    {
                        evenement.plage = BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE;
                        evenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                        evenement.fin = BRIDATOEnumEvenementsDebutFin._PM;
                    }
                    else
                    {
                        // Keeps the rows of the event's activity, plus rows without an activity
                        // whose establishment code matches the activity's establishment or is
                        // empty. No query is made, so only rows already in heuresTheoriques count.
                        var heuresActivite = heuresTheoriques
                            .Where(x => x.idAct == evenement.oActivite.idId ||
                                   (x.idAct == default && (x.sEtabCode == evenement.oActivite.oEtablissement.sCode || x.sEtabCode == String.Empty)))
                            .ToArray();

                        DateTime heureDeb = BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb + evenement.hHeureDeb, BRIDATODate.Format.yyyyMMdd_HHmm);
                        BRIDATOEnrHeures_theorique heureTheorique = ACDiPaieFonctions.trouveHeureTheorique(heuresActivite, BRIDATODate.DateversJour(heureDeb), evenement.oActivite);
                        TimeSpan horaireMatinFin = heureTheorique.hHeureAmFin != "0000" ? BRIDATOHeure.HeureToTimeSpan(heureTheorique.hHeureAmFin, BRIDATOHeure.Format.HHmmSS) : BRIDATOHeure.HeureToTimeSpan("1200", BRIDATOHeure.Format.HHmmSS);
                        TimeSpan horaireApresMidiDeb = heureTheorique.hHeurePmDeb != "0000" ? BRIDATOHeure.HeureToTimeSpan(heureTheorique.hHeurePmDeb, BRIDATOHeure.Format.HHmmSS) : BRIDATOHeure.HeureToTimeSpan("1400", BRIDATOHeure.Format.HHmmSS);

                        if (heureDeb.TimeOfDay < horaireMatinFin)
                            evenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                        if (heureDeb.TimeOfDay >= horaireApresMidiDeb)
                            evenement.debut = BRIDATOEnumEvenementsDebutFin._PM;

                        DateTime heureFin = BRIDATODate.DateChaineVersDateTime(evenement.dDateFin + evenement.hHeureFin, BRIDATODate.Format.yyyyMMdd_HHmm);
                        // The end date's day is looked up in the same filtered rows as the start.
                        BRIDATOEnrHeures_theorique heureTheoriqueFin = ACDiPaieFonctions.trouveHeureTheorique(heuresActivite, BRIDATODate.DateversJour(heureFin), evenement.oActivite);
                        TimeSpan horaireMatinFinJourFin = heureTheoriqueFin.hHeureAmFin != "0000" ? BRIDATOHeure.HeureToTimeSpan(heureTheoriqueFin.hHeureAmFin, BRIDATOHeure.Format.HHmmSS) : BRIDATOHeure.HeureToTimeSpan("1200", BRIDATOHeure.Format.HHmmSS);
                        TimeSpan horaireApresMidiDebJourFin = heureTheoriqueFin.hHeurePmDeb != "0000" ? BRIDATOHeure.HeureToTimeSpan(heureTheoriqueFin.hHeurePmDeb, BRIDATOHeure.Format.HHmmSS) : BRIDATOHeure.HeureToTimeSpan("1400", BRIDATOHeure.Format.HHmmSS);

                        if (heureFin.TimeOfDay <= horaireMatinFinJourFin)
                            evenement.fin = BRIDATOEnumEvenementsDebutFin._AM;
                        if (heureFin.TimeOfDay > horaireApresMidiDebJourFin)
                            evenement.fin = BRIDATOEnumEvenementsDebutFin._PM;

                        if ((horaireMatinFin <= heureDeb.TimeOfDay) && (heureDeb.TimeOfDay < horaireApresMidiDeb))
                        {
                            if (heureDeb.Date == heureFin.Date)
                            {
                                if (heureFin.TimeOfDay > horaireApresMidiDeb)
                                {
                                    evenement.debut = BRIDATOEnumEvenementsDebutFin._PM;
                                    evenement.fin = BRIDATOEnumEvenementsDebutFin._PM;
                                }
                                else
                                {
                                    evenement.debut = BRIDATOEnumEvenementsDebutFin._AM;
                                    evenement.fin = BRIDATOEnumEvenementsDebutFin._AM;
                                }
                            }
                            else
                                evenement.debut = BRIDATOEnumEvenementsDebutFin._PM;
                        }

                        // The same exact-match rule as the older classifier decides between
                        // SAISIE_LIBRE, MATIN and APRES_MIDI for single-day events.
                        evenement.plage = BRIDATOEnumEvenementsPlage._SAISIE_LIBRE;
                        if (evenement.dDateDeb == evenement.dDateFin)
                        {
                            if (evenement.debut == BRIDATOEnumEvenementsDebutFin._AM &&
                                evenement.fin == BRIDATOEnumEvenementsDebutFin._AM &&
                                evenement.hHeureDeb == heureTheorique.hHeureAmDeb &&
                                evenement.hHeureFin == heureTheorique.hHeureAmFin)
                                evenement.plage = BRIDATOEnumEvenementsPlage._MATIN;
                            if (evenement.debut == BRIDATOEnumEvenementsDebutFin._PM &&
                                evenement.fin == BRIDATOEnumEvenementsDebutFin._PM &&
                                evenement.hHeureDeb == heureTheorique.hHeurePmDeb &&
                                evenement.hHeureFin == heureTheoriqueFin.hHeurePmFin)
                                evenement.plage = BRIDATOEnumEvenementsPlage._APRES_MIDI;
                        }
                    }
                }
            }

            // Returns the caller's array, with each record's plage, debut and fin updated in
            // place.
            return evenements;
        }
        #endregion
        #endregion
    }
}

/*
 * Holds one row of the HEURES_THEORIQUE table: a morning and an afternoon time range for an
 * activity and a day, plus the computed number of hours. Each property setter writes only when the
 * value differs, then records the field name through AjouteHistoriqueModification. The four time
 * setters refuse strings that BRIDATOHeure.HeureValide rejects, accept an empty string to clear a
 * time, and then call calculDuree, which rebuilds rHeures from both ranges. rHeures is written
 * through its own setter, so the recomputed total is logged like a user edit.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Gestion des heures types dans la BDD
    /// </summary>
    [BRIDATOAttributTableBdd("HEURES_THEORIQUE", false, false)]
    public class BRIDATOEnrHeures_theorique : BRIDATOEnr
    {
        /// <summary>
        /// N°idId. Clé primaire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HTHEO_ID", true)]
        long private_idId;
        /// <summary>
        /// lien vers l'activite de cet horaire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_ID", false)]
        long private_idAct;
        /// <summary>
        /// Champ Heures
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HTHEO_HEURE_AM_DEB", false, csStringLength = 4)]
        string private_hHeureAmDeb = "";
        /// <summary>
        /// Champ Heures
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HTHEO_HEURE_AM_FIN", false, csStringLength = 4)]
        string private_hHeureAmFin = "";
        /// <summary>
        /// Champ Heures
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HTHEO_HEURE_PM_DEB", false, csStringLength = 4)]
        string private_hHeurePmDeb = "";
        /// <summary>
        /// Champ Heures
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HTHEO_HEURE_PM_FIN", false, csStringLength = 4)]
        string private_hHeurePmFin = "";
        /// <summary>
        /// Champ Heures
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HTHEO_R_HEURES", false, csStringLength = 4)]
        double private_rHeures;
        /// <summary>
        /// Champ Jour
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HTHEO_I_JOUR", false, csStringLength = 11)]
        int private_iJour;
        /// <summary>
        /// Champ Etablissement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ETAB_CODE", false, csStringLength = 11)]
        string private_sEtabCode = "";

        /// <summary>
        /// iJour is stored as a plain int; cast against this enum, lundi is 0 and dimanche is 6.
        /// </summary>
        public  enum Jour
        {
            lundi,
            mardi,
            mercredi,
            jeudi,
            vendredi,
            samedi,
            dimanche
        }
        public BRIDATOEnrHeures_theorique () { }

        /// <summary>
        /// Tells the base record class which table class loads and saves this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableHeures_theorique));
        }
        /// <summary>
        /// Returns only the primary key, so records with the same HTHEO_ID print the same.
        /// </summary>
        public override string ToString ()
        {
            return (private_idId.ToString ());
        }
        /// <summary>
        /// N°idId. Clé primaire
        /// </summary>
        public long idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification ("private_idId"); }}}
        /// <summary>
        /// Lien sur l'activite associée
        /// </summary>
        public long idAct { get { return private_idAct; } set { if (value != private_idAct) { private_idAct = value; AjouteHistoriqueModification ("private_idAct"); }}}
        /// <summary>
        /// Champ Heures
        /// </summary>
        public string hHeureAmDeb { get { return private_hHeureAmDeb; } set {
			// Null and empty both become "", so the field never holds null and the comparison
			// below treats them as the same value.
			if (String.IsNullOrEmpty(value))
				value = "";
			// An unchanged value neither logs history nor recomputes the duration.
			if (value != private_hHeureAmDeb) {
				// Validation is skipped for "", which is how a time is cleared; any other string
				// must pass HeureValide, otherwise the exception propagates and the field keeps
				// its old value.
				if (!(String.IsNullOrEmpty(value)) &&(!BRIDATOHeure.HeureValide(value)))
						throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
				// The field is written before the change handler runs, because calculDuree reads
				// the properties and must see the new time.
				private_hHeureAmDeb = value; AjouteHistoriqueModification ("private_hHeureAmDeb");
				OnhHeureAmDebChanged(); }}}
        void OnhHeureAmDebChanged()
        {
            // A change to either end of either range recomputes the whole day, not just the
            // morning.
            calculDuree();
        }
        /// <summary>
        /// Champ Heures
        /// </summary>
        public string hHeureAmFin { get { return private_hHeureAmFin; } set {
			// Same rules as hHeureAmDeb: "" clears without validation, other values must pass
			// HeureValide, and a real change triggers calculDuree.
			if (String.IsNullOrEmpty(value))
				value = "";
			if (value != private_hHeureAmFin) {
				if (!(String.IsNullOrEmpty(value)) &&(!BRIDATOHeure.HeureValide(value)))
						throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
				private_hHeureAmFin = value; AjouteHistoriqueModification ("private_hHeureAmFin");
				OnhHeureAmFinChanged(); }}}
        void OnhHeureAmFinChanged()
        {
            calculDuree();
        }
        /// <summary>
        /// Champ Heures
        /// </summary>
        public string hHeurePmDeb { get { return private_hHeurePmDeb; } set {
			// Afternoon start follows the same clear, validate, store, then recompute order.
			if (String.IsNullOrEmpty(value))
				value = "";
			if (value != private_hHeurePmDeb) {
				if (!(String.IsNullOrEmpty(value)) &&(!BRIDATOHeure.HeureValide(value)))
						throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
				private_hHeurePmDeb = value; AjouteHistoriqueModification ("private_hHeurePmDeb");
				OnhHeurePmDebChanged(); }}}
        void OnhHeurePmDebChanged()
        {
            calculDuree();
        }
        /// <summary>
        /// Champ Heures
        /// </summary>
        public string hHeurePmFin { get { return private_hHeurePmFin; } set {
			// Afternoon end follows the same order; storing before OnhHeurePmFinChanged is what
			// lets the total include the new end.
			if (String.IsNullOrEmpty(value))
				value = "";
			if (value != private_hHeurePmFin) {
				if (!(String.IsNullOrEmpty(value)) &&(!BRIDATOHeure.HeureValide(value)))
						throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide  ");
				private_hHeurePmFin = value; AjouteHistoriqueModification ("private_hHeurePmFin");
				OnhHeurePmFinChanged(); }}}
        void OnhHeurePmFinChanged()
        {
            calculDuree();
        }
        /// <summary>
        /// Champ Heures
        /// </summary>
        public double rHeures { get { return private_rHeures; } set { if (value != private_rHeures) { private_rHeures = value; AjouteHistoriqueModification ("private_rHeures"); }}}
        /// <summary>
        /// Champ Jour de l'heure type
        /// </summary>
        public int iJour { get { return private_iJour; } set { if (value != private_iJour) { private_iJour = value; AjouteHistoriqueModification ("private_iJour"); }}}
        /// <summary>
        /// Champ Etablissement
        /// </summary>
        public string sEtabCode { get { return private_sEtabCode; } set {
			// Unlike the time fields, no format check is done here; after the change test, a value
			// over 100 characters is cut to its first 100 before being stored.
			if (String.IsNullOrEmpty(value))
				value = "";
			if (value != private_sEtabCode) {
				if (!(String.IsNullOrEmpty(value))&&(value.Length>100))
						value = value.Substring(0,100);
				private_sEtabCode = value; AjouteHistoriqueModification ("private_sEtabCode"); }}}
        /// <summary>
        /// indique si matin present ou pas
        /// </summary>
        internal bool _bMatinPresent;
        /// <summary>
        /// indique si matin present ou pas
        /// </summary>
        public bool bMatinPresent { get { _bMatinPresent = (hHeureAmDeb != "0000") && (hHeureAmFin != "0000"); return _bMatinPresent; } }
        /// <summary>
        /// indique si apres-midi present ou pas
        /// </summary>
        internal bool _bApresMidiPresent;
        /// <summary>
        /// indique si apres-midi present ou pas
        /// </summary>
        public bool bApresMidiPresent { get { _bApresMidiPresent = (hHeurePmDeb != "0000") && (hHeurePmFin != "0000"); return _bApresMidiPresent; } }

        /// <summary>
        /// calcul la durée
        /// </summary>
        internal void calculDuree()
        {
            // Each half starts at zero, so a half where either end fails HeureValide, such as a
            // cleared "" time, adds nothing to the total.
            TimeSpan tAm = new TimeSpan();
            if (BRIDATOHeure.HeureValide(hHeureAmDeb)&& BRIDATOHeure.HeureValide(hHeureAmFin))
            {
                // Compare returns -1 or 0 when the end is not later than the start; that half then
                // counts as zero instead of going negative.
                if (TimeSpan.Compare(BRIDATOHeure.HeureToTimeSpan(hHeureAmFin), BRIDATOHeure.HeureToTimeSpan(hHeureAmDeb))==-1 || TimeSpan.Compare(BRIDATOHeure.HeureToTimeSpan(hHeureAmFin), BRIDATOHeure.HeureToTimeSpan(hHeureAmDeb))==0)
                {
                    tAm = BRIDATOHeure.HeureToTimeSpan("0000");
                }
                else
                {
                    // Example: if HeureToTimeSpan gives 08:00 and 12:00, tAm is 4:00.
                    tAm = BRIDATOHeure.HeureToTimeSpan(hHeureAmFin) - BRIDATOHeure.HeureToTimeSpan(hHeureAmDeb);
                }
            }
            TimeSpan tPm = new TimeSpan();
            if (BRIDATOHeure.HeureValide(hHeurePmDeb) && BRIDATOHeure.HeureValide(hHeurePmFin))
            {
                // Same rule as the morning: an afternoon ending at or before its start adds zero.
                if ( TimeSpan.Compare(BRIDATOHeure.HeureToTimeSpan(hHeurePmFin), BRIDATOHeure.HeureToTimeSpan(hHeurePmDeb))==-1 ||TimeSpan.Compare(BRIDATOHeure.HeureToTimeSpan(hHeurePmFin), BRIDATOHeure.HeureToTimeSpan(hHeurePmDeb))==0)
                {
                    tPm = BRIDATOHeure.HeureToTimeSpan("0000");
                }
                else
                {
                    tPm = BRIDATOHeure.HeureToTimeSpan(hHeurePmFin) - BRIDATOHeure.HeureToTimeSpan(hHeurePmDeb);
                }
            }
            // Example: a 4:00 morning plus a 3:30 afternoon gives 7:30 here.
            TimeSpan tTotal = tAm + tPm;
            // Hours plus Minutes/60 turns the sum into decimal hours, so 7:30 becomes 7 + 30/60 =
            // 7.5; seconds are not read.
            rHeures = tTotal.Hours + tTotal.Minutes / 60.0;
        }

    }
}

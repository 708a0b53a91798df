using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using System;
using System.Linq;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Table des lignes de bulletins
    /// </summary>

    [BRIDATOAttributSecuriteActivite]
    class BRIDATOTableLignebulletin : BRIDATOTable<BRIDATOEnrLignebulletin>
    {
        #region constructeur
        /// <summary>
        /// The public constructor always works on the live table, not the archive. The internal one
        /// lets the caller pick the archive.
        /// </summary>
        public  BRIDATOTableLignebulletin(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableLignebulletin(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrLignebulletin)); }
        #endregion

        /// <summary>
        /// tableaux des activites associées a cet enregistrement
        /// </summary>
        public BRIDATOEnrActivite[] activites { get { return (getArrayTableLie("activites").Cast<BRIDATOEnrActivite>().ToArray()); } }

        /// <summary>
        /// recupere les lignes de bulletin d'un salarié en fonction des filtres de sécurité de l'utilisateur sur les activités
        /// </summary>
        /// <param name="aaaamm">période de l'enregistrement</param>
        /// <param name="filtre">Filtre sur les activités, ajouté à la clause WHERE</param>
        public BRIDATOEnrLignebulletin[] recupPeriode(string aaaamm,  BRIDATOFiltreActivite filtre )
        {
            // The filter's text is appended directly after the period condition, with no separator
            // added here. The filter receives the period and the connection.
            SQLSelectEnregistrementsAvecSecurite("LGBULL_AAAAMM=" + outilSQL.Quote(aaaamm) + filtre.ToSqlQuery(aaaamm, this.cnx), "", "");
            return (enregistrements);
        }

        /// <summary>
        /// recupère une ligne de bulletin spécifique en fonction de l'activité et du code libellé
        /// </summary>
        /// <param name="aaaamm">periode</param>
        /// <param name="iActId">No d'activite</param>
        /// <param name="sCode">code du libellé</param>
        public BRIDATOEnrLignebulletin recupEnr(string aaaamm, long iActId, string sCode)
        {
            // Returns the first matching line, or null when none is visible under the activity
            // security.
            SQLSelectEnregistrementsAvecSecurite("LGBULL_AAAAMM=" + outilSQL.Quote(aaaamm)
                + " AND LIGNEBULLETIN.ACT_ID=" + iActId.ToString()
                + " AND LGBULL_CODE=" + outilSQL.Quote(sCode), "", "");
            return premierEnregistrementExist(out var enr) ? enr : null;
        }

        /// <summary>
        /// Recupère les lignes de bulletin d'une activité
        /// </summary>
        /// <param name="actId">No d'activite</param>
        public BRIDATOEnrLignebulletin[] recupEnrs(long actId)
        {
            // Returns every line of the activity, across all periods, that passes the security
            // filter.
            SQLSelectEnregistrementsAvecSecurite("LIGNEBULLETIN.ACT_ID=" + actId.ToString(), "", "");
            return (enregistrements);
        }

        /// <summary>
        /// Permet de récupérer l'enregistrement d'un salarié en fonction du numéro de l'enregistrement
        /// </summary>
        /// <param name="idLigne">No identifiant de la ligne</param>
        /// <returns>Enregistrement spécifique</returns>
        public BRIDATOEnrLignebulletin recupEnr(long idLigne)
        {
            // Returns null when the id does not exist or is filtered out by security.
            SQLSelectEnregistrementsAvecSecurite("LGBULL_ID=" + idLigne.ToString(), "", "");
            return premierEnregistrementExist(out var enr) ? enr : null;
        }

        /// <summary>
        /// Affecte les valeur M-1 aux activites et période.
        /// </summary>
        public void AffecteValeurM1(long[] tabActId, string aaaamm)
        {
            // Loads the period's lines for the given activities, copies the previous-month value
            // into the current one, then saves them all in a single call.
            SQLSelectEnregistrementsAvecSecurite("LGBULL_AAAAMM=" + outilSQL.Quote(aaaamm) + " AND " + outilSQL.construitConditionIn(tabActId, "lignebulletin.ACT_ID"), "", "");
            
            // AffecteM1 changes each record in place and returns it. The array therefore holds the
            // same objects that were loaded.
            SauvegardeEnregistrements(enregistrements.Select(T => AffecteM1(T)).ToArray());

        }
        /// <summary>
        /// Permet de sauvegarder les lignes de bulletins
        /// </summary>
        /// <param name="ligneBulletin">Objet contenant les différents champs de la lignebulletin</param>
        public BRIDATOEnrLignebulletin sauvegardeLigneBull(BRIDATOEnrLignebulletin ligneBulletin)
        {
            return( SauvegardeEnregistrement(ligneBulletin));
        }//sauvegardeLigneBull

        /// <summary>
        /// Copie la colonne valM1 dans valorisée
        /// </summary>
        public BRIDATOEnrLignebulletin AffecteM1(BRIDATOEnrLignebulletin val)
        {
            // An empty sValM1 clears sVal. The setter truncates to 100 characters and logs the
            // change only when the value differs.
            val.sVal = val.sValM1;
            return val;
        }
    }
}

/*
 * Deletes alarm records while leaving a trace for calendar synchronisation. Before each row goes,
 * the linked collaborator row is found, a readable label is built from the alarm's subject, date
 * and hour, and BRIDATOTableOutlooksuplog.addLog records the deletion for that collaborator. It
 * also counts a collaborator's alarms that are already due and whose ALARME_I_ETAT is not 4.
 */
using System;
using System.Data.SqlClient;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table des alarmes
    /// </summary>
    class BRIDATOTableAlarme : BRIDATOTable<BRIDATOEnrAlarme>
    {
        /// <summary>
        /// A caller that already holds the link can pass pla_col to skip the lookup by alarm id.
        /// When no link is found, nothing is logged, but the row is still deleted.
        /// </summary>
        public void DeleteEnregistrement(BRIDATOEnrAlarme alarme, BRIDATOEnrPlanning_collab pla_col = null)
        {
            BRIDATOTableOutlooksuplog logsup = new BRIDATOTableOutlooksuplog(cnx);

            if (pla_col == null)
            {
                pla_col = new BRIDATOTablePlanning_collab(cnx).getfromAlarme(alarme.idId);
            }

            if (pla_col != null)
            {
               string sLibelle = (!String.IsNullOrEmpty(pla_col.oAlarme.s) ? pla_col.oAlarme.s : "Sans sujet") +" - ";
               // If the date or hour cannot be converted, the catch appends the raw stored strings
               // instead, so a bad value never stops the deletion.
               try
                {
                    sLibelle += BRIDATODate.DateChaineVersDateTime(pla_col.oAlarme.dDate, BRIDATODate.Format.ISO8601).ToShortDateString()+" ";
                    sLibelle += BRIDATOHeure.HeureToTimeSpan(pla_col.oAlarme.hHeure).ToString();
                }
                catch (Exception)
                {
                    sLibelle += pla_col.oAlarme.dDate + " ";
                    sLibelle += pla_col.oAlarme.hHeure;
                }

                logsup.addLog(BRIDATOEnumOutlookSupLog._TYPE_ALARME, pla_col.oAlarme.idId, sLibelle, pla_col.oCollab.sCode);
            }

            // The base deletion runs last, after the log row has been written.
            base.DeleteEnregistrement(alarme);
        }

        /// <summary>
        /// Each alarm gets its own link lookup and log call. An empty array deletes nothing.
        /// </summary>
        public void DeleteEnregistrements(BRIDATOEnrAlarme[] alarmes)
        {
            foreach (var alarme in alarmes)
            {
                DeleteEnregistrement(alarme);
            }
        }

        public Int32 getNbAlarme(BRIDATOEnrCollab collab)
        {
            // The current moment is built as an ISO8601 date followed by the full hour, then
            // compared as text with concat(ALARME_DATE,ALARME_HEURE). The text order matches the
            // time order only while both parts keep a fixed width.
            string sDateHeure = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATO.Util.BRIDATODate.Format.ISO8601)+BRIDATOHeure.DateTimeToHeure(DateTime.Now, BRIDATOHeure.Format.COMPLET);
            return SQLCompte("ALARME.COL_CODE=" + outilSQL.Quote(collab.sCode) + " AND concat(ALARME_DATE,ALARME_HEURE)<" + outilSQL.Quote(sDateHeure)+" AND ALARME.ALARME_I_ETAT <> 4");
        }
        #region fonctions génériques
        public BRIDATOTableAlarme(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableAlarme(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAlarme);
        }
        #endregion fonctions génériques
    }
}

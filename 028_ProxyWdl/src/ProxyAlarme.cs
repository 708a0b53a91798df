/*
 * Counts a user's pending alarms through its own MySQL connection, which the constructor opens
 * instead of using ProxyBase.Connect. The inherited cnx therefore stays null, and the base members
 * that test it do nothing; Quit closes the MySQL connection.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;
using BRIDATO.Util;

namespace ProxyWdl
{
    public class ProxyAlarme : ProxyBase
    {
        BRIDATOMetierCollab     metiercollab;
        string colcode;
        BRIDATOBddMySQLCnx mycnx;

        public ProxyAlarme(string psUser, string psPass, string psServeur, string psBase)
        {
            mycnx = new BRIDATOBddMySQLCnx();
            mycnx.Connect(psUser, psPass, psServeur, psBase, true);
            // The login name is reused as the collaborator code that filters the ALARME table.
            colcode = psUser;
        }

        public int getNbAlarme()
        {
            int nb = 0;
            using (ACDSQL mysql = new ACDSQL(mycnx))
            {
                BRIDATOChaineSQL cnxs = new BRIDATOChaineSQL(mycnx);
                // The current date and time are formatted and concatenated, and the query compares
                // this string with concat(ALARME_DATE, ALARME_HEURE). The string comparison
                // follows time order only while both sides use the same fixed-width formats.
                string cond = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATO.Util.BRIDATODate.Format.DATE8) + BRIDATOHeure.DateTimeToHeure(DateTime.Now, BRIDATO.Util.BRIDATOHeure.Format.HEURE6);
                mysql.Exec("SELECT COUNT(ALARME_ID) FROM ALARME WHERE ALARME.COL_CODE=" + cnxs.Quote(colcode) + " AND concat(ALARME_DATE,ALARME_HEURE)<" + cnxs.Quote(cond) + " AND ALARME.ALARME_I_ETAT <> 4");
                // The COUNT query yields a single row, whose first column is read as the result.
                mysql.Suivant();
                nb = mysql.ColInt(0);
                mysql.Dispose();
            }
            return nb;
        }
        /// <summary>
        /// Overrides the base Quit, so a call through a ProxyBase reference or Dispose disconnects
        /// this proxy's own connection.
        /// </summary>
        public override void Quit()
        {
            if (mycnx != null)
            {
                mycnx.Deconnect();
            }
        }
    }
}

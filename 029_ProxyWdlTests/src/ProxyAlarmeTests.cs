using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Les alarmes échues du collaborateur connecté (son code est le compte MySQL), hors
    /// alarmes à l'état 4.
    /// </summary>
    [TestClass()]
    public class ProxyAlarmeTests
    {
        [TestMethod()]
        public void getNbAlarmeTest()
        {
            var b = new BaseDiaClient();
            try
            {
                const string alarme = "INSERT INTO ALARME (ALARME_DATE, ALARME_HEURE, COL_CODE, ALARME_I_ETAT) VALUES (@d, '0800', @c, @e)";
                b.Execute(alarme, ("@d", "20240101"), ("@c", BaseDiaClient.Collab), ("@e", 0));
                b.Execute(alarme, ("@d", "20240102"), ("@c", BaseDiaClient.Collab), ("@e", 1));
                b.Execute(alarme, ("@d", "20240103"), ("@c", BaseDiaClient.Collab), ("@e", 4));
                b.Execute(alarme, ("@d", "29991231"), ("@c", BaseDiaClient.Collab), ("@e", 0));
                b.Execute(alarme, ("@d", "20240101"), ("@c", "AUTRE"), ("@e", 0));

                using (var proxy = new ProxyAlarme(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom))
                    Assert.AreEqual(2, proxy.getNbAlarme());
                // Dispose ferme la connexion du proxy : réserve vidée, plus rien d'ouvert sur la base
                // (le serveur retire une connexion fermée de sa liste avec un léger retard)
                MySqlConnection.ClearAllPools();
                long ouvertes = 1;
                for (int i = 0; i < 50 && ouvertes > 0; i++, System.Threading.Thread.Sleep(100))
                    ouvertes = (long)b.Valeur("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE DB = DATABASE() AND ID <> CONNECTION_ID()");
                Assert.AreEqual(0L, ouvertes);
            }
            finally
            {
                b.Supprime();
            }
        }
    }
}

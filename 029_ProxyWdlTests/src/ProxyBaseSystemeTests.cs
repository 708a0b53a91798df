using System;
using BRIDATO.Log;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// La base système (nom fixe bridato_systeme, créée à la connexion par un administrateur,
    /// ici un compte acdsys créé pour le test) garde la rétention des logs SQL et les purge. Le test
    /// crée et supprime bridato_systeme : il ne doit pas tourner à côté d'un autre utilisateur de
    /// cette base.
    /// </summary>
    [TestClass()]
    public class ProxyBaseSystemeTests
    {
        const string Admin = "acdsys_proxywdl";

        static object Sql(string requete, params (string, object)[] valeurs)
        {
            using (var c = new MySqlConnection($"server={BaseDiaClient.Serveur};user={BaseDiaClient.User};password={BaseDiaClient.Pass}"))
            using (var cmd = new MySqlCommand(requete, c))
            {
                c.Open();
                foreach (var (nom, val) in valeurs) cmd.Parameters.AddWithValue(nom, val);
                return cmd.ExecuteScalar();
            }
        }

        static void AjouteLog(int id, int iAgeJours) =>
            Sql("INSERT INTO bridato_systeme.LOG_SQL (LGS_ID, LGS_DATE, LGS_BASE, LGS_TABLE, LGS_ACTION) VALUES (@id, ADDDATE(NOW(), INTERVAL -@age DAY), 'dossier', 'CLIENT', 'UPDATE')",
                ("@id", id), ("@age", iAgeJours));

        [TestMethod()]
        public void RetentionDesLogsSqlEtPurge()
        {
            Assert.AreEqual(0L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = 'bridato_systeme'")), "bridato_systeme existe déjà sur ce serveur");
            Sql("CREATE USER IF NOT EXISTS '" + Admin + "'@'127.0.0.1' IDENTIFIED BY '" + Admin + "'");
            Sql("GRANT ALL PRIVILEGES ON *.* TO '" + Admin + "'@'127.0.0.1'");
            try
            {
                var proxy = new ProxyBaseSysteme(Admin, Admin, BaseDiaClient.Serveur);
                Assert.AreEqual("", proxy.errmsg, proxy.errmsgcomplet);
                Assert.IsTrue(proxy.SetDelaisRetentionLog_SQL(10));
                Assert.AreEqual("10", proxy.GetDelaisRetentionLog_SQL());

                AjouteLog(1, 11);
                AjouteLog(2, 9);
                AjouteLog(3, 1);
                Assert.IsTrue(proxy.DelLogSql());
                Assert.AreEqual(2L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM bridato_systeme.LOG_SQL WHERE LGS_ID IN (2, 3)")));
                Assert.IsTrue(proxy.DelLogSqlByIds(new[] { 3 }));
                Assert.AreEqual(2L, Convert.ToInt64(Sql("SELECT GROUP_CONCAT(LGS_ID) FROM bridato_systeme.LOG_SQL")));
                proxy.Quit();
                BRIDATOLog.Log(BRIDATOEnumLogMetier.BaseSysteme, BRIDATOEnumLogClasse.Erreur, "après Quit");
                Assert.AreEqual("", proxy.errmsg);
                // Quit ferme la connexion système : réserve vidée, plus rien d'ouvert sur bridato_systeme
                // (le serveur retire une connexion fermée de sa liste avec un léger retard)
                MySqlConnection.ClearAllPools();
                long ouvertes = 1;
                for (int i = 0; i < 50 && ouvertes > 0; i++, System.Threading.Thread.Sleep(100))
                    ouvertes = Convert.ToInt64(Sql("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER = @u AND DB = 'bridato_systeme'", ("@u", Admin)));
                Assert.AreEqual(0L, ouvertes);
            }
            finally
            {
                Sql("DROP DATABASE IF EXISTS bridato_systeme");
                Sql("DROP USER IF EXISTS '" + Admin + "'@'127.0.0.1'");
            }
        }
    }
}

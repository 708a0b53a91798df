using System;
using BRIDATO.BaseSyteme.Metier;
using BRIDATO.BaseSyteme.Metier.LogSql;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace BRIDATOBaseSytemeMetierTests
{
    /// <summary>
    /// The code fixes the base name (bridato_systeme), so these tests create and drop that base on
    /// the local MariaDB (127.0.0.1) and must not run beside another user of it. ConnectSystem
    /// wants an administrator (root, admin or a name starting with "acdsys"): the tests create one
    /// through the bridato account and drop it after.
    /// </summary>
    [TestClass]
    public class BaseSystemeTests
    {
        const string User = "acdsys_tests", Pass = "acdsys_tests", Serveur = "127.0.0.1";
        const string CnxServeur = "Server=127.0.0.1;Port=3306;User ID=bridato;Password=bridato;";

        static object Sql(string requete, params (string, object)[] valeurs)
        {
            using (var cnx = new MySqlConnection(CnxServeur))
            using (var cmd = new MySqlCommand(requete, cnx))
            {
                cnx.Open();
                foreach (var (nom, val) in valeurs) cmd.Parameters.AddWithValue(nom, val);
                return cmd.ExecuteScalar();
            }
        }

        static BRIDATOBaseSystemeCnx ConnecteSysteme()
        {
            var cnx = new BRIDATOBaseSystemeCnx();
            Assert.IsTrue(cnx.ConnectSystem(User, Pass, Serveur));
            Assert.IsTrue(cnx.Connect(User, Pass, Serveur, BRIDATOBaseSystemeCnx._NOM_BDD_SYSTEME, true));
            return cnx;
        }

        /// <summary>
        /// The age is subtracted from the server's NOW(), the same clock the purge compares
        /// against, so the result does not depend on the client's clock.
        /// </summary>
        static void AjouteLog(int id, int iAgeJours) =>
            Sql("INSERT INTO bridato_systeme.LOG_SQL (LGS_ID, LGS_DATE, LGS_BASE, LGS_TABLE, LGS_ACTION) VALUES (@id, ADDDATE(NOW(), INTERVAL -@age DAY), 'dossier', 'CLIENT', 'UPDATE')",
                ("@id", id), ("@age", iAgeJours));

        static long NbLogs() => Convert.ToInt64(Sql("SELECT COUNT(*) FROM bridato_systeme.LOG_SQL"));

        [ClassInitialize]
        public static void CreeAdministrateur(TestContext contexte)
        {
            Sql("CREATE USER IF NOT EXISTS 'acdsys_tests'@'127.0.0.1' IDENTIFIED BY 'acdsys_tests'");
            Sql("GRANT ALL PRIVILEGES ON *.* TO 'acdsys_tests'@'127.0.0.1'");
        }

        [ClassCleanup]
        public static void SupprimeAdministrateur() => Sql("DROP USER IF EXISTS 'acdsys_tests'@'127.0.0.1'");

        [TestInitialize]
        public void Init()
        {
            // This fails instead of dropping a base that was already there; only bases made by
            // these tests are removed, by Nettoie.
            Assert.AreEqual(0L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @b", ("@b", BRIDATOBaseSystemeCnx._NOM_BDD_SYSTEME))),
                "bridato_systeme existe déjà sur ce serveur");
        }

        [TestCleanup]
        public void Nettoie() => Sql("DROP DATABASE IF EXISTS bridato_systeme");

        [TestMethod]
        public void CreeLaBaseSystemeRegleLaRetentionEtPurgeLesLogsSql()
        {
            var cnx = ConnecteSysteme();
            foreach (var table in new[] { "PARAMETRE", "MODELE_PARAM", "LOG_SQL", "PARAM_LOG_SQL", "LOG_ADMIN_MYSQL", "DESCRIPTION" })
                Assert.AreEqual(1L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = 'bridato_systeme' AND TABLE_NAME = @t", ("@t", table))), table);
            Assert.AreEqual("7", Sql("SELECT PAR_VAL FROM bridato_systeme.PARAMETRE WHERE PAR_SECTION = 'VERSION' AND PAR_ENTREE = 'VERSION_BASE'"));

            var logSql = new BRIDATOLogSql(cnx);
            Assert.IsTrue(logSql.setDelaisSupLog(10));
            Assert.AreEqual("10", logSql.GettDelaisSupLog());

            // With a 10-day retention, the 11-day row is purged and the 9-day and 1-day rows stay,
            // which leaves 2 rows.
            AjouteLog(1, 11);
            AjouteLog(2, 9);
            AjouteLog(3, 1);
            Assert.IsTrue(logSql.DelLog());
            Assert.AreEqual(0L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM bridato_systeme.LOG_SQL WHERE LGS_ID = 1")));
            Assert.AreEqual(2L, NbLogs());

            // Purging by id removes row 3 whatever its age, so only row 2 is left.
            Assert.IsTrue(logSql.DelLog(new[] { 3 }));
            Assert.AreEqual(2L, Convert.ToInt64(Sql("SELECT LGS_ID FROM bridato_systeme.LOG_SQL")));
            cnx.Deconnect();
        }

        [TestMethod]
        public void SansReglageLaRetentionEstDeTrenteJours()
        {
            var cnx = ConnecteSysteme();
            var logSql = new BRIDATOLogSql(cnx);
            Assert.AreEqual("30", logSql.GettDelaisSupLog());

            // The 30-day default purges the 31-day row and keeps the 29-day one.
            AjouteLog(1, 31);
            AjouteLog(2, 29);
            logSql.DelLog();
            Assert.AreEqual(2L, Convert.ToInt64(Sql("SELECT LGS_ID FROM bridato_systeme.LOG_SQL")));
            cnx.Deconnect();
        }

        [TestMethod]
        public void UneBaseAJourGardeSesDonneesAuRappelDeConnectSystem()
        {
            var cnx = ConnecteSysteme();
            new BRIDATOLogSql(cnx).setDelaisSupLog(5);
            AjouteLog(1, 1);
            cnx.Deconnect();

            // A second ConnectSystem on a base already at the current version must leave it alone:
            // the 5-day setting and the log row are both still there.
            cnx = ConnecteSysteme();
            Assert.AreEqual("5", new BRIDATOLogSql(cnx).GettDelaisSupLog());
            Assert.AreEqual(1L, NbLogs());
            cnx.Deconnect();
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Sous le compte administrateur : restauration partielle d'une sauvegarde mysqldump compressée (seules les tables
    /// demandées) et vérification de la structure d'une base d'après sa description INI. Le code
    /// lance mysql.exe, gzip.exe et mysqldump.exe posés à côté de ses assemblys : le test y pose des
    /// liens vers les clients mariadb et gzip de Debian (chemins Windows : MONO_IOMAP=all).
    /// </summary>
    [TestClass()]
    public class ProxyOutilsSQLTests
    {
        [TestMethod()]
        public void RestaurationPartielleEtVerificationDeStructure()
        {
            string rep = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var (lien, cible) in new[] { ("Mysql.exe", "/usr/bin/mariadb"), ("mysql.exe", "/usr/bin/mariadb"), ("gzip.exe", "/bin/gzip"), ("mysqldump.exe", "/usr/bin/mariadb-dump") })
                Process.Start("ln", "-sf " + cible + " " + Path.Combine(rep, lien)).WaitForExit();
            var b = new BaseDiaClient();
            string sauvegarde = Path.Combine(Path.GetTempPath(), b.Nom + ".sql.gz");
            try
            {
                using (var gz = new StreamWriter(new GZipStream(File.Create(sauvegarde), CompressionMode.Compress), Encoding.Default))
                    gz.Write("-- MariaDB dump 10.19  Distrib 10.11.19-MariaDB\n/*!40101 SET NAMES latin1 */;\n"
                        + "DROP TABLE IF EXISTS `ARCHIVE_TEST`;\nCREATE TABLE `ARCHIVE_TEST` (ID INT NOT NULL, NOM VARCHAR(20) NOT NULL);\n"
                        + "LOCK TABLES `ARCHIVE_TEST` WRITE;\nINSERT INTO `ARCHIVE_TEST` VALUES (1,'Dupont'),(2,'Martin');\nUNLOCK TABLES;\n"
                        + "DROP TABLE IF EXISTS `AUTRE_TEST`;\nCREATE TABLE `AUTRE_TEST` (ID INT NOT NULL);\n"
                        + "LOCK TABLES `AUTRE_TEST` WRITE;\nINSERT INTO `AUTRE_TEST` VALUES (1);\nUNLOCK TABLES;\n");
                string admin = b.Administrateur();
                var proxy = new ProxyOutilsSQL(admin, admin, BaseDiaClient.Serveur, b.Nom);
                Assert.IsTrue(proxy.RestaurationPartielle(sauvegarde, "ARCHIVE_TEST", b.Nom), proxy.errmsgcomplet);
                Assert.AreEqual("Dupont,Martin", b.Valeur("SELECT GROUP_CONCAT(NOM ORDER BY ID) FROM ARCHIVE_TEST"));
                Assert.AreEqual(0L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = @b AND TABLE_NAME = 'autre_test'", ("@b", b.Nom))));
                Assert.IsFalse(proxy.RestaurationPartielle(sauvegarde + ".absent", "ARCHIVE_TEST", b.Nom));

                string ini = Path.Combine(Path.GetTempPath(), b.Nom + ".ini");
                File.WriteAllText(ini, "[@INFO_BASE]\nVERSION_BASE=1\n\n[@TABLE]\nARCHIVE_TEST=\nABSENTE_TEST=\n\n[@RUBRIQUE_ARCHIVE_TEST]\nID=int(11) NOT NULL\n");
                var erreurs = proxy.VerifStructure(ini);
                File.Delete(ini);
                CollectionAssert.AreEqual(new[] { "ABSENTE_TEST : La table n'existe pas", "ARCHIVE_TEST : Le champ NOM ne fait pas parti de la version actuelle de la définition livrée par BRIDATO" },
                    erreurs.Select(T => T.table + " : " + T.erreur).ToArray(), proxy.errmsgcomplet);
                proxy.Quit();
            }
            finally
            {
                File.Delete(sauvegarde);
                b.Supprime();
            }
        }
    }
}

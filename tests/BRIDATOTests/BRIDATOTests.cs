/*
 * Tests BRIDATO.SQL on a database named with 12 random hex digits and opened through
 * BRIDATOBddMySQLCnx. Schemas come from INI descriptions under Descriptions/, applied with
 * BRIDATODescriptionModele, and rows go through BRIDATOTableArticle. ExecuteServeur runs raw SQL
 * for what the ORM does not create, such as a stored procedure or an extra table, and the final
 * count uses its own connection. Two tests cover helpers outside the ORM: HTML e-mail through a
 * local SMTP sink, and the INI reader.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace BRIDATOTests
{
    /// <summary>
    /// L'ORM BRIDATO.SQL sur le MariaDB local (127.0.0.1:3306, bridato/bridato). Chaque test
    /// crée sa base et la supprime.
    /// </summary>
    [TestClass]
    public class BRIDATOTests
    {
        private const string _SERVEUR = "127.0.0.1";
        private string sBase;
        private BRIDATOBddMySQLCnx cnx;

        /// <summary>
        /// No default database is selected, so the SQL must qualify table and procedure names with
        /// sBase.
        /// </summary>
        private static void ExecuteServeur(string sql)
        {
            using (MySqlConnection c = new MySqlConnection("server=127.0.0.1;user=bridato;password=bridato"))
            {
                c.Open();
                new MySqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        private static string Description(string nom)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Descriptions", nom);
        }

        [TestInitialize]
        public void Initialise()
        {
            // A per-test name; MSTest builds a new instance for each test, so this field is not
            // shared between tests.
            sBase = "bridato_orm_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            ExecuteServeur("CREATE DATABASE " + sBase);
            cnx = new BRIDATOBddMySQLCnx();
            Assert.IsTrue(cnx.Connect("bridato", "bridato", _SERVEUR, sBase, false));
        }

        [TestCleanup]
        public void Termine()
        {
            // The ORM connection is closed before the DROP.
            cnx.Dispose();
            ExecuteServeur("DROP DATABASE IF EXISTS " + sBase);
        }

        [TestMethod]
        public void Connexion_ParAdresseEtParNom_MotDePasseFauxRefuse()
        {
            Assert.IsTrue(cnx.isConnecte());
            Assert.AreEqual(sBase, cnx.database);

            // Un nom d'hôte passe par la résolution DNS de l'ORM, le port par "serveur:port".
            using (BRIDATOBddMySQLCnx cnxNom = new BRIDATOBddMySQLCnx())
            {
                // A host name with a port must be accepted, and host ends up holding the resolved
                // address.
                Assert.IsTrue(cnxNom.Connect("BRIDATO", "BRIDATO", "localhost:3306", sBase, false));
                Assert.AreEqual("127.0.0.1", cnxNom.host);
            }

            using (BRIDATOBddMySQLCnx cnxFaux = new BRIDATOBddMySQLCnx())
            {
                // A wrong password throws the ORM's authentication exception instead of returning
                // false.
                Assert.ThrowsException<BRIDATOBddMySQLCnx.BRIDATOMySQLAuthentificationException>(() => cnxFaux.Connect("bridato", "faux", _SERVEUR, sBase, false));
            }
        }

        [TestMethod]
        public void Enregistrements_SauvegardeSelectionCompteModificationSuppression()
        {
            new BRIDATODescriptionModele(cnx).creerBDD(Description("article_v1.ini"));
            BRIDATOTableArticle table = new BRIDATOTableArticle(cnx);

            BRIDATOEnrArticle a = table.SauvegardeEnregistrement(new BRIDATOEnrArticle { sCode = "A1", sLibelle = "Crayon", dPrix = 1.5m });
            table.SauvegardeEnregistrement(new BRIDATOEnrArticle { sCode = "A2", sLibelle = "Gomme", dPrix = 2.25m });
            Assert.AreEqual(2, table.Compte());
            // 1.5 + 2.25 = 3.75, which shows the decimals survive storage.
            Assert.AreEqual(3.75m, table.Somme("ART_PRIX"));
            Assert.AreEqual(1, table.Compte("ART_CODE = 'A2'"));

            // Selection returns the number of rows loaded and fills table.enregistrements.
            Assert.AreEqual(1, table.Selection("ART_CODE = 'A1'"));
            BRIDATOEnrArticle lu = table.enregistrements[0];
            Assert.AreEqual("Crayon", lu.sLibelle);
            Assert.AreEqual(1.5m, lu.dPrix);
            // Une rubrique nullable non modifiée prend sa valeur par défaut.
            Assert.AreEqual(0, lu.iRemise);
            // La valeur par défaut "maintenant" (ACDSQLConst) est posée par le serveur à l'insertion.
            Assert.AreEqual(DateTime.Today, BRIDATODate.DateChaineVersDateTime(lu.dhMaj, BRIDATODate.Format.AAAAMMJJHHMM).Date);

            lu.sLibelle = "Crayon noir";
            table.SauvegardeEnregistrement(lu);
            // Saving the loaded record again updates it: the value changes and the count stays at
            // 2.
            Assert.AreEqual("Crayon noir", table.SelectUnEnregistrement(lu.idId).sLibelle);
            Assert.AreEqual(2, table.Compte());

            table.DeleteEnregistrement(lu.idId);
            Assert.AreEqual(1, table.Compte());
            // A missing id gives null, not an exception.
            Assert.IsNull(table.SelectUnEnregistrement(lu.idId));

            // Sous une culture à virgule décimale, le prix garde ses décimales.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // fr-FR writes 3.5 as "3,5". The later sum, 2.25 + 3.5 = 5.75, shows the price was
            // still stored as 3.5.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                table.SauvegardeEnregistrement(new BRIDATOEnrArticle { sCode = "A3", sLibelle = "Règle", dPrix = 3.5m });
            }
            finally
            {
                // Restored in finally, so a failure does not leave fr-FR set for the rest of the
                // thread.
                CultureInfo.CurrentCulture = culture;
            }
            Assert.AreEqual(5.75m, table.Somme("ART_PRIX"));

            // Une condition vide supprime tous les enregistrements, comme elle les compte tous.
            table.DeleteEnregistrements("");
            Assert.AreEqual(0, table.Compte());

            // Fonction et procédure sans paramètre.
            Assert.AreEqual(sBase, table.Fonction("DATABASE")[0][0]);
            // Qualified with sBase because ExecuteServeur selects no database.
            ExecuteServeur("CREATE PROCEDURE " + sBase + ".NB_ARTICLES() SELECT COUNT(*) FROM " + sBase + ".ARTICLE");
            // The procedure counts the rows, which are all gone after the delete above.
            Assert.AreEqual(0L, Convert.ToInt64(table.Procedure("NB_ARTICLES")[0][0]));
        }

        [TestMethod]
        public void Enregistrements_SauvegardeGroupeeSurUneBaseDeVersionAnterieure()
        {
            // Base en version 1 : la rubrique ART_STOCK (version 2) n'est ni listée ni valorisée.
            new BRIDATODescriptionModele(cnx).creerBDD(Description("article_v1.ini"));
            BRIDATOTableArticle table = new BRIDATOTableArticle(cnx);

            // Grouped save of two records on a base still at version 1.
            table.SauvegardeEnregistrements(new[] { new BRIDATOEnrArticle { sCode = "A1", sLibelle = "Crayon", dPrix = 1.5m }, new BRIDATOEnrArticle { sCode = "A2", sLibelle = "Gomme", dPrix = 2.25m } });
            Assert.AreEqual(2, table.Compte());
            Assert.AreEqual(1, table.Selection("ART_CODE = 'A2'"));
            Assert.AreEqual("Gomme", table.enregistrements[0].sLibelle);
            Assert.AreEqual(2.25m, table.enregistrements[0].dPrix);
            // La date de création non modifiée prend sa valeur par défaut, comme à l'insertion d'un seul enregistrement.
            Assert.AreEqual(new DateTime(2024, 1, 1), table.enregistrements[0].dCreation);
            Assert.AreEqual(0, table.enregistrements[0].iRemise);
        }

        [TestMethod]
        public void Blob_AjoutLectureModification()
        {
            new BRIDATODescriptionModele(cnx).creerBDD(Description("article_v1.ini"));
            BRIDATOTableArticle table = new BRIDATOTableArticle(cnx);
            // 70000 bytes, over 64 KiB; because 7 is odd, i * 7 runs through every byte value.
            byte[] document = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray();

            table.AjouteDocument(10, document);
            CollectionAssert.AreEqual(document, table.Document(10));

            byte[] autre = new byte[] { 0, 39, 92, 34, 255 };
            // ModifieDocument returns true, and the read-back shows the earlier content fully
            // replaced, length included.
            Assert.IsTrue(table.ModifieDocument(10, autre));
            CollectionAssert.AreEqual(autre, table.Document(10));
        }

        [TestMethod]
        public void EmailHTML_ImageDistanteGardeSonAdresseImageLocaleJointe()
        {
            var ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            // Started before sending so that the sink is ready; it completes with the lines it
            // received.
            var recu = PuitsSmtp.Puits(ecoute);
            // An existing local file, so its path can be attached as an image.
            string sImage = Path.GetTempFileName();

            try
            {
                new BRIDATOEnvoiEmail("127.0.0.1", ((IPEndPoint)ecoute.LocalEndpoint).Port).SendEmailHTML(new BRIDATOEnvoiEmail.BRIDATOParamEmail
                {
                    sujet = "Logo", expediteur = "cabinet@exemple.fr", destinataires = new[] { "client@exemple.fr" },
                    bodyHTML = "<p><img src=\"https://www.exemple.fr/logo.png\" /></p>\r\n<img src=\"" + sImage + "\">"
                });
            }
            finally
            {
                File.Delete(sImage);
            }
            // Waits up to 10 seconds for the sink to collect the message.
            Assert.IsTrue(recu.Wait(10000));
            ecoute.Stop();
            string texte = string.Join("\n", recu.Result);
            // The remote image keeps its URL, while the local one becomes a cid: reference and its
            // path no longer appears in the message.
            StringAssert.Contains(texte, "<img src=\"https://www.exemple.fr/logo.png\" />");
            StringAssert.Contains(texte, "<img src=\"cid:");
            Assert.IsFalse(texte.Contains(sImage));
        }

        [TestMethod]
        public void FichierIni_SectionsEtClesSansCasseCommentairesIgnores()
        {
            string sFichier = Path.GetTempFileName();
            // Covers a leading ';' comment, a key with surrounding spaces and mixed case, an empty
            // value, and a quoted value that contains '='.
            File.WriteAllText(sFichier, "; commentaire\r\n[@TABLE]\r\nCLIENT=\r\n  Article = 1 \r\n[@RUBRIQUE_CLIENT]\r\nCLI_ID=bigint(20) NOT NULL\r\nCLI_NOM=\"varchar(50) default 'a=b'\"\r\n");
            try
            {
                BRIDATOFichierIni ini = new BRIDATOFichierIni(sFichier);
                // Section lookup ignores case, since @table finds [@TABLE]; enumerated keys keep
                // their own case and are trimmed.
                CollectionAssert.AreEqual(new[] { "CLIENT", "Article" }, ini.EnumSection("@table"));
                // Key lookup ignores case too, and the value comes back trimmed.
                Assert.AreEqual("1", ini.GetSetting("@TABLE", "ARTICLE", ""));
                // The surrounding quotes are removed, and the '=' inside the value is kept.
                Assert.AreEqual("varchar(50) default 'a=b'", ini.GetSetting("@RUBRIQUE_CLIENT", "CLI_NOM", ""));
                // For a missing section, the default is returned and enumeration gives an empty
                // array rather than null.
                Assert.AreEqual("defaut", ini.GetSetting("@INDEX_CLIENT", "PK", "defaut"));
                Assert.AreEqual(0, ini.EnumSection("@INDEX_CLIENT").Length);
            }
            finally
            {
                File.Delete(sFichier);
            }
        }

        [TestMethod]
        public void Description_CreationPuisMiseAJourConserveLesDonnees()
        {
            BRIDATODescriptionModele modele = new BRIDATODescriptionModele(cnx);
            modele.creerBDD(Description("article_v1.ini"));
            // Creating from the v1 description records version 1 in the base.
            Assert.AreEqual(1, cnx.getVersionBase(true));
            new BRIDATOTableArticle(cnx).SauvegardeEnregistrement(new BRIDATOEnrArticle { sCode = "A1", sLibelle = "Crayon", dPrix = 1.5m });

            Assert.IsFalse(modele.isMajNecessaire(Description("article_v1.ini")));
            Assert.IsTrue(modele.isMajNecessaire(Description("article_v2.ini")));
            // Une instruction du script en échec fait échouer la mise à jour : la version reste 1.
            string sScript = Path.GetTempFileName();
            // ART_QTE is not a column, so this statement fails.
            File.WriteAllText(sScript, "UPDATE ARTICLE SET ART_QTE = 0;\r\n");
            // The script is the second argument, and its failure aborts the whole upgrade.
            Assert.ThrowsException<BRIDATOException>(() => modele.majBDD(Description("article_v2.ini"), sScript));
            File.Delete(sScript);
            Assert.AreEqual(1, cnx.getVersionBase(true));
            // The same upgrade without the script then succeeds.
            modele.majBDD(Description("article_v2.ini"));

            Assert.AreEqual(2, cnx.getVersionBase(true));
            Assert.AreEqual(2, BRIDATODescriptionModele.getVersionDescriptionIni(Description("article_v2.ini")));
            BRIDATOTableArticle table = new BRIDATOTableArticle(cnx);
            // The existing row survives the upgrade, and the new ART_STOCK column reads 0 for it.
            Assert.AreEqual(1, table.Selection("ART_CODE = 'A1' AND ART_STOCK = 0"));
            Assert.AreEqual("Crayon", table.enregistrements[0].sLibelle);
            Assert.IsFalse(modele.isMajNecessaire(Description("article_v2.ini")));

            // Une description plus ancienne que la base est refusée.
            Assert.ThrowsException<BRIDATOException>(() => modele.majBDD(Description("article_v1.ini")));
        }

        [TestMethod]
        public void Description_MiseAJourGardeUneTableDontLeNomFinitParBck()
        {
            BRIDATODescriptionModele modele = new BRIDATODescriptionModele(cnx);
            modele.creerBDD(Description("article_v1.ini"));
            // A table whose name ends in BCK, created outside the description.
            ExecuteServeur("CREATE TABLE " + sBase + ".STOCKBCK (ID INT)");

            modele.majBDD(Description("article_v2.ini"));

            using (MySqlConnection c = new MySqlConnection("server=127.0.0.1;user=bridato;password=bridato"))
            using (MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = @b AND TABLE_NAME = 'STOCKBCK'", c))
            {
                c.Open();
                cmd.Parameters.AddWithValue("@b", sBase);
                // information_schema, read on a separate connection, must still list the table
                // after majBDD.
                Assert.AreEqual(1L, Convert.ToInt64(cmd.ExecuteScalar()));
            }
        }
    }
}

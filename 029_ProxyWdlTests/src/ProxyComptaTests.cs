using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Codes de sécurité et dossiers de la comptabilité (base commune prod_commun), comptes
    /// clients et collectifs d'un dossier migré (base compta_DOSSIER), sur le serveur de
    /// l'environnement de production indiqué. Le test crée prod_commun (nom fixe) et la supprime.
    /// </summary>
    [TestClass()]
    public class ProxyComptaTests
    {
        [TestMethod()]
        public void SecuritesDossiersEtComptesDeLaComptabilite()
        {
            var b = new BaseDiaClient();
            // A six-hex-character suffix makes compta_<dossier> unique per run, and "D" plus six
            // characters (7) fits DOS_CODE VARCHAR(10).
            string dossier = "D" + Guid.NewGuid().ToString("N").Substring(0, 6);
            try
            {
                // prod_commun has a fixed name and is dropped in finally, so the test stops at
                // once if the base already exists on the server.
                Assert.AreEqual(0L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = 'prod_commun'")), "prod_commun existe déjà sur ce serveur");
                // PAIE1 has DOS_APPLI 'P' rather than 'CP', and the expected dossier list leaves
                // it out.
                b.Execute("CREATE DATABASE prod_commun; CREATE TABLE prod_commun.SECURITE (SECU_CODE VARCHAR(10), SECU_LIB VARCHAR(50));"
                    + "CREATE TABLE prod_commun.DOSSIER (CAB_CODE VARCHAR(10), DOS_CODE VARCHAR(10), DOS_RS VARCHAR(50), DOS_APPLI VARCHAR(10), DOS_MIGRE TINYINT(1), DOS_MDP VARCHAR(20));"
                    + "INSERT INTO prod_commun.SECURITE VALUES ('S1', 'Saisie'), ('S2', 'Révision');"
                    + "INSERT INTO prod_commun.DOSSIER VALUES ('CAB', @d, 'Dupont SARL', 'CP', 1, ''), ('CAB', 'PAIE1', 'Paie seule', 'P', 1, '');"
                    + "CREATE DATABASE compta_" + dossier + "; CREATE TABLE compta_" + dossier + ".COMPTE (CPT_CODE VARCHAR(13), CPT_LIB VARCHAR(50), CPT_CATEG CHAR(1), CPT_COL TINYINT(1), CPT_CPT_COL VARCHAR(13));"
                    + "INSERT INTO compta_" + dossier + ".COMPTE VALUES ('4110000', 'Clients', 'C', 1, ''), ('411DUPONT', 'Dupont', 'C', 0, '4110000'), ('401MARTIN', 'Martin', 'F', 0, '4010000')", ("@d", dossier));
                b.Execute("INSERT INTO ENVIRONNEMENT (ENV_CODE, ENV_LIBELLE, ENV_SRVCOMMUN, ENV_SRVDATA, ENV_JSN_SUP) VALUES ('12', 'Production', '127.0.0.1:3306', '127.0.0.1:3306', @j)",
                    ("@j", "{\"WinCommun\":\"C:\\\\Commun\",\"WinCompta\":\"C:\\\\Compta\",\"WinProgramme\":\"C:\\\\Programme\"}"));

                var proxy = new ProxyCompta(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
                CollectionAssert.AreEqual(new[] { "S1", "S2" }, proxy.getSecurite("12"), proxy.errmsgComplet);
                CollectionAssert.AreEqual(new[] { dossier }, proxy.getDossier("12"), proxy.errmsgComplet);
                var clients = proxy.getCompteClients("12", "CAB", dossier);
                // Only category 'C' accounts come back, in the order 4110000 then 411DUPONT;
                // 401MARTIN, category F, is excluded.
                CollectionAssert.AreEqual(new[] { "4110000", "411DUPONT" }, clients.Select(T => T.code).ToArray(), proxy.errmsgComplet);
                Assert.AreEqual("4110000", clients[1].codeCollectif);
                // Only 4110000 has CPT_COL = 1, so it alone counts as collective.
                CollectionAssert.AreEqual(new[] { "4110000" }, proxy.getComptesCollectif("12", "CAB", dossier).Select(T => T.code).ToArray());

                // "12a" is not an integer, so the call yields null and sets that exact message.
                Assert.IsNull(proxy.getSecurite("12a"));
                Assert.AreEqual("Un code environnement doit etre de type entier", proxy.errmsg);
                Assert.IsNull(proxy.getCompteClients("12", "CAB", "INCONNU"));
                Assert.AreEqual("Erreur lors de la récuperation des comptes clients.", proxy.errmsg);
                proxy.Quit();
            }
            finally
            {
                // IF EXISTS lets both drops succeed even when creation stopped partway.
                b.Execute("DROP DATABASE IF EXISTS prod_commun; DROP DATABASE IF EXISTS compta_" + dossier);
                b.Supprime();
            }
        }
    }
}

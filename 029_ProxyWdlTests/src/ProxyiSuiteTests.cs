using System;
using System.IO;
using System.Linq;
using BRIDATO.Util;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Sessions web de l'iSuite (jeton et variables) ouvertes pour un collaborateur, un dossier
    /// ou un utilisateur web, purge des sessions anciennes ; liens de publication des documents
    /// de la GED, tuiles d'un dossier, correspondants et leur rôle d'administrateur du dossier.
    /// L'adresse du portail et le CNX du cabinet sont des paramètres web. La publication se connecte en ADMIN :
    /// le code le connecte avec le compte MySQL root, sans mot de passe sur le MariaDB des tests.
    /// </summary>
    [TestClass()]
    public class ProxyiSuiteTests
    {
        static BaseDiaClient Base()
        {
            var b = new BaseDiaClient();
            b.Execute("INSERT INTO WEB_PARAMETRE (WPAR_SECTION, WPAR_ENTREE, WPAR_VAL) VALUES ('URL', 'IIXVINEX', 'https://portail.cabinet.test'), ('GENERAL', 'CNX', 'CAB01')");
            return b;
        }

        [TestMethod()]
        public void SessionsWebCollaborateurDossierUtilisateur()
        {
            var b = Base();
            try
            {
                b.Execute("UPDATE COLLAB SET COL_MOTPASSE_CRYPTE = @p", ("@p", BRIDATOCryptographie.BRIDATOCrypte("Collab-1")));
                b.Dossier("ISU1");
                b.Execute("UPDATE ADRESSE SET ADR_MDPWEB = @p", ("@p", BRIDATOCryptographie.AZCrypte55("Dossier-1")));
                long adrId = Convert.ToInt64(b.Valeur("SELECT ADR_ID FROM ADRESSE"));
                b.Execute("INSERT INTO WEBUSER_ISUITE (WUSER_EMAIL, WUSER_NOM, WUSER_PASSWORD, ADR_ID) VALUES ('client@client.test', 'Client', @p, @a);"
                    + "INSERT INTO WEBUSER_ADRESSE (ADR_ID, WUSER_ID) SELECT ADR_ID, WUSER_ID FROM WEBUSER_ISUITE", ("@p", BRIDATOCryptographie.BRIDATOCrypte("User-1")), ("@a", adrId));
                b.Execute("INSERT INTO WEB_IDENTITY (WID_I_MODE, WID_UUID, WID_DATE, WID_HEURE) VALUES (1, 'ancienne', '01012020', '0800')");
                var proxy = new ProxyiSuite(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);

                Assert.IsTrue(proxy.EpureConnexions(), proxy.errmsgComplet);
                Assert.AreEqual(0L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM WEB_IDENTITY")));

                Assert.IsTrue(proxy.changeAdrSessionCollab("ISU1"));
                Assert.IsFalse(proxy.changeAdrSessionCollab("INCONNU"));
                Assert.IsTrue(proxy.ajouteVariableSession("ecran", "accueil"));
                string url = proxy.genereSessionWebCollab(BaseDiaClient.Collab);
                StringAssert.StartsWith(url, "https://portail.cabinet.test/cab01", proxy.errmsg + proxy.errmsgComplet);
                string uuid = url.Substring(url.IndexOf("&UUID=") + 6);
                Assert.AreEqual("accueil", b.Valeur("SELECT WIDV_VALEUR FROM WEB_IDENTITY_VARS V JOIN WEB_IDENTITY I ON I.WID_ID = V.WID_ID WHERE WID_UUID = @u AND WIDV_NOM = 'ecran'", ("@u", uuid)));

                StringAssert.Contains(proxy.genereSessionWebDossier("ISU1"), "&UUID=", proxy.errmsg + proxy.errmsgComplet);
                StringAssert.Contains(proxy.genereSessionWebUser("client@client.test"), "&UUID=", proxy.errmsg + proxy.errmsgComplet);
                Assert.AreEqual(3L, Convert.ToInt64(b.Valeur("SELECT COUNT(DISTINCT WID_UUID) FROM WEB_IDENTITY")));
                Assert.AreEqual("", proxy.genereSessionWebUser("inconnu@client.test"));
                Assert.AreEqual("Aucun webuser ne correspond à l'email inconnu@client.test", proxy.errmsg);
                proxy.Quit();
            }
            finally
            {
                b.Supprime();
            }
        }

        [TestMethod()]
        public void PublicationTuilesCorrespondantsEtAdministrateurs()
        {
            var b = Base();
            int port = BaseDiaClient.PortLibre();
            string rep = Path.Combine(Path.GetTempPath(), "proxyisuite_" + Guid.NewGuid().ToString("N"));
            var smtp = BaseDiaClient.Doublure("Smtp/smtp_sink.py", port, "--dir " + rep);
            try
            {
                // l'administrateur déclaré reçoit l'e-mail de création de son compte web
                b.Parametre("SMTP", "SERVEUR", "127.0.0.1");
                b.Parametre("SMTP", "PORT", port.ToString());
                b.Parametre("SMTP", "EXPEDITEUR", "cabinet@cabinet.test");
                b.Execute("INSERT INTO MODELE_EMAIL_MEM (MEM_I_TYPE, MEM_CODE, MEM_MEMO_OBJET, MEM_MEMO_CORPS) VALUES (@t, 'DEFAUT', 'Votre compte', 'Bienvenue')", ("@t", (int)BRIDATO.DiaClient.Gestion.BRIDATOEnumModeleEmail._USER_NEW_ACCOUNT));
                long adrId = b.Dossier("ISU2");
                b.Execute("INSERT INTO CORRESP (COR_NOM, COR_PRENOM, COR_EMAIL) VALUES ('Durand', 'Anne', 'anne.durand@client.test')");
                long corId = Convert.ToInt64(b.Valeur("SELECT COR_ID FROM CORRESP"));
                b.Execute("INSERT INTO ADR_COR (ADR_ID, COR_ID) VALUES (@a, @c)", ("@a", adrId), ("@c", corId));
                b.Execute("INSERT INTO DOC_ARBO_ADR (ADR_ID) VALUES (@a)", ("@a", adrId));
                long daaId = Convert.ToInt64(b.Valeur("SELECT DAA_ID FROM DOC_ARBO_ADR"));
                // seul le collaborateur ADMIN (compte MySQL root) déclare des administrateurs de dossier
                b.Execute("INSERT INTO COLLAB (COL_CODE, SOC_CODE) VALUES ('ADMIN', 'CAB')");
                var proxy = new ProxyiSuite("ADMIN", "", BaseDiaClient.Serveur, b.Nom);

                var liens = proxy.ajouteLiensPublication(new[] { daaId }, 1, "20301231");
                Assert.IsNotNull(liens, proxy.errmsgComplet);
                var lien = liens.Single();
                Assert.AreEqual(daaId, lien.DaaId);
                StringAssert.EndsWith(lien.Lien, "?cnx=CAB01&daa_id=" + daaId + "&cmd=DOWNLOAD");
                Assert.AreEqual(lien.Lien, proxy.recupereLiensPublication(new[] { daaId }).Single().Lien);
                Assert.IsTrue(proxy.supprimeLiensPublication(new[] { daaId }), proxy.errmsgComplet);
                Assert.AreEqual(0, proxy.recupereLiensPublication(new[] { daaId }).Length);
                StringAssert.EndsWith(proxy.getLienPublication("abc"), "/BRIDATOPublic.svc/Ged/download?cnx=CAB01&identifiant=abc");

                // sans licence iSuite, aucun dossier n'a de tuile
                Assert.AreEqual(0, proxy.recupNombreTuileDossier("ISU2"));
                Assert.AreEqual("", proxy.errmsg, proxy.errmsgComplet);

                Assert.AreEqual(0, proxy.recupAdministrateurDossier("ISU2").Length);
                Assert.IsTrue(proxy.ajouteAdministrateurDossier(corId, "ISU2"), proxy.errmsgComplet);
                Assert.AreEqual("anne.durand@client.test", proxy.recupAdministrateurDossier("ISU2").Single().email);
                StringAssert.Contains(File.ReadAllText(Directory.GetFiles(rep, "*.eml").Single()), "To: anne.durand@client.test");
                Assert.AreEqual("ISU2", proxy.recupDossiersRolesCorrespondant(corId).Single().code);
                Assert.IsFalse(proxy.ajouteAdministrateurDossier(corId, "ISU2"));
                Assert.AreEqual("Affectation impossible : Ce correspondant est déjà défini comme « administrateur » sur ce dossier.", proxy.errmsg);
                Assert.IsTrue(proxy.supprimeAdministrateurDossier(corId, "ISU2"), proxy.errmsgComplet);
                Assert.AreEqual(0, proxy.recupAdministrateurDossier("ISU2").Length);
                proxy.Quit();
            }
            finally
            {
                smtp.Kill();
                b.Supprime();
                if (Directory.Exists(rep)) Directory.Delete(rep, true);
            }
        }
    }
}

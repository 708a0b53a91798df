using System;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Modèles d'e-mail de l'iSuite (prédéfini DEFAUT, modèle du cabinet) ; envoi d'un
    /// e-mail fusionné au dossier en cours ou à un collaborateur, par le serveur SMTP des paramètres
    /// (doublure stubs/Smtp).
    /// </summary>
    [TestClass()]
    public class ProxyMailTests
    {
        const int Type = (int)BRIDATOEnumModeleEmail._DOSSIER_NEW_ACCOUNT;

        static void ModeleDefaut(BaseDiaClient b) =>
            b.Execute("INSERT INTO MODELE_EMAIL_MEM (MEM_I_TYPE, MEM_CODE, MEM_DESCRIPTION, MEM_MEMO_OBJET, MEM_MEMO_CORPS) VALUES (@t, 'DEFAUT', 'Nouveau compte', 'Bienvenue @ADRESSE.ADR_NOM@', '<p>Votre espace est ouvert.</p>')", ("@t", Type));

        [TestMethod()]
        public void ModelesEmailListeSauvegardeDefautReinitialisation()
        {
            var b = new BaseDiaClient();
            try
            {
                ModeleDefaut(b);
                var proxy = new ProxyMail(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
                BRIDATOModeleEmailModele modele = proxy.recupereModelesEmailWeb().Single(T => T.iType == Type);
                Assert.AreEqual("DEFAUT", modele.sCode);

                modele.sObjet = "Votre accès au portail";
                Assert.IsTrue(proxy.sauvegardeModeleEmail(modele), proxy.errmsgComplet);
                BRIDATOModeleEmailModele cabinet = proxy.recupereModelesEmailWeb().Single(T => T.iType == Type);
                Assert.AreEqual("Votre accès au portail", cabinet.sObjet);
                Assert.AreNotEqual("DEFAUT", cabinet.sCode);
                Assert.AreEqual("Bienvenue @ADRESSE.ADR_NOM@", proxy.recupereModeleEmailDefaut(cabinet).sObjet);

                Assert.AreEqual("DEFAUT", proxy.reinitialiseModeleEmail(cabinet).sCode);
                Assert.AreEqual("Bienvenue @ADRESSE.ADR_NOM@", proxy.recupereModelesEmailWeb().Single(T => T.iType == Type).sObjet);
                Assert.AreEqual(1L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM MODELE_EMAIL_MEM")));
                proxy.Quit();
            }
            finally
            {
                b.Supprime();
            }
        }

        [TestMethod()]
        public void EnvoieUnEmailFusionneAuDossierEtAUnCollaborateur()
        {
            var b = new BaseDiaClient();
            int port = BaseDiaClient.PortLibre();
            string rep = Path.Combine(Path.GetTempPath(), "proxymail_" + Guid.NewGuid().ToString("N"));
            var doublure = BaseDiaClient.Doublure("Smtp/smtp_sink.py", port, "--dir " + rep);
            try
            {
                ModeleDefaut(b);
                b.Parametre("SMTP", "SERVEUR", "127.0.0.1");
                b.Parametre("SMTP", "PORT", port.ToString());
                b.Parametre("SMTP", "EXPEDITEUR", "cabinet@cabinet.test");
                long adrId = b.Dossier("DUPONT", "Dupont SARL", "contact@dupont.test");
                var proxy = new ProxyMail(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
                Assert.IsFalse(proxy.EnvoieMailADossier(Type));
                Assert.AreEqual("Aucune adresse en cours", proxy.errmsg);

                proxy.SetAdrId(adrId);
                Assert.IsTrue(proxy.EnvoieMailADossier(Type), proxy.errmsgComplet);
                Assert.IsTrue(proxy.EnvoieMailACollab(Type, BaseDiaClient.Collab), proxy.errmsgComplet);
                Assert.IsFalse(proxy.EnvoieMailACollab(Type, "INCONNU"));
                Assert.AreEqual("Le collaborateur \"INCONNU\" n'existe pas, il n'est pas possible de lui envoyer un email.", proxy.errmsg);

                string[] mails = Directory.GetFiles(rep, "*.eml").OrderBy(T => T).Select(File.ReadAllText).ToArray();
                Assert.AreEqual(2, mails.Length);
                StringAssert.Contains(mails[0], "To: contact@dupont.test");
                StringAssert.Contains(mails[0], "Subject: Bienvenue Dupont SARL");
                StringAssert.Contains(mails[0], "From: cabinet@cabinet.test");
                StringAssert.Contains(mails[1], "To: paul.martin@cabinet.test");
                proxy.Quit();
            }
            finally
            {
                doublure.Kill();
                b.Supprime();
                if (Directory.Exists(rep)) Directory.Delete(rep, true);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BRIDATO.Outlook;
using BRIDATO.Util;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.Win32;
using MimeKit;

namespace RedemptionTests
{
    [TestClass]
    public class FenviDexTest
    {
        const string Cle = @"Software\Azur Conception\AWPaniere";
        string profil;

        [TestInitialize]
        public void Profil()
        {
            // A fresh folder per test, handed over through REDEMPTION_PROFILE, so no test sees
            // another's mail folders.
            profil = Path.Combine(Path.GetTempPath(), "redemption-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(profil);
            Environment.SetEnvironmentVariable("REDEMPTION_PROFILE", profil);
        }

        [TestCleanup]
        public void Menage()
        {
            // The false argument makes a missing value no error; CreateSubKey opens the key or
            // creates it.
            Registry.CurrentUser.CreateSubKey(Cle).DeleteValue("Outlook_PAL", false);
            Directory.Delete(profil, true);
        }

        void Compte(int port)
        {
            // The account sends to the loopback address, on the given port.
            File.WriteAllLines(Path.Combine(profil, "profile.ini"), new[] { "Name=Cabinet", "SMTPAddress=cabinet@exemple.fr", "SMTPServer=127.0.0.1", "SMTPPort=" + port });
        }


        [TestMethod]
        public void UnMailCacheEstEnvoyeParLeServeurSmtp()
        {
            // Port 0 lets the system pick a free port, read back from LocalEndpoint once the
            // listener has started.
            var ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            Compte(((IPEndPoint)ecoute.LocalEndpoint).Port);
            string pj = Path.Combine(profil, "releve.txt");
            File.WriteAllText(pj, "solde 42");
            var recu = PuitsSmtp.Puits(ecoute);

            using (var outlook = new FenviDex())
            {
                // A blank recipient and an attachment that does not exist must not stop the send.
                outlook.SendEmail("Relance", "<p>Bonjour,<br/>votre relevé</p>", new[] { "client@exemple.fr", " " }, new[] { "associe@exemple.fr" },
                    null, new[] { new FileInfo(pj), new FileInfo(pj + ".absent") }, visible: false);
            }
            // Bounded wait, so a send that never arrives fails the test instead of hanging it.
            Assert.IsTrue(recu.Wait(10000));
            ecoute.Stop();
            string texte = string.Join("\n", recu.Result);

            StringAssert.Contains(texte, "MAIL FROM:<cabinet@exemple.fr>");
            StringAssert.Contains(texte, "RCPT TO:<client@exemple.fr>");
            StringAssert.Contains(texte, "RCPT TO:<associe@exemple.fr>");
            StringAssert.Contains(texte, "Subject: Relance");
            StringAssert.Contains(texte, "filename=releve.txt");
            // The sent copy lands in the sent folder, and neither outbox nor drafts keep one.
            Assert.AreEqual(1, Directory.GetFiles(Path.Combine(profil, "olFolderSentMail")).Length);
            Assert.AreEqual(0, Directory.GetFiles(Path.Combine(profil, "olFolderOutbox")).Length);
            Assert.AreEqual(0, Directory.GetFiles(Path.Combine(profil, "olFolderDrafts")).Length);
        }

        [TestMethod]
        public void LePalEnveloppeLeCorpsDuMailAffiche()
        {
            Compte(25);
            string dossierPal = Path.Combine(profil, "pal");
            Directory.CreateDirectory(dossierPal);
            // Worked example: the other HTML comment is dropped, the marker is replaced by the
            // body, and "img\logo.png" becomes "<dossierPal>/img/logo.png"; see the expected value
            // below.
            File.WriteAllText(Path.Combine(dossierPal, "pal.htm"), "<p>Haut</p><!-- note --><!--azcorps--><img src=\"img\\logo.png\"><p>Sig</p>");
            Registry.CurrentUser.CreateSubKey(Cle).SetValue("Outlook_PAL", Path.Combine(dossierPal, "pal.htm"));

            using (var outlook = new FenviDex())
            {
                // Without recipients the mail is only saved, as the single file in drafts.
                outlook.SendEmail("Devis", "<p>Corps</p>", null);
            }
            var brouillon = MimeMessage.Load(Directory.GetFiles(Path.Combine(profil, "olFolderDrafts")).Single());
            Assert.AreEqual("<p>Haut</p><p>Corps</p><img src=\"" + dossierPal + "/img/logo.png\"><p>Sig</p>", brouillon.HtmlBody);
            // The text part holds the body alone, not the template's text.
            Assert.AreEqual("Corps", brouillon.TextBody.Trim());
        }

        [TestMethod]
        public void SansProfilNiDestinataireLEnvoiEstRefuse()
        {
            // With no profile.ini written yet, the constructor throws.
            var sansProfil = Assert.ThrowsException<BRIDATOException>(() => new FenviDex());
            Assert.AreEqual("Impossible de se connecter à Outlook", sansProfil.Message);

            Compte(25);
            using (var outlook = new FenviDex())
            {
                // Recipients that are all empty or blank are refused.
                var sansDestinataire = Assert.ThrowsException<BRIDATOException>(() => outlook.SendEmail("Relance", "<p>x</p>", new[] { "", " " }, visible: false));
                Assert.AreEqual("le destinataire doit être renseigné.", sansDestinataire.Message);
            }
            // A refused send leaves no draft behind.
            Assert.IsFalse(Directory.Exists(Path.Combine(profil, "olFolderDrafts")));
        }
    }
}

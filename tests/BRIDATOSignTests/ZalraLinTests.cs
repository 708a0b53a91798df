using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using BRIDATO.Sign;
using BRIDATO.Sign.Enum;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;

namespace BRIDATOSignTests
{
    /// <summary>
    /// ZalraLin appelé comme le fait ProxySign (028). Le jeton est un jeton softhsm2 créé ici
    /// (clé et certificat auto-signé) ; son certificat est aussi posé dans le magasin personnel, comme le fait
    /// le middleware d'un dongle sous Windows. Un second certificat, avec sa clé, est un certificat logiciel.
    /// </summary>
    [TestClass]
    public class ZalraLinTests
    {
        // Module PKCS#11 de softhsm2 (paquet Debian), remplaçable par la variable SOFTHSM2_MODULE
        static readonly string module = Environment.GetEnvironmentVariable("SOFTHSM2_MODULE") ?? "/usr/lib/softhsm/libsofthsm2.so";
        static string rep;
        static X509Certificate2 certJeton, certLogiciel;

        [ClassInitialize]
        public static void Initialise(TestContext contexte)
        {
            rep = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BRIDATOSignTests_" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(rep, "jetons"));
            File.WriteAllText(Path.Combine(rep, "softhsm2.conf"), "directories.tokendir = " + Path.Combine(rep, "jetons") + "\nobjectstore.backend = file\n");
            Environment.SetEnvironmentVariable("SOFTHSM2_CONF", Path.Combine(rep, "softhsm2.conf"));
            Lance("softhsm2-util", "--init-token --free --label BRIDATOTest --pin 1234 --so-pin 123456");
            Lance("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout cle.pem -out cert.pem -days 2 -subj /CN=JetonTest");
            Lance("openssl", "pkcs8 -topk8 -nocrypt -in cle.pem -out cle.p8");
            Lance("openssl", "x509 -in cert.pem -outform der -out cert.cer");
            Lance("softhsm2-util", "--import cle.p8 --token BRIDATOTest --label signe --id 01 --pin 1234");
            Lance("pkcs11-tool", "--module " + module + " --token-label BRIDATOTest --login --pin 1234 --write-object cert.cer --type cert --id 01 --label signe");
            // Mono (BoringSSL) perd la clé privée d'un certificat du magasin dont l'exposant privé est plus court que le module : une autre clé est tirée
            RsaPrivateCrtKeyParameters cle;
            do
            {
                Lance("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout log.pem -out log.crt -days 2 -subj /CN=LogicielTest");
                using (StreamReader lecteur = File.OpenText(Path.Combine(rep, "log.pem")))
                    cle = (RsaPrivateCrtKeyParameters)new PemReader(lecteur).ReadObject();
            }
            while ((cle.Exponent.BitLength + 7) / 8 < (cle.Modulus.BitLength + 7) / 8);
            Lance("openssl", "pkcs12 -export -in log.crt -inkey log.pem -out log.pfx -passout pass:x -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            // Magasins Mono (certificats et clés) propres au test : XDG_CONFIG_HOME pointe sous rep
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", rep);
            Lance("certmgr", "-add -c My cert.cer");
            Lance("certmgr", "-add -c -p x My log.pfx");
            Lance("certmgr", "-importKey -c -p x My log.pfx");
            certJeton = new X509Certificate2(Path.Combine(rep, "cert.cer"));
            certLogiciel = new X509Certificate2(Path.Combine(rep, "log.crt"));
        }

        [ClassCleanup]
        public static void Nettoie()
        {
            Directory.Delete(rep, true);
        }

        [TestMethod]
        public void ListeLesCertificatsEtSigneLesDocumentsEnFileAvecLeJeton()
        {
            ZalraLin sign = new ZalraLin();
            sign.addMiddleWare(new FileInfo(module), true, "softhsm2");
            BRIDATOCertificate[] certificats = sign.getCertificates();
            BRIDATOCertificate cert = certificats.Single(c => c.thumbprint == certJeton.Thumbprint);
            Assert.IsInstanceOfType(cert, typeof(BRIDATODongleCertificate));
            Assert.AreEqual("signe", cert.name);
            Assert.IsInstanceOfType(certificats.Single(c => c.thumbprint == certLogiciel.Thumbprint), typeof(ZenleVanwareCertificate));

            ZalraLinParam param = new ZalraLinParam(cert);
            param.setParamType(BRIDATOEnumSignature.SIGNATURE);
            param.setParamPin("1234", DateTime.MaxValue);
            param.setStamp(Image(), BRIDATOEnumPagination.FIRST, BRIDATOEnumRelativePosition.BAS_DROITE, 100, 40);
            param.setTimeSign(new DateTime(2024, 1, 31, 15, 30, 0));
            param.setOwnerPass("proprietaire");
            BRIDATOFileSign[] files = { FileSign("a"), FileSign("b") };
            sign.signeDocuments(files, param);

            foreach (BRIDATOFileSign f in files)
            {
                StringAssert.Contains(File.ReadAllText(f.Fileout.FullName), "/adbe.pkcs7.detached");
                // le mot de passe owner protège chaque document signé
                StringAssert.Contains(File.ReadAllText(f.Fileout.FullName), "/Encrypt");
            }

            // Lire les certificats du jeton referme la session ouverte : la connexion SO, refusée tant
            // qu'une session en lecture seule reste ouverte, passe ensuite
            var fabriques = new Pkcs11InteropFactories();
            using (IPkcs11Library bibliotheque = fabriques.Pkcs11LibraryFactory.LoadPkcs11Library(fabriques, module, AppType.MultiThreaded))
            {
                ISlot slot = bibliotheque.GetSlotList(SlotsType.WithTokenPresent).Single(s => s.GetTokenInfo().Label == "BRIDATOTest");
                List<IObjectAttribute> modele = new List<IObjectAttribute> { fabriques.ObjectAttributeFactory.Create(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE) };
                List<CKA> attributs = new List<CKA> { CKA.CKA_ID, CKA.CKA_LABEL, CKA.CKA_VALUE };
                Certificate jeton = (Certificate)FormatterServices.GetUninitializedObject(typeof(Certificate));
                Assert.AreEqual(certJeton.Thumbprint, jeton.getPublicCertificatesToken(slot, modele, attributs).Single().thumbPrint);
                ConnexionSO(slot);
                var dongle = (List<Certificate>)typeof(ZalraLin).GetMethod("getPublicCertificatesDongle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sign, new object[] { slot, modele, attributs });
                Assert.AreEqual(certJeton.Thumbprint, dongle.Single().thumbPrint);
                ConnexionSO(slot);
            }
        }

        static void ConnexionSO(ISlot slot)
        {
            using (ISession session = slot.OpenSession(SessionType.ReadWrite))
            {
                session.Login(CKU.CKU_SO, "123456");
                session.Logout();
            }
        }

        [TestMethod]
        public void Certification_CertificatLogicielSansPin_PoseDocMDP()
        {
            ZalraLin sign = new ZalraLin();
            ZalraLinParam param = new ZalraLinParam(sign.getCertificates().Single(c => c.thumbprint == certLogiciel.Thumbprint));
            param.setParamType(BRIDATOEnumSignature.CERTIFICATION);
            BRIDATOFileSign f = FileSign("c");
            sign.signeDocuments(new[] { f }, param);

            string pdf = File.ReadAllText(f.Fileout.FullName);
            StringAssert.Contains(pdf, "/adbe.pkcs7.detached");
            StringAssert.Contains(pdf, "/DocMDP");
        }

        [TestMethod]
        public void Jeton_SansPinOuPinRefuseParLaDemande_Erreur()
        {
            ZalraLin sign = new ZalraLin();
            sign.addMiddleWare(new FileInfo(module), true, "softhsm2");
            BRIDATOCertificate cert = sign.getCertificates().Single(c => c.thumbprint == certJeton.Thumbprint);

            ZalraLinParam param = new ZalraLinParam(cert);
            Assert.AreEqual("Un code Pin est obligatoire pour éffectuer une signature de document.",
                Assert.ThrowsException<Exception>(() => sign.signeDocuments(new[] { FileSign("d") }, param)).Message);

            param.setParamPin("", DateTime.MaxValue);
            ZalraLin.callbackdemandePin = () => "";
            try
            {
                Assert.ThrowsException<Exception>(() => sign.signeDocuments(new[] { FileSign("e") }, param));
            }
            finally
            {
                ZalraLin.callbackdemandePin = null;
            }
        }

        [TestMethod]
        public void Middleware_BibliothequeNonPkcs11_Refusee()
        {
            Assert.IsTrue(ZalraLin.verifieMiddleWare(new BRIDATOMiddleWare(new FileInfo(module), false, "softhsm2")));
            FileInfo faux = new FileInfo(Path.Combine(rep, "cert.cer"));
            Assert.IsFalse(ZalraLin.verifieMiddleWare(new BRIDATOMiddleWare(faux, false, "faux")));
            StringAssert.StartsWith(Assert.ThrowsException<Exception>(() => new ZalraLin().addMiddleWare(faux, true)).Message, "Impossible de charger :cert.cer");
        }

        [TestMethod]
        public void DocumentAbsent_Erreur()
        {
            ZalraLin sign = new ZalraLin();
            ZalraLinParam param = new ZalraLinParam(sign.getCertificates().Single(c => c.thumbprint == certLogiciel.Thumbprint));
            BRIDATOFileSign f = new BRIDATOFileSign(new FileInfo(Path.Combine(rep, "absent.pdf")), new FileInfo(Path.Combine(rep, "absent_signe.pdf")));
            StringAssert.Contains(Assert.ThrowsException<Exception>(() => sign.signeDocuments(new[] { f }, param)).Message, "n'existe pas");
        }

        /// <summary>Un PDF d'une page à signer, et son fichier signé prévu.</summary>
        static BRIDATOFileSign FileSign(string nom)
        {
            string source = Path.Combine(rep, nom + ".pdf");
            using (var doc = new PdfSharp.Pdf.PdfDocument())
            {
                doc.AddPage();
                doc.Save(source);
            }
            return new BRIDATOFileSign(new FileInfo(source), new FileInfo(Path.Combine(rep, nom + "_signe.pdf")));
        }

        /// <summary>Image PNG 1x1 du tampon visuel.</summary>
        static FileInfo Image()
        {
            string chemin = Path.Combine(rep, "tampon.png");
            File.WriteAllBytes(chemin, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            return new FileInfo(chemin);
        }

        static void Lance(string programme, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(programme, arguments) { WorkingDirectory = rep, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string sortie = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception(programme + " " + arguments + " : " + sortie);
            }
        }
    }
}

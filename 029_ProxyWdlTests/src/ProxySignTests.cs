using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using BRIDATO.Sign.Enum;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Signature locale par ProxySign avec un jeton PKCS#11 (softhsm2, créé ici avec sa clé
    /// et un certificat auto-signé, le certificat posé aussi dans le magasin personnel comme le fait
    /// le middleware d'un dongle) : certificats du jeton, paramètres, documents en file signés.
    /// </summary>
    [TestClass()]
    public class ProxySignTests
    {
        static readonly string module = Environment.GetEnvironmentVariable("SOFTHSM2_MODULE") ?? "/usr/lib/softhsm/libsofthsm2.so";

        [TestMethod()]
        public void SigneLesDocumentsEnFileAvecLeJeton()
        {
            string rep = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "proxysign_" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                Directory.CreateDirectory(Path.Combine(rep, "jetons"));
                File.WriteAllText(Path.Combine(rep, "softhsm2.conf"), "directories.tokendir = " + Path.Combine(rep, "jetons") + "\nobjectstore.backend = file\n");
                Environment.SetEnvironmentVariable("SOFTHSM2_CONF", Path.Combine(rep, "softhsm2.conf"));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", rep);
                Lance(rep, "softhsm2-util", "--init-token --free --label ProxySign --pin 1234 --so-pin 123456");
                Lance(rep, "openssl", "req -x509 -newkey rsa:2048 -nodes -keyout cle.pem -out cert.pem -days 2 -subj /CN=JetonProxySign");
                Lance(rep, "openssl", "pkcs8 -topk8 -nocrypt -in cle.pem -out cle.p8");
                Lance(rep, "openssl", "x509 -in cert.pem -outform der -out cert.cer");
                Lance(rep, "softhsm2-util", "--import cle.p8 --token ProxySign --label signe --id 01 --pin 1234");
                Lance(rep, "pkcs11-tool", "--module " + module + " --token-label ProxySign --login --pin 1234 --write-object cert.cer --type cert --id 01 --label signe");
                Lance(rep, "certmgr", "-add -c My cert.cer");
                string empreinte = new X509Certificate2(Path.Combine(rep, "cert.cer")).Thumbprint;
                File.WriteAllBytes(Path.Combine(rep, "tampon.png"), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
                foreach (string nom in new[] { "a", "b" })
                    using (var doc = new PdfSharp.Pdf.PdfDocument())
                    {
                        doc.AddPage();
                        doc.Save(Path.Combine(rep, nom + ".pdf"));
                    }

                Assert.IsTrue(ProxySign.isInterop(module, "softhsm2"));
                Assert.IsFalse(ProxySign.isInterop(Path.Combine(rep, "cert.cer"), "faux"));
                var proxy = new ProxySign();
                proxy.utiliseMiddleware(module, true, "softhsm2");
                Assert.AreEqual("signe", proxy.recupereCertificatsDongles().Single(T => T.thumbprint == empreinte).name);
                proxy.definiParamEmpreinte(empreinte);
                proxy.definiParamType(BRIDATOEnumSignature.SIGNATURE);
                proxy.definiParamPin("1234", "");
                proxy.definiParamTamponVisuel(Path.Combine(rep, "tampon.png"), BRIDATOEnumPagination.FIRST, BRIDATOEnumRelativePosition.BAS_DROITE, 100, 40);
                proxy.definiParamHorodatage("20240131153000");
                Assert.AreEqual("", proxy.errmsg, proxy.errmsgComplet);
                proxy.signeDocuments();
                Assert.AreEqual("Erreur aucun document à signer n'est présent.", proxy.errmsg);
                proxy.ajouteDocument(Path.Combine(rep, "a.pdf"), Path.Combine(rep, "a_signe.pdf"));
                proxy.ajouteDocument(Path.Combine(rep, "b.pdf"), Path.Combine(rep, "b_signe.pdf"));
                proxy.signeDocuments();
                Assert.AreEqual("", proxy.errmsg, proxy.errmsgComplet);
                foreach (string nom in new[] { "a", "b" })
                    StringAssert.Contains(File.ReadAllText(Path.Combine(rep, nom + "_signe.pdf")), "/adbe.pkcs7.detached");
                // un second lot ne signe que ses propres documents
                File.Delete(Path.Combine(rep, "b_signe.pdf"));
                proxy.ajouteDocument(Path.Combine(rep, "a.pdf"), Path.Combine(rep, "a2_signe.pdf"));
                proxy.signeDocuments();
                Assert.AreEqual("", proxy.errmsg, proxy.errmsgComplet);
                Assert.IsFalse(File.Exists(Path.Combine(rep, "b_signe.pdf")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
                Directory.Delete(rep, true);
            }
        }

        static void Lance(string rep, string programme, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(programme, arguments) { WorkingDirectory = rep, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }))
            {
                string sortie = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(programme + " " + arguments + " : " + sortie);
            }
        }
    }
}

/*
 * Runs a local HttpListener on a free port and drives ProxyHttp through a download and then a
 * multipart upload. The listener answers every GET with 700 KiB of seeded random bytes and every
 * POST with "recu", after keeping the body. TelechargerFichier and EnvoyerFormData return true,
 * and the test then waits on an AutoResetEvent that the EventFinTransfert handler sets after
 * storing the success flag and message. The same proxy, handlers and event serve both transfers.
 * Each WaitOne resets the event, so the second wait blocks until the upload ends.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Téléchargement d'un fichier avec sa progression, puis envoi multipart (champ et
    /// fichier) ; la fin de chaque transfert arrive par EventFinTransfert. Le serveur est un
    /// HttpListener du test.
    /// </summary>
    [TestClass()]
    public class ProxyHttpTests
    {
        [TestMethod()]
        public void TelechargeEtEnvoieUnFormulaire()
        {
            byte[] contenu = new byte[700 * 1024];
            // Seed 1 gives the same payload on every run, so a failing byte comparison can be
            // reproduced.
            new Random(1).NextBytes(contenu);
            string url = "http://127.0.0.1:" + BaseDiaClient.PortLibre() + "/";
            var serveur = new HttpListener();
            serveur.Prefixes.Add(url);
            serveur.Start();
            string corpsRecu = null;
            new Thread(() =>
            {
                while (serveur.IsListening)
                {
                    HttpListenerContext c;
                    // Stop in the finally block makes GetContext throw HttpListenerException,
                    // which ends this background thread.
                    try { c = serveur.GetContext(); } catch (HttpListenerException) { return; }
                    byte[] reponse = contenu;
                    if (c.Request.HttpMethod == "POST")
                    {
                        // The body goes into a variable shared with the test thread, which reads
                        // it only after WaitOne returns for the upload.
                        corpsRecu = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        reponse = Encoding.UTF8.GetBytes("recu");
                    }
                    c.Response.ContentLength64 = reponse.Length;
                    c.Response.OutputStream.Write(reponse, 0, reponse.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
            string rep = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "proxyhttp_" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var proxy = new ProxyHttp();
                var fin = new AutoResetEvent(false);
                bool succes = false;
                string message = null;
                long derniereTaille = 0;
                proxy.EventFinTransfert += (s, m) => { succes = s; message = m; fin.Set(); };
                // Only the latest byte count is kept. After the download it must equal the full
                // payload size, 700 × 1024 = 716800 bytes.
                proxy.EventProgressionChange += (total, enCours) => derniereTaille = enCours;

                string destination = Path.Combine(rep, "telecharge.bin");
                Assert.IsTrue(proxy.TelechargerFichier(url + "fichier", destination));
                Assert.IsTrue(fin.WaitOne(20000));
                Assert.IsTrue(succes, message);
                // For a download, the completion message carries the destination path.
                Assert.AreEqual(destination, message);
                Assert.AreEqual(contenu.Length, derniereTaille);
                CollectionAssert.AreEqual(contenu, File.ReadAllBytes(destination));

                // Sending before any field is added returns false and sets errmsg.
                Assert.IsFalse(proxy.EnvoyerFormData(url + "depot"));
                Assert.AreEqual("Aucune donnée à envoyer.", proxy.errmsg);
                File.WriteAllText(Path.Combine(rep, "note.txt"), "contenu de la note");
                proxy.AjouterValeurFormData("dossier", "DUPONT", false);
                // With true, the value is taken as a file path, and that file's content is sent as
                // a file part.
                proxy.AjouterValeurFormData("piece", Path.Combine(rep, "note.txt"), true);
                Assert.IsTrue(proxy.EnvoyerFormData(url + "depot"));
                Assert.IsTrue(fin.WaitOne(20000));
                Assert.IsTrue(succes, message);
                Assert.AreEqual("recu", message);
                StringAssert.Contains(corpsRecu, "name=\"dossier\"");
                StringAssert.Contains(corpsRecu, "DUPONT");
                // The file part's filename is the full local path given to AjouterValeurFormData,
                // not just note.txt.
                StringAssert.Contains(corpsRecu, "filename=\"" + Path.Combine(rep, "note.txt") + "\"");
                StringAssert.Contains(corpsRecu, "contenu de la note");
            }
            finally
            {
                serveur.Stop();
                Directory.Delete(rep, true);
            }
        }
    }
}

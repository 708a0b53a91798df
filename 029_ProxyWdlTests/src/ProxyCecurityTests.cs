/*
 * Starts a Python archiving double on a free port and points the base's CECURITY/URL parameter at
 * it. A GED document is first added through a separate BRIDATOBddDiaClientCnx connection, which is
 * closed before ProxyCecurity opens. The proxy then rejects an unknown cabinet code and registers
 * an account for CAB. It queues, archives and reads back that document, and finally deletes the
 * account.
 */
using System;
using System.IO;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Archivage à valeur probante (doublure stubs/Cecurity, adresse PARAMETRE CECURITY/URL) :
    /// compte d'archivage du cabinet enregistré, vérifié et supprimé ; un document de la GED du
    /// dossier mis en file, archivé, puis relu depuis l'archive.
    /// </summary>
    [TestClass()]
    public class ProxyCecurityTests
    {
        [TestMethod()]
        public void ArchiveUnDocumentDeLaGed()
        {
            var b = new BaseDiaClient();
            int port = BaseDiaClient.PortLibre();
            // A GUID-named temporary directory isolates each run, and the double is given its
            // archives subfolder through --dir.
            string rep = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "proxycecurity_" + Guid.NewGuid().ToString("N"))).FullName;
            var doublure = BaseDiaClient.Doublure("Cecurity/cecurity.py", port, "--dir " + Path.Combine(rep, "archives"));
            try
            {
                // The URL uses the same port that PortLibre returned and that the double was
                // started on.
                b.Parametre("CECURITY", "URL", "http://127.0.0.1:" + port);
                long adrId = b.Dossier("ARC1");
                b.Execute("INSERT INTO ARBOGED (ARBOGED_ID, GENRE_CODE, ARBOGED_LIBELLE) VALUES (1, 'CLI', 'Fiscal')");
                // le document est déposé dans la GED du dossier par la GED elle-même
                string piece = Path.Combine(rep, "bilan.pdf");
                File.WriteAllText(piece, "%PDF-1.4 bilan 2024");
                var cnx = new BRIDATOBddDiaClientCnx();
                Assert.IsTrue(cnx.Connect(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom, false));
                // The returned idId is the document link ID that the proxy later queues and reads
                // back.
                long daaId = new BRIDATOMetierGed(cnx).ajouteDocument(new BRIDATOEnrDoc_arbo_adr { idAdr = adrId, idArboged = 1, oDocument = new BRIDATOEnrDocument { sNom = "Bilan 2024" } }, new FileInfo(piece)).idId;
                cnx.Deconnect();

                var proxy = new ProxyCecurity(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
                // INCONNU matches no cabinet, so registration fails with that exact message before
                // the valid CAB attempt.
                Assert.IsFalse(proxy.enregistreCompteCecurity("CAB-ARCH-01", "Archive-Cab-01", "INCONNU"));
                Assert.AreEqual("aucun cabinet n'a été trouvé avec le code société", proxy.errmsg);
                Assert.IsTrue(proxy.enregistreCompteCecurity("CAB-ARCH-01", "Archive-Cab-01", "CAB"), proxy.errmsg);
                Assert.IsTrue(proxy.isCompteCecurityAccessible("CAB"), proxy.errmsg);

                proxy.SetAdrId(adrId);
                Assert.IsTrue(proxy.ajouteDocumentCecurity(daaId), proxy.errmsgComplet);
                Assert.AreEqual(1, proxy.archiverDocuments().Length, proxy.errmsgComplet);
                // recupereDocument returns a local file path, and matching its text against what
                // was written proves the round trip through the double.
                string relu = proxy.recupereDocument(daaId, 0);
                Assert.AreEqual("%PDF-1.4 bilan 2024", File.ReadAllText(relu), proxy.errmsgComplet);

                Assert.IsTrue(proxy.supprimeCompteCecurity("CAB"), proxy.errmsg);
                Assert.IsFalse(proxy.isCompteCecurityAccessible("CAB"));
                proxy.Quit();
            }
            finally
            {
                // The double is killed and the GUID directory deleted recursively whatever
                // assertion failed.
                doublure.Kill();
                b.Supprime();
                Directory.Delete(rep, true);
            }
        }
    }
}

/*
 * Drives the iDépôt basket of a dossier, and two static helpers. Adding a file fails here, so the
 * main test checks that failure and then inserts a basket entry and a per-dossier blob table
 * directly. It goes on to replacement, reading, PDF processing, backup retrieval and the AVAC
 * flag. The second test round-trips a file through blob encryption and builds OCR error text from
 * combined flags.
 */
using System;
using System.IO;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using BRIDATOTalvoDorTests;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Panier iDépôt d'un dossier. Un dépôt passe par PribeVia (détection Factur-X), dont
    /// les licences talvodor sont refusées : l'ajout échoue, et la suite commence derrière ce
    /// contrôle, sur un dépôt déjà au panier (fichier remplacé puis relu, normalisation d'un PDF
    /// signé ou protégé refusée et notée, archive d'origine, factures saisies par le client,
    /// dossier AVAC).
    /// Chiffrement d'un fichier en blob et retour, libellé d'une erreur OCR.
    /// </summary>
    [TestClass()]
    public class ProxyiDepotTests
    {
        [TestMethod()]
        public void PanierIDepotDuDossier()
        {
            var b = new BaseDiaClient();
            var docs = new DocumentsDeTest();
            try
            {
                long adrId = b.Dossier("IDP1");
                string pdf = docs.Cree("facture.pdf", 1).FullName, autre = docs.Cree("autre.pdf", 2).FullName;
                b.Execute("INSERT INTO TYPE_IDEPOT (TIDEPOT_ID, TIDEPOT_LIBELLE, TIDEPOT_B_DEFAUT) VALUES (1, 'Factures', 1)");
                var proxy = new ProxyiDepot(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);

                // The failure shows as a return of 0 with a non-empty last error message.
                Assert.AreEqual(0L, proxy.ajouteDocument(new BRIDATOEnrPaniere_doc { idAdr = adrId }, pdf, ""));
                Assert.AreNotEqual("", proxy.errDernierMessageErreur);

                // Blobs live in a table named paniere_blob_<ADR_ID>, created LIKE PANIERE_BLOB.
                // Entry 10 points at blob 1 of that table.
                b.Execute("INSERT INTO PANIERE_DOC (PDOC_ID, ADR_ID, PDOCBLOB_ID, PDOC_NOM_FICHIER, TIDEPOT_ID, PDOC_I_AVAC) VALUES (10, @a, 1, 'facture.pdf', 1, 1);"
                    + "CREATE TABLE paniere_blob_" + adrId + " LIKE PANIERE_BLOB; INSERT INTO paniere_blob_" + adrId + " (PDOCBLOB_ID) VALUES (1)", ("@a", adrId));
                Assert.IsTrue(proxy.modifieDocument(10, autre), proxy.errDernierMessageErreur);
                CollectionAssert.AreEqual(File.ReadAllBytes(autre), File.ReadAllBytes(proxy.getDocument(10)), proxy.errDernierMessageErreur);
                Assert.AreEqual(1, proxy.getNbFactureSaiseClient(adrId), proxy.errDernierMessageErreur);

                string signe = docs.Signe(new FileInfo(pdf), "signe.pdf").FullName;
                // An empty string comes back even when normalisation is refused; the refusal is
                // recorded as a flag in PDOC_BTM_ERREUR.
                Assert.AreEqual("", proxy.appliqueTraitementPdf(signe, 10));
                Assert.AreEqual((long)BRIDATOEnrPaniere_doc.EnumErreur.Signe, Convert.ToInt64(b.Valeur("SELECT PDOC_BTM_ERREUR FROM PANIERE_DOC WHERE PDOC_ID = 10")));
                string protege = docs.Fichier("protege.pdf").FullName;
                // qpdf writes an AES-256 encrypted copy with user and owner passwords, and
                // WaitForExit makes sure the file exists before it is used.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("qpdf", $"--encrypt util proprio 256 -- {pdf} {protege}") { UseShellExecute = false }).WaitForExit();
                Assert.AreEqual("", proxy.appliqueTraitementPdf(protege, 10));
                // Flags accumulate: after the protected file the column holds Signe OR Securise,
                // so the earlier error is kept.
                Assert.AreEqual((long)(BRIDATOEnrPaniere_doc.EnumErreur.Signe | BRIDATOEnrPaniere_doc.EnumErreur.Securise), Convert.ToInt64(b.Valeur("SELECT PDOC_BTM_ERREUR FROM PANIERE_DOC WHERE PDOC_ID = 10")));

                // The backup blob is CrypteZip output, and getFichierArchive must restore the
                // original bytes. The temporary archive is deleted once stored.
                FileInfo archive = BRIDATOFile.CrypteZip(new FileInfo(pdf));
                b.Execute("INSERT INTO DOC_BACKUP (DOCBACK_ID, ADR_ID, ADR_CODE, DOCBACK_NOM, DOCBACK_BLOB) VALUES (5, @a, 'IDP1', 'origine.pdf', @b)", ("@a", adrId), ("@b", File.ReadAllBytes(archive.FullName)));
                archive.Delete();
                CollectionAssert.AreEqual(File.ReadAllBytes(pdf), File.ReadAllBytes(proxy.getFichierArchive(5)));
                // An unknown backup ID yields an empty string.
                Assert.AreEqual("", proxy.getFichierArchive(6));

                Assert.IsFalse(proxy.isDossierAVAC(adrId));
                // Setting ADR_I_AVAC to 1 flips isDossierAVAC from false to true.
                b.Execute("UPDATE ADRESSE SET ADR_I_AVAC = 1");
                Assert.IsTrue(proxy.isDossierAVAC(adrId), proxy.errDernierMessageErreur);
                proxy.Quit();
            }
            finally
            {
                docs.Dispose();
                b.Supprime();
            }
        }

        [TestMethod()]
        public void ChiffreUnBlobEtLibelleLesErreursOcr()
        {
            string rep = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "proxyidepot_" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                string clair = Path.Combine(rep, "note.txt"), blob = Path.Combine(rep, "note.blob"), retour = Path.Combine(rep, "retour.txt");
                File.WriteAllText(clair, "Relevé de banque de mars");
                Assert.IsTrue(ProxyiDepot.cryptBlob(clair, blob));
                CollectionAssert.AreNotEqual(File.ReadAllBytes(clair), File.ReadAllBytes(blob));
                Assert.IsTrue(ProxyiDepot.decryptBlob(blob, retour));
                Assert.AreEqual("Relevé de banque de mars", File.ReadAllText(retour));
                // Plain text is not a valid blob, so decryptBlob returns false.
                Assert.IsFalse(ProxyiDepot.decryptBlob(clair, Path.Combine(rep, "illisible.txt")));

                // Two combined flags give one CRLF-terminated line each, and the unset Signe flag
                // adds no line.
                string erreurs = ProxyiDepot.getErreurOcr((int)(BRIDATOEnrPaniere_doc.EnumErreur.Fichiercorrompu | BRIDATOEnrPaniere_doc.EnumErreur.Pagesblanchesseu));
                StringAssert.Contains(erreurs, "Erreur : Le fichier d'entrée est corrompu\r\n");
                StringAssert.Contains(erreurs, "Le document ne comporte que des pages blanches\r\n");
                Assert.IsFalse(erreurs.Contains("Erreur : Le PDF est signé"));
            }
            finally
            {
                Directory.Delete(rep, true);
            }
        }
    }
}

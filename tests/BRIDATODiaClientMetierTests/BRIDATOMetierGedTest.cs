using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie.GED;
using BRIDATO.Util;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// GED (BRIDATOMetierGed, vues iGed, GED paie) et panier iDépôt (BRIDATOMetierIDepot) sur une
    /// base DiaClient créée à partir de 003 Schema/DiaClient.sql sur le MariaDB local, par la
    /// connexion système de 016.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierGedTest
    {
        static BaseDiaClientTemporaire baseDia;
        /// <summary>
        /// One temporary file serves every test. Fichier overwrites it, so content must be read
        /// before the next call to Fichier.
        /// </summary>
        static string sFichier;

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            // Created once for the whole class and dropped in SupprimeBase, so every test shares
            // these rows. Each test therefore builds its own folders and documents.
            baseDia = new BaseDiaClientTemporaire("diaclient_ged");
            // Reference rows the tests use by literal id: ADR_ID 1 and 2 are the dossiers, and
            // TIDEPOT_ID 1 is the default iDépôt type that PANIERE_DOC rows point to.
            Execute("INSERT INTO GENRE (GENRE_CODE, GENRE_LIBELLE) VALUES ('CLI', 'Client')");
            Execute("INSERT INTO COLLAB (COL_CODE, COL_NOM) VALUES ('ADMIN', 'Administrateur')");
            Execute("INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, GENRE_CODE) VALUES (1, 'DUPONT', 'Dupont', 'CLI'), (2, 'DURAND', 'Durand', 'CLI')");
            Execute("INSERT INTO TYPE_IDEPOT (TIDEPOT_ID, TIDEPOT_LIBELLE, TIDEPOT_B_DEFAUT) VALUES (1, 'Achats', 1)");
            sFichier = Path.GetTempFileName();
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            baseDia.Supprime();
            File.Delete(sFichier);
        }

        static void Execute(string sql, byte[] blob = null)
        {
            // The blob is bound as @blob only when given, so only statements that use @blob pass
            // one.
            if (blob != null) baseDia.Execute(sql, ("@blob", blob));
            else baseDia.Execute(sql);
        }

        static BRIDATOBddDiaClientCnx Connexion() => baseDia.Connexion();

        static FileInfo Fichier(string contenu)
        {
            File.WriteAllText(sFichier, contenu);
            return new FileInfo(sFichier);
        }

        [TestMethod]
        public void Ged_DocumentClasseAvecCritereDansLArborescenceDuDossier()
        {
            var ged = new BRIDATOMetierGed(Connexion());
            var factures = ged.SauvegarderArboged(new BRIDATOEnrArboged { sLibelle = "Factures" });
            var clients = ged.SauvegarderArboged(new BRIDATOEnrArboged { sLibelle = "Clients", idParent = factures.idId });
            Assert.AreEqual(clients.idId, ged.RecupererPlanDeClassement(factures.idId, "Clients").idId);
            // A folder saved without idParent sits directly under Racine, as the expected path
            // shows.
            Assert.AreEqual("Racine\\Factures\\Clients", ged.getLibelleFromArbogedid(clients.idId));

            var daa = ged.ajouteDocument(new BRIDATOEnrDoc_arbo_adr { idAdr = 1, idArboged = clients.idId, oDocument = new BRIDATOEnrDocument { sNom = "avis" } }, Fichier("bonjour"));
            ged.affecteCritereSystem(new[] { daa.idId }, "ANNEE", "2024");
            // Setting the same criterion again replaces its value: only ANNEE=2025 remains, as
            // checked below.
            ged.affecteCritereSystem(new[] { daa.idId }, "ANNEE", "2025");

            var racine = ged.recuperePlanDeClassementDossier(1, new BRIDATOGedParamPlanDeClassement(new BRIDATOGedFiltre { Criteres = true }) { bAvecDocuments = true });
            // The document is reached through Factures, then its only child Clients.
            var document = racine.fils.Single(T => T.idId == factures.idId).fils.Single().documents.Single();
            Assert.AreEqual("ANNEE=2025", string.Join(",", document.criteres.Select(c => c.sCodeCritere + "=" + c.sValeur)));
            // A document is listed only in its own folder, not in the parent Factures.
            Assert.AreEqual(1, ged.recupereListeDocument(1, clients, new BRIDATOGedFiltre(), false).Length);
            Assert.AreEqual(0, ged.recupereListeDocument(1, factures, new BRIDATOGedFiltre(), false).Length);
            // The criterion node narrows the folder to documents carrying ANNEE=2025.
            Assert.AreEqual(1, ged.recupereListeDocument(1, new BRIDATOGedPlanDeClassementCritere(clients, "ANNEE", "2025"), new BRIDATOGedFiltre(), false).Length);
            Assert.AreEqual("bonjour", File.ReadAllText(ged.recupereDocument(daa.idId, true, false, true).FullName));
            Assert.AreEqual(clients.idId, ged.getArbogedIdFromLibelle("Clients", 1));
        }

        [TestMethod]
        public void Ged_AjoutEcraseSiPresentEtDeplacementVersUnAutreDossier()
        {
            var ged = new BRIDATOMetierGed(Connexion());
            var mandats = ged.SauvegarderArboged(new BRIDATOEnrArboged { sLibelle = "Mandats" });
            // Every call adds the same name and type to the same folder. With ecraseSiPresent, the
            // second call reuses the id and leaves a single entry.
            Func<string, long> ajoute = contenu =>
            {
                using (var flux = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(contenu)))
                    return ged.ajouteDocument(new BRIDATOEnrDoc_arbo_adr { idAdr = 1, idArboged = mandats.idId, oDocument = new BRIDATOEnrDocument { sNom = "Mandat", sType = "PDF" } }, flux, BRIDATOEnumModeAjout.ecraseSiPresent).idId;
            };
            long id = ajoute("version 1");
            Assert.AreEqual(id, ajoute("version 2"));
            Assert.AreEqual(1, ged.recupereListeDocument(1, mandats, new BRIDATOGedFiltre(), false).Length);

            // The document moves to dossier 2 and stays in the same folder. Its content follows
            // it.
            ged.deplacerDocumentsSystem(new[] { id }, 2, mandats.idId);
            Assert.AreEqual(2, ged.RecupererDocument(id).idAdr);
            Assert.AreEqual("version 2", File.ReadAllText(ged.recupereDocument(id, false, false, true).FullName));
            Assert.IsTrue(ged.supprimeDocument(id));
        }

        [TestMethod]
        public void Ged_SuppressionDUnLienGardeLeDocumentEncoreClasseAilleurs()
        {
            var ged = new BRIDATOMetierGed(Connexion());
            var statuts = ged.SauvegarderArboged(new BRIDATOEnrArboged { sLibelle = "Statuts" });
            var daa = ged.ajouteDocument(new BRIDATOEnrDoc_arbo_adr { idAdr = 1, idArboged = statuts.idId, oDocument = new BRIDATOEnrDocument { sNom = "statuts" } }, Fichier("statuts"));
            // Le même document est aussi classé dans le dossier 2.
            Execute("INSERT INTO DOC_ARBO_ADR (DAA_ID, ADR_ID, ARBOGED_ID, DOCBLOB_ID, DOC_ID) VALUES (900, 2, " + statuts.idId + ", " + daa.idDocblob + ", " + daa.oDocument.idId + ")");

            // The link is deleted, but the DOCUMENT row survives because link 900 still points to
            // it.
            Assert.IsTrue(ged.supprimeDocument(daa.idId));
            Assert.AreEqual(1L, Convert.ToInt64(baseDia.Scalaire("SELECT COUNT(*) FROM DOCUMENT WHERE DOC_ID=" + daa.oDocument.idId)));
        }

        [TestMethod]
        public void GedPaie_DsnDeposeePuisPasseeEnHistoriqueDansLesPlansSysteme()
        {
            var cnx = Connexion();
            var dsn = new BRIDATOMetierGedTeledeclarationDsn(cnx);
            // The DSN_ID and FLUX_ID values are read back below: FLUX_ID F1 for dossier 1 gives
            // 12.
            var deposee = dsn.AjouterDsnADeposer(Fichier("DSN"), new Dictionary<string, string> { { "DSN_ID", "12" }, { "FLUX_ID", "F1" } }, 1);
            Assert.AreEqual(1, dsn.GetDsnADeposer(1).Length);
            // Une DSN ne revient en "A Déposer" que depuis l'historique.
            Assert.ThrowsException<BRIDATOGedPaieException>(() => dsn.DeplacerDsnADeposer(deposee));

            // Once moved to the history folder, the DSN drops out of the "A Déposer" list.
            var historique = dsn.DeplacerDsnVersHistorique(deposee);
            Assert.AreEqual(dsn.GetIdPlanDeClassementDsnHistoDepot(), historique.idArboged);
            Assert.AreEqual(0, dsn.GetDsnADeposer(1).Length);
            Assert.AreEqual(12, dsn.RecupererIdDsnDepuisIdService(1, "FLUX_ID", "F1"));
            Assert.AreEqual("Racine\\BRIDATO Paie\\Télédéclarations\\DSN\\Historique de dépôt", new BRIDATOMetierGed(cnx).getLibelleFromArbogedid(historique.idArboged));
        }

        [TestMethod]
        public void VueIGed_CreeeAvecSonGenreEtSonPlanDeClassement()
        {
            var ged = new BRIDATOMetierGedVue(Connexion());
            long vue = ged.creeVue("Vue clients");
            Assert.IsTrue(ged.affecteGenresVue(vue, new[] { "CLI" }));
            long pdc = ged.creePlanDeClassementiGed("Mes factures", vue);
            Assert.IsTrue(ged.renommePlanDeClassementiGed(pdc, "Factures"));
            Assert.AreEqual("Factures", ged.recuperePlanDeClassementiGed(vue).fils.Single().sLibelle);
            Assert.IsTrue(ged.supprimeVue(vue));
        }

        [TestMethod]
        public void IDepot_DocumentDuPanierLuModifieArchiveEtTransfereEnGed()
        {
            var cnx = Connexion();
            var idepot = new BRIDATOMetierIDepot(cnx);
            // Le dépôt passe par la détection Factur-X du SDK PDF, dont la licence est refusée.
            try
            {
                // This call is expected to throw. The filter on AssertFailedException keeps
                // Assert.Fail from being caught here.
                idepot.ajouteDocument(new BRIDATOEnrPaniere_doc { idAdr = 1, sNomFichier = "facture.pdf" }, Fichier("%PDF-1.4").FullName, "");
                Assert.Fail("Le dépôt a passé la vérification de licence.");
            }
            catch (Exception e) when (!(e is AssertFailedException))
            {
                StringAssert.Contains(e.Message, "license");
            }

            // IF NOT EXISTS lets this run whether or not the table is already there.
            Execute("CREATE TABLE IF NOT EXISTS PANIERE_BLOB_1 LIKE PANIERE_BLOB");
            // The blob is stored compressed and encrypted, the form recupereFichierIDepot reads
            // back below.
            Execute("INSERT INTO PANIERE_BLOB_1 (PDOCBLOB_ID, PDOCBLOB_BLOB) VALUES (5, @blob)", BRIDATOCryptographie.BRIDATOCompressCrypteDocument(Fichier("facture 1")));
            // Document 7 is inserted directly, because ajouteDocument stops at the licence check.
            // It points to blob 5 and type 1.
            Execute("INSERT INTO PANIERE_DOC (PDOC_ID, ADR_ID, PDOCBLOB_ID, TIDEPOT_ID, PDOC_NOM_FICHIER) VALUES (7, 1, 5, 1, 'facture.pdf')");
            Assert.AreEqual(1, idepot.recupNbDocdansDossier(1));
            Assert.AreEqual(1, idepot.recupNbDocdandDossierParType(new BRIDATOFiltrePaniere_doc { adrId = 1 }).Values.Single());
            Assert.AreEqual("facture 1", File.ReadAllText(idepot.recupereFichierIDepot(7).FullName));
            idepot.modifieDocument(7, Fichier("facture 2").FullName);
            Assert.AreEqual("facture 2", File.ReadAllText(idepot.recupereFichierIDepot(7).FullName));

            // The backup holds the bytes of the CrypteZip output. recupArchiveFromBackupId must
            // return the plain content.
            Execute("INSERT INTO DOC_BACKUP (DOCBACK_ID, ADR_ID, DOCBACK_NOM, DOCBACK_BLOB) VALUES (3, 1, 'origine.pdf', @blob)", File.ReadAllBytes(BRIDATOFile.CrypteZip(Fichier("original")).FullName));
            Assert.AreEqual("original", File.ReadAllText(idepot.recupArchiveFromBackupId(3).FullName));

            var ged = new BRIDATOMetierGed(cnx);
            var pdc = ged.SauvegarderArboged(new BRIDATOEnrArboged { sLibelle = "Factures refusées" });
            // The transfer takes the document out of the panier and keeps its latest content,
            // "facture 2".
            var classe = idepot.TransfererDocumentEnGed(7, new BRIDATOEnrDoc_arbo_adr { idArboged = pdc.idId });
            Assert.AreEqual(0, idepot.recupNbDocdansDossier(1));
            Assert.AreEqual("facture 2", File.ReadAllText(ged.recupereDocument(classe.idId, false, false, true).FullName));
        }
    }
}

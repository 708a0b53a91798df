using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie.GED;
using BRIDATO.Util;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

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
        const string Serveur = "127.0.0.1", User = "bridato", Pass = "bridato";
        static string sBase;
        static string sFichier;

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            sBase = "diaclient_ged_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "DiaClient.sql"));
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                new MySqlCommand("CREATE DATABASE " + sBase, c).ExecuteNonQuery();
                c.ChangeDatabase(sBase);
                string delimiteur = ";";
                var instruction = new System.Text.StringBuilder();
                foreach (string ligne in script.Split('\n'))
                {
                    Match m = Regex.Match(ligne, @"^DELIMITER\s+(\S+)");
                    if (m.Success) { delimiteur = m.Groups[1].Value; continue; }
                    if (ligne.TrimStart().StartsWith("--")) continue;
                    instruction.AppendLine(ligne);
                    string texte = instruction.ToString().TrimEnd();
                    if (texte.EndsWith(delimiteur))
                    {
                        new MySqlCommand(texte.Substring(0, texte.Length - delimiteur.Length), c).ExecuteNonQuery();
                        instruction.Clear();
                    }
                }
            }
            Execute("INSERT INTO GENRE (GENRE_CODE, GENRE_LIBELLE) VALUES ('CLI', 'Client')");
            Execute("INSERT INTO COLLAB (COL_CODE, COL_NOM) VALUES ('ADMIN', 'Administrateur')");
            Execute("INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, GENRE_CODE) VALUES (1, 'DUPONT', 'Dupont', 'CLI'), (2, 'DURAND', 'Durand', 'CLI')");
            Execute("INSERT INTO TYPE_IDEPOT (TIDEPOT_ID, TIDEPOT_LIBELLE, TIDEPOT_B_DEFAUT) VALUES (1, 'Achats', 1)");
            sFichier = Path.GetTempFileName();
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS " + sBase, c).ExecuteNonQuery();
            }
            File.Delete(sFichier);
        }

        static void Execute(string sql, byte[] blob = null)
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass};database={sBase}"))
            {
                c.Open();
                var cmd = new MySqlCommand(sql, c);
                if (blob != null) cmd.Parameters.AddWithValue("@blob", blob);
                cmd.ExecuteNonQuery();
            }
        }

        static BRIDATOBddDiaClientCnx Connexion()
        {
            var cnx = new BRIDATOBddDiaClientCnx(Serveur, sBase, User, Pass);
            Assert.IsTrue(cnx.ConnectSystem(), cnx.err_DernierMsgErreur);
            return cnx;
        }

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
            Assert.AreEqual("Racine\\Factures\\Clients", ged.getLibelleFromArbogedid(clients.idId));

            var daa = ged.ajouteDocument(new BRIDATOEnrDoc_arbo_adr { idAdr = 1, idArboged = clients.idId, oDocument = new BRIDATOEnrDocument { sNom = "avis" } }, Fichier("bonjour"));
            ged.affecteCritereSystem(new[] { daa.idId }, "ANNEE", "2024");
            ged.affecteCritereSystem(new[] { daa.idId }, "ANNEE", "2025");

            var racine = ged.recuperePlanDeClassementDossier(1, new BRIDATOGedParamPlanDeClassement(new BRIDATOGedFiltre { Criteres = true }) { bAvecDocuments = true });
            var document = racine.fils.Single(T => T.idId == factures.idId).fils.Single().documents.Single();
            Assert.AreEqual("ANNEE=2025", string.Join(",", document.criteres.Select(c => c.sCodeCritere + "=" + c.sValeur)));
            Assert.AreEqual(1, ged.recupereListeDocument(1, clients, new BRIDATOGedFiltre(), false).Length);
            Assert.AreEqual(0, ged.recupereListeDocument(1, factures, new BRIDATOGedFiltre(), false).Length);
            Assert.AreEqual(1, ged.recupereListeDocument(1, new BRIDATOGedPlanDeClassementCritere(clients, "ANNEE", "2025"), new BRIDATOGedFiltre(), false).Length);
            Assert.AreEqual("bonjour", File.ReadAllText(ged.recupereDocument(daa.idId, true, false, true).FullName));
            Assert.AreEqual(clients.idId, ged.getArbogedIdFromLibelle("Clients", 1));
        }

        [TestMethod]
        public void Ged_AjoutEcraseSiPresentEtDeplacementVersUnAutreDossier()
        {
            var ged = new BRIDATOMetierGed(Connexion());
            var mandats = ged.SauvegarderArboged(new BRIDATOEnrArboged { sLibelle = "Mandats" });
            Func<string, long> ajoute = contenu =>
            {
                using (var flux = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(contenu)))
                    return ged.ajouteDocument(new BRIDATOEnrDoc_arbo_adr { idAdr = 1, idArboged = mandats.idId, oDocument = new BRIDATOEnrDocument { sNom = "Mandat", sType = "PDF" } }, flux, BRIDATOEnumModeAjout.ecraseSiPresent).idId;
            };
            long id = ajoute("version 1");
            Assert.AreEqual(id, ajoute("version 2"));
            Assert.AreEqual(1, ged.recupereListeDocument(1, mandats, new BRIDATOGedFiltre(), false).Length);

            ged.deplacerDocumentsSystem(new[] { id }, 2, mandats.idId);
            Assert.AreEqual(2, ged.RecupererDocument(id).idAdr);
            Assert.AreEqual("version 2", File.ReadAllText(ged.recupereDocument(id, false, false, true).FullName));
            Assert.IsTrue(ged.supprimeDocument(id));
        }

        [TestMethod]
        public void GedPaie_DsnDeposeePuisPasseeEnHistoriqueDansLesPlansSysteme()
        {
            var cnx = Connexion();
            var dsn = new BRIDATOMetierGedTeledeclarationDsn(cnx);
            var deposee = dsn.AjouterDsnADeposer(Fichier("DSN"), new Dictionary<string, string> { { "DSN_ID", "12" }, { "FLUX_ID", "F1" } }, 1);
            Assert.AreEqual(1, dsn.GetDsnADeposer(1).Length);
            // Une DSN ne revient en "A Déposer" que depuis l'historique.
            Assert.ThrowsException<BRIDATOGedPaieException>(() => dsn.DeplacerDsnADeposer(deposee));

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
                idepot.ajouteDocument(new BRIDATOEnrPaniere_doc { idAdr = 1, sNomFichier = "facture.pdf" }, Fichier("%PDF-1.4").FullName, "");
                Assert.Fail("Le dépôt a passé la vérification de licence.");
            }
            catch (Exception e) when (!(e is AssertFailedException))
            {
                StringAssert.Contains(e.Message, "license");
            }

            Execute("CREATE TABLE IF NOT EXISTS PANIERE_BLOB_1 LIKE PANIERE_BLOB");
            Execute("INSERT INTO PANIERE_BLOB_1 (PDOCBLOB_ID, PDOCBLOB_BLOB) VALUES (5, @blob)", BRIDATOCryptographie.BRIDATOCompressCrypteDocument(Fichier("facture 1")));
            Execute("INSERT INTO PANIERE_DOC (PDOC_ID, ADR_ID, PDOCBLOB_ID, TIDEPOT_ID, PDOC_NOM_FICHIER) VALUES (7, 1, 5, 1, 'facture.pdf')");
            Assert.AreEqual(1, idepot.recupNbDocdansDossier(1));
            Assert.AreEqual(1, idepot.recupNbDocdandDossierParType(new BRIDATOFiltrePaniere_doc { adrId = 1 }).Values.Single());
            Assert.AreEqual("facture 1", File.ReadAllText(idepot.recupereFichierIDepot(7).FullName));
            idepot.modifieDocument(7, Fichier("facture 2").FullName);
            Assert.AreEqual("facture 2", File.ReadAllText(idepot.recupereFichierIDepot(7).FullName));

            Execute("INSERT INTO DOC_BACKUP (DOCBACK_ID, ADR_ID, DOCBACK_NOM, DOCBACK_BLOB) VALUES (3, 1, 'origine.pdf', @blob)", File.ReadAllBytes(BRIDATOFile.CrypteZip(Fichier("original")).FullName));
            Assert.AreEqual("original", File.ReadAllText(idepot.recupArchiveFromBackupId(3).FullName));

            var ged = new BRIDATOMetierGed(cnx);
            var pdc = ged.SauvegarderArboged(new BRIDATOEnrArboged { sLibelle = "Factures refusées" });
            var classe = idepot.TransfererDocumentEnGed(7, new BRIDATOEnrDoc_arbo_adr { idArboged = pdc.idId });
            Assert.AreEqual(0, idepot.recupNbDocdansDossier(1));
            Assert.AreEqual("facture 2", File.ReadAllText(ged.recupereDocument(classe.idId, false, false, true).FullName));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Newtonsoft.Json.Linq;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Archivage (BRIDATOMetierCecurity), service RH (BRIDATOMetierMeg) et signature en ligne
    /// (BRIDATOMetierJSE) appelés comme les proxies 028 les appellent, connectés comme eux par
    /// le collaborateur BRIDATO (compte MySQL bridato) de la société CAB, sur une base DiaClient du
    /// MariaDB local ; chaque service est sa doublure de stubs/ lancée sur 127.0.0.1 et désignée par
    /// son paramètre.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierServicesWebTest
    {
        /// <summary>
        /// Temporary database shared by all tests, created in CreeBase and dropped in SupprimeBase.
        /// </summary>
        static BaseDiaClientTemporaire baseDia;
        /// <summary>
        /// ADR_ID of the seeded address, the dossier every connection switches to.
        /// </summary>
        static long idDossier;

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            baseDia = new BaseDiaClientTemporaire("diaclient_web");
            Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet test')");
            Execute("INSERT INTO COLLAB (COL_CODE, COL_NOM, COL_EMAIL, SOC_CODE) VALUES ('BRIDATO', 'Martin', 'paul.martin@cabinet.test', 'CAB')");
            Execute("INSERT INTO GENRE (GENRE_CODE, GENRE_LIBELLE) VALUES ('CLI', 'Client')");
            Execute("INSERT INTO TERMINOLOGIE_DEFAUT (TERMI_CODE, TERMI_I_LANGUE, TERMI_SINGULIER, TERMI_PLURIEL) VALUES ('ADRESSE', 5, 'Client', 'Clients')");
            // The address carries a SIRET and a postal address. The HR test expects this SIRET
            // back on the created site.
            Execute("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, ADR_SIRET, ADR_ADR1, POSTAL_CODE, ADR_VILLE, GENRE_CODE, SOC_CODE) VALUES ('DUPONT', 'Dupont SARL', '12345678900012', '1 rue des Lilas', '75001', 'Paris', 'CLI', 'CAB')");
            idDossier = Convert.ToInt64(Valeur("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE = 'DUPONT'"));
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            baseDia.Supprime();
        }

        /// <summary>
        /// Same as Valeur with the result dropped, so statements and queries share one parameter
        /// path.
        /// </summary>
        static void Execute(string sql, params object[] valeurs) => Valeur(sql, valeurs);

        static object Valeur(string sql, params object[] valeurs) =>
            baseDia.Scalaire(sql, valeurs.Select((v, i) => ("@p" + i, v)).ToArray());

        /// <summary>Connexion du collaborateur comme ProxyBase.Connect, sur le dossier DUPONT.</summary>
        static BRIDATOBddDiaClientCnx Connexion(bool vueSecurite = false)
        {
            // New collaborator connection, with maintenance handling turned off before Connect.
            var cnx = new BRIDATOBddDiaClientCnx();
            cnx.desactiveGestionMaintenance();
            // The security view is created only on request; the HR test asks for it and the others
            // do not.
            if (!vueSecurite) cnx.desactiveCreationVueSecurité();
            // On failure the assertion message is the connection's last error text.
            Assert.IsTrue(cnx.Connect(BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass, BaseDiaClientTemporaire.Serveur, baseDia.sBase, true), cnx.err_DernierMsgErreur);
            // Switching to the seeded dossier must succeed, which makes its address the
            // connection's adresseEnCours.
            Assert.IsTrue(cnx.changeDossierCourant(idDossier));
            return cnx;
        }

        internal static string Doublure(string script, List<Process> lancees, string options = "") => Doublures.Doublure(script, lancees, options);

        /// <summary>
        /// Adds a document to the dossier GED and returns it as stored.
        /// </summary>
        static BRIDATOEnrDoc_arbo_adr DocumentGed(BRIDATOBddDiaClientCnx cnx, string nom, string contenu)
        {
            var ged = new BRIDATOMetierGed(cnx);
            // Each call creates its own tree node, labelled after the document.
            var arbo = ged.SauvegarderArboged(new BRIDATOEnrArboged { sLibelle = "Contrats " + nom });
            // Unique temporary file, deleted right after ajouteDocument. Later reads still return
            // its content, so the GED holds its own copy.
            string fichier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(fichier, contenu);
            var daa = ged.ajouteDocument(new BRIDATOEnrDoc_arbo_adr { idAdr = idDossier, idArboged = arbo.idId, oDocument = new BRIDATOEnrDocument { sNom = nom, sType = "pdf" } }, new FileInfo(fichier));
            File.Delete(fichier);
            // The record is read again with an empty filter, so the caller gets the stored id and
            // tree node used afterwards.
            return ged.RecupererDocument(daa.idId, new BRIDATOGedFiltre());
        }

        [TestMethod]
        public void Cecurity_CompteDuCabinetArchivageEtRecuperationDUneArchive()
        {
            var lancees = new List<Process>();
            try
            {
                Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('CECURITY', 'URL', @p0)", Doublure("Cecurity/cecurity.py", lancees));
                var cnx = Connexion();
                // Cabinet record of the seeded company; the archiving account is attached to it.
                var cab = new BRIDATOMetierCabinet(cnx).getCabinet("CAB");
                var cecurity = new BRIDATOMetierCecurity(cnx);

                // Compte du cabinet : enregistré, vérifié ; un mot de passe refusé lève le message du service.
                cecurity.EnregistreLienCecurity("CAB-ARCH-01", "mauvais", cab);
                // With the wrong password the check throws, and the message carries the service's
                // own refusal text.
                StringAssert.Contains(Assert.ThrowsException<BRIDATO.Util.BRIDATOException>(() => cecurity.VerifieCompte(cab)).Message, "Compte ou mot de passe incorrect");
                cecurity.EnregistreLienCecurity("CAB-ARCH-01", "Archive-Cab-01", cab);
                cecurity.VerifieCompte(cab);

                // Archivage d'un document de la GED comme ProxyCecurity : ajouteDocumentCecurity puis archiverDocuments.
                var ged = new BRIDATOMetierGed(cnx);
                var daa = DocumentGed(cnx, "bilan", "%PDF-1.4 bilan 2024");
                // Each item carries a file name, the document file read from the GED, and the GED
                // document and tree ids, so results can be tied back to the document.
                var docs = new List<BRIDATOMetierCecurity.BRIDATODocCecurity> { new BRIDATOMetierCecurity.BRIDATODocCecurity("bilan.pdf", ged.recupereDocument(daa, false, false, true), daa.idId, daa.idArboged) };
                // One result per document; a null erreur means the archive succeeded.
                var retour = cecurity.ArchiveDocuments(docs).Single();
                Assert.IsNull(retour.erreur);

                // An archive can be fetched by GED record, which gives the document under its
                // original name and content, or by the archive id returned above, which gives the
                // certificate.
                var archive = cecurity.RecupereUneArchive(daa, BRIDATOMetierCecurity.TypeTelechargeDocument.DOCUMENT);
                Assert.AreEqual("bilan.pdf", archive.Name);
                Assert.AreEqual("%PDF-1.4 bilan 2024", File.ReadAllText(archive.FullName));
                // The certificate must contain the SHA-256 fingerprint reported when archiving.
                StringAssert.Contains(File.ReadAllText(cecurity.RecupereUneArchive(retour.cecurityId, BRIDATOMetierCecurity.TypeTelechargeDocument.ATTESTATION).FullName), "SHA-256: " + retour.empreinte);

                // Compte retiré : plus de session possible.
                cecurity.SupprimeLienCecurity(cab);
                // Once the account is removed, the check throws again and the last error says no
                // archiving account is set.
                Assert.ThrowsException<BRIDATO.Util.BRIDATOException>(() => cecurity.VerifieCompte(cab));
                StringAssert.Contains(cecurity.GetDerniereErreur(), "Aucun compte d'archivage");
            }
            finally { lancees.ForEach(p => p.Kill()); }
        }

        [TestMethod]
        public void Meg_EntrepriseDuDossierCreeeMiseAJourSitesEtSso()
        {
            var lancees = new List<Process>();
            try
            {
                // The HR service is configured on the company row itself: service URL, site id and
                // password columns.
                Execute("UPDATE SOCIETE SET SOC_MEG_URLSERVICE = @p0, SOC_MEG_IDENTIFIANTSITE = 'MEG-SITE-01', SOC_MEG_PASSWORD = 'Meg-Site-01' WHERE SOC_CODE = 'CAB'", Doublure("Meg/meg.py", lancees));
                // This test connects with the security view enabled.
                var cnx = Connexion(true);
                Assert.IsTrue(BRIDATOMetierMeg.isMegConfigure(cnx));
                var meg = new BRIDATOMetierMeg(cnx);
                // Authentication succeeds, and before any creation the dossier has no company on
                // the service.
                Assert.IsTrue(meg.authentificationApi(false));
                Assert.IsFalse(meg.isEntrepriseExiste());

                // The first call creates the company and returns its id. After the current address
                // is renamed, a second call returns the same id, so it updates rather than
                // creates.
                int id = meg.creeModifEntreprise(true);
                Assert.IsTrue(id > 0);
                Assert.IsTrue(meg.isEntrepriseExiste());
                cnx.adresseEnCours.sNom = "Dupont et Fils";
                Assert.AreEqual(id, meg.creeModifEntreprise(true));
                // The single site shows the new name and the SIRET of the seeded address.
                var site = meg.getSites().Single();
                Assert.AreEqual("Dupont et Fils", site.nom);
                Assert.AreEqual("12345678900012", site.siret);
                // The SSO link starts with the configured service URL followed by /sso/.
                StringAssert.StartsWith(meg.getUrlSso("paul.martin@cabinet.test"), Valeur("SELECT SOC_MEG_URLSERVICE FROM SOCIETE") + "/sso/");

                // Removing the link deletes the external link row of type 1.
                Assert.IsTrue(meg.supprimeLienMeg(idDossier));
                Assert.AreEqual(0L, Convert.ToInt64(Valeur("SELECT COUNT(*) FROM LIAISON_EXTERNE WHERE LEXT_I_TYPE_EXT = 1")));

                // Un compte de site refusé : false, sans exception.
                Execute("UPDATE SOCIETE SET SOC_MEG_PASSWORD = 'mauvais'");
                // A new connection reads the changed password. The refusal gives false, not an
                // exception.
                Assert.IsFalse(new BRIDATOMetierMeg(Connexion(true)).authentificationApi(false));
            }
            finally { lancees.ForEach(p => p.Kill()); }
        }

        [TestMethod]
        public void Jse_SignatureDUnDocumentGedMiseAJourEtScellement()
        {
            var lancees = new List<Process>();
            try
            {
                string url = Doublure("SignJSE/jse.py", lancees);
                Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('JSE', 'URL_API', @p0)", url);
                // L'authentification du collaborateur (page de AuthApiJse) laisse le jeton de
                // renouvellement de l'office en base : le test le pose, obtenu de la doublure.
                JObject jetons;
                using (var http = new HttpClient())
                    jetons = JObject.Parse(http.PostAsync(url + "/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string>
                    { ["grant_type"] = "client_credentials", ["client_id"] = "OFF-0001", ["client_secret"] = "Jse-Office-0001" })).Result.Content.ReadAsStringAsync().Result);
                // The refresh token is stored as an external link of type 10 on the collaborator
                // code and the office id.
                Execute("INSERT INTO LIAISON_EXTERNE (LEXT_I_TYPE_EXT, LEXT_I_TABLE, LEXT_VALEUR, LEXT_RUBRIQUE_EXT, LEXT_VALEUR_EXT) VALUES (10, 3, 'BRIDATO', 'OFF-0001', @p0)", (string)jetons["refresh_token"]);

                var cnx = Connexion();
                var jse = new BRIDATOMetierJSE(cnx);
                StringAssert.StartsWith(jse.AuthApiJse().AbsoluteUri, url + "/oauth/authorize");
                Assert.IsTrue(jse.IsAuthApi("OFF-0001", false));
                Assert.AreEqual("OFF-0001", jse.GetListeCabinet(cnx.collabEnCours).Single().id);

                // Signature d'un document de la GED (ProxySignJSE.ajouteDocument(daaId), ajouteSignataire, signeDocuments).
                var daa = DocumentGed(cnx, "contrat", "%PDF-1.4 contrat");
                // The file wraps the GED document with its name and GED id, which lets the later
                // update store the signed result on the same document.
                var fichier = new BRIDATOFileJSE(new BRIDATOMetierGed(cnx).recupereDocument(daa, false, false, true), daa.oDocument.sNom, daa.idId);
                var signataire = new ZalraLinataireJSE("Jeanne", "Dupont", "jeanne@dupont.test", "06 12 34 56 78");
                // One result per file. Success is an empty erreur string, unlike the archive
                // result, which uses null.
                var retour = jse.SigneDocuments(new[] { fichier }, new[] { signataire }, new BRIDATOPositionTamponJSE(-1, BRIDATOEnumPositionJSE.BAS_DROITE), false, "REF-1").Single();
                Assert.AreEqual("", retour.erreur);
                // Right after sending, no pending transaction has changed, so the update reports
                // 0.
                Assert.AreEqual(0, jse.MiseAJourTransactionAttente(-1));

                // La signataire signe sur sa page ; la mise à jour range le document signé dans la GED.
                string transaction = Regex.Match(retour.urlPositionTampon, "positioning/(\\w+)/reset").Groups[1].Value;
                using (var http = new HttpClient())
                {
                    http.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", (string)jetons["access_token"]);
                    Assert.IsTrue(http.PostAsync(url + "/extranet/transactions/" + transaction + "/signataires/0/signature", null).Result.IsSuccessStatusCode);
                }
                // Now one transaction is updated, and the GED document read again carries the
                // signature mark.
                Assert.AreEqual(1, jse.MiseAJourTransactionAttente(-1));
                StringAssert.Contains(File.ReadAllText(new BRIDATOMetierGed(cnx).recupereDocument(daa.idId, false, false, true).FullName), "Signé le");

                // Scellement d'un fichier (ajouteDocument(source, destination, nom), scelleDocuments).
                string source = Path.GetTempFileName(), sortie = Path.GetTempFileName();
                File.WriteAllText(source, "%PDF-1.4 facture");
                jse.ScelleDocuments(new[] { new BRIDATOFileJSE(new FileInfo(source), "facture", new FileInfo(sortie)) }, new BRIDATOPositionTamponJSE(1, BRIDATOEnumPositionJSE.BAS_DROITE), false, "REF-2");
                StringAssert.Contains(File.ReadAllText(sortie), "Cachet le");

                // Deleting the office tokens succeeds, after which the office is no longer
                // authorised.
                Assert.IsTrue(jse.SupprimeTokens("OFF-0001"));
                Assert.IsFalse(jse.IsAuthApi("OFF-0001", false));
            }
            finally { lancees.ForEach(p => p.Kill()); }
        }
    }
}

/*
 * Tests invoice creation, addressing and deposit, and Qonto account opening, all against one
 * temporary DiaClient database that CreeBase seeds once for the whole class. Each test reads that
 * base through Connexion, which opens the seeded client dossier. CreeFacture adds an invoice and
 * its single line, and Texte reads values out of the generated CII XML. The deposit test and the
 * Qonto test start local stub processes and point the business code at them through environment
 * variables. Their finally blocks always clear those variables and kill the stubs. Rows written by
 * one test stay in the shared base, so every test writes what it reads back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.PA.Enum;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.CreationFactureX;
using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;
using BRIDATO.DiaClient.Metier.PlateformeAgreee;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Exceptions;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;
using BRIDATO.DiaClient.Metier.Qonto;
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding;
using BRIDATO.Util;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Newtonsoft.Json.Linq;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Création Factur-X (CII) d'une facture d'honoraires, adressage et dépôt sur la plateforme agréée et
    /// ouverture de compte Qonto (doublures stubs/PlateformeAgreee et stubs/Qonto), sur
    /// une base DiaClient créée à partir de 003 Schema/DiaClient.sql sur le MariaDB local.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierFactureTest
    {
        /// <summary>
        /// Shared by every test in the class. It is created in CreeBase and dropped in
        /// SupprimeBase, and rows inserted by one test remain visible to the others.
        /// </summary>
        static BaseDiaClientTemporaire baseDia;
        static long idDossier;

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            baseDia = new BaseDiaClientTemporaire("diaclient_facture");
            Execute("INSERT INTO TERMINOLOGIE_DEFAUT (TERMI_CODE, TERMI_I_LANGUE, TERMI_SINGULIER, TERMI_PLURIEL) VALUES ('SOCIETE', 5, 'Cabinet', 'Cabinets'), ('ADRESSE', 5, 'Client', 'Clients'), ('FACTURE', 5, 'Facture', 'Factures')");
            Execute("INSERT INTO PAYS (PAYS_CODE, PAYS_LIBELLE, PAYS_CODEA2) VALUES ('FR', 'FRANCE', 'FR')");
            // SOC_SIRET is 14 digits, and its first nine digits are the SIREN expected as the
            // seller identifier in the XML and declared in the deposit test. The same SIRET is
            // also the second segment that VerifierMailleAdressageSaisie must reject.
            Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM, SOC_ADR1, POSTAL_CODE, SOC_VILLE, SOC_SIRET, SOC_NUMTVA, PAYS_CODE) "
                + "VALUES ('CAB', 'Cabinet Durand', '1 rue de la Paix', '75001', 'Paris', '73282932000074', 'FR44732829320', 'FR')");
            // The client's SIRET. Its first nine digits are the buyer identifier expected in the
            // XML, and the maille checks below compare against this SIRET.
            Execute("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, SOC_CODE, ADR_SIRET) VALUES ('DUPONT', 'Dupont SARL', 'CAB', '98765432100015')");
            // ADR_ID is assigned by the database, so it is read back by the client code.
            idDossier = Convert.ToInt64(Scalaire("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE='DUPONT'"));
            // Nom de licence et identifiant du cabinet dans l'espace client (connu : son API n'est pas appelée), qui
            // l'inscrivent sur la plateforme ; portail du cabinet, où reviennent webhooks et autorisations Qonto.
            Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('LICENCE', 'NOM_LICENCE', 'Cabinet Durand'), ('INSTALL', 'ADR_ID_ESPACECLIENT', '4242'), ('ESPACE_CLIENT', 'URL_API', 'http://127.0.0.1:9')");
            // Portal base URL. The Qonto test expects its webhook and redirect URIs to be this
            // value with a Qonto path appended.
            Execute("INSERT INTO WEB_PARAMETRE (WPAR_SECTION, WPAR_ENTREE, WPAR_VAL) VALUES ('URL', 'IIXVINEX', 'http://127.0.0.1/isuite')");
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            baseDia.Supprime();
        }

        static void Execute(string sql) => baseDia.Execute(sql);

        static object Scalaire(string sql) => baseDia.Scalaire(sql);

        /// <summary>
        /// Opens a new connection on the seeded dossier at each call.
        /// </summary>
        static BRIDATOBddDiaClientCnx Connexion() => baseDia.ConnexionDossier(idDossier);

        /// <summary>Facture éditée de 100 € HT à 20 % du cabinet CAB au dossier, avec une ligne.</summary>
        static long CreeFacture(string numero, string codeSociete = "CAB")
        {
            // codeSociete lets a test point the invoice at a firm code that does not exist. The
            // header totals agree with the single line: 100 HT plus 20 VAT gives 120 TTC.
            Execute("INSERT INTO FACTURE (FACT_ID_KEY, ADR_ID, SOC_CODE, FACT_NUM, FACT_DATE, FACT_DATE_ECH, FACT_B_EDITE, FACT_NOM, FACT_AD1, FACT_POSTAL_CODE, FACT_VILLE, FACT_PAYS, FACT_TYPE_VENTE, FACT_M_HT, FACT_M_TVA, FACT_M_TTC) "
                + "VALUES (1, " + idDossier + ", '" + codeSociete + "', '" + numero + "', '20250115', '20250215', 1, 'Dupont SARL', '2 avenue Foch', '69001', 'Lyon', 'FRANCE', 'S1', 100, 20, 120)");
            // MAX(FACT_ID) returns the row just inserted, which works because inserts in this
            // class follow one another on the shared base.
            long idFacture = Convert.ToInt64(Scalaire("SELECT MAX(FACT_ID) FROM FACTURE"));
            // The VAT rate is stored as a fraction: 0.2 means 20 %.
            Execute("INSERT INTO LIGNFACT (FACT_ID, PREST_CODE, LFACT_TEXTE, LFACT_M_QTE, LFACT_M_PU, LFACT_M_PV, LFACT_TAUXTVA) VALUES (" + idFacture + ", 'HON', 'Tenue comptable', 1, 100, 100, 0.2)");
            return idFacture;
        }

        /// <summary>
        /// Returns null instead of throwing when the path matches no node, so an assertion reports
        /// a mismatch rather than an exception.
        /// </summary>
        static string Texte(XmlDocument xml, string chemin)
        {
            var ns = new XmlNamespaceManager(xml.NameTable);
            // These prefixes must match the ones used in the XPath expressions of the assertions.
            ns.AddNamespace("rsm", "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100");
            ns.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            return xml.SelectSingleNode(chemin, ns)?.InnerText;
        }

        [TestMethod]
        public void FactureX_FactureEditeeDonneLeXmlCiiEn16931()
        {
            long idFacture = CreeFacture("F2025-001");
            var resultat = new BRIDATOMetierCreationFactureX(Connexion()).Generer(idFacture);

            // MessageErreur is passed as the assertion message, so a failure lists the anomalies
            // that were found.
            Assert.AreEqual(0, resultat.Anomalies.Count, resultat.MessageErreur);
            var xml = new XmlDocument();
            xml.Load(new MemoryStream(resultat.Xml));
            Assert.AreEqual("F2025-001", Texte(xml, "//rsm:ExchangedDocument/ram:ID"));
            Assert.AreEqual("380", Texte(xml, "//rsm:ExchangedDocument/ram:TypeCode"));
            // 732829320 is the first nine digits of the seeded SIRET 73282932000074.
            Assert.AreEqual("732829320", Texte(xml, "//ram:SellerTradeParty/ram:SpecifiedLegalOrganization/ram:ID"));
            Assert.AreEqual("987654321", Texte(xml, "//ram:BuyerTradeParty/ram:URIUniversalCommunication/ram:URIID"));
            // 100 HT × 0.2 = 20.
            Assert.AreEqual("20", Texte(xml, "//ram:ApplicableHeaderTradeSettlement/ram:ApplicableTradeTax/ram:CalculatedAmount"));
            // 100 HT + 20 VAT = 120.
            Assert.AreEqual("120", Texte(xml, "//ram:SpecifiedTradeSettlementHeaderMonetarySummation/ram:DuePayableAmount"));
            // The product name is the service code and the line text joined by " : ".
            Assert.AreEqual("HON : Tenue comptable", Texte(xml, "//ram:IncludedSupplyChainTradeLineItem/ram:SpecifiedTradeProduct/ram:Name"));
        }

        [TestMethod]
        public void FactureX_DonneeManquanteOuErroneeDonneDesAnomaliesSansXml()
        {
            // Cabinet introuvable : une seule anomalie BG-4, pas de XML.
            var introuvable = new BRIDATOMetierCreationFactureX(Connexion()).Generer(CreeFacture("F2025-002", "XXX"));
            // Single() fails unless the unknown firm yields exactly one anomaly. No other field is
            // reported alongside BG-4.
            Assert.AreEqual("BG-4", introuvable.Anomalies.Single().Donnee);
            Assert.IsNull(introuvable.Xml);

            // Numéro avec espace et échéance antérieure à la date : BT-1 et BT-9.
            long idFacture = CreeFacture("F 2025 003");
            // Sets the due date earlier than the invoice date so that BT-9 is raised, while the
            // space in the number raises BT-1.
            Execute("UPDATE FACTURE SET FACT_DATE_ECH='20250101' WHERE FACT_ID=" + idFacture);
            // Valider checks the invoice against the given profile and returns the anomalies it
            // finds.
            var erronee = new BRIDATOMetierCreationFactureX(Connexion()).Valider(idFacture, BRIDATOEnumProfilFactureX.En16931);
            CollectionAssert.AreEquivalent(new[] { "BT-1", "BT-9" }, erronee.Anomalies.Select(a => a.Donnee).ToArray(), erronee.MessageErreur);
            // The message names the invoice number and its date formatted as day/month/year.
            StringAssert.StartsWith(erronee.MessageErreur, "Données erronées/manquantes pour la Facture F 2025 003 - 15/01/2025");
        }

        [TestMethod]
        public void PlateformeAgreee_MailleAssigneeAuDossierDonneLAcheteurDeLaFacture()
        {
            var fournisseur = new BRIDATOMetierFournisseur(Connexion());
            // The three underscore-separated segments are SIREN, SIRET and routing code, and the
            // type is given explicitly.
            Assert.IsTrue(fournisseur.AssignerMailleAdressage(idDossier, "987654321_98765432100015_SERVICE_A", BRIDATOEnumTypeMailleAdressage.SirenSiretCodeRoutage));

            // Reads back the value just stored on the dossier. Each addressing test assigns its
            // own value before reading, so their order does not matter on the shared base.
            var acheteur = fournisseur.RecupererAcheteur(idDossier);
            Assert.AreEqual("987654321", acheteur.Siren);
            Assert.AreEqual("98765432100015", acheteur.Siret);
            Assert.AreEqual("SERVICE_A", acheteur.CodeRoutage);
            Assert.IsNull(acheteur.SirenSuffixe);
        }

        [TestMethod]
        public void PlateformeAgreee_TypeDeMailleDeduitDeSaForme()
        {
            var fournisseur = new BRIDATOMetierFournisseur(Connexion());
            // Type non renseigné : le second segment n'est pas un SIRET valide, c'est un suffixe.
            fournisseur.AssignerMailleAdressage(idDossier, "987654321_COMPTA_NORD", BRIDATOEnumTypeMailleAdressage.Inconnu);
            var acheteur = fournisseur.RecupererAcheteur(idDossier);
            Assert.AreEqual("COMPTA_NORD", acheteur.SirenSuffixe);
            Assert.IsNull(acheteur.Siret);

            // Maille saisie : le SIREN doit être celui du SIRET du dossier.
            Assert.AreEqual(BRIDATOEnumTypeMailleAdressage.SirenSuffixe, fournisseur.VerifierMailleAdressageSaisie("987654321_COMPTA", "98765432100015"));
            Assert.AreEqual(BRIDATOEnumTypeMailleAdressage.SirenSiret, fournisseur.VerifierMailleAdressageSaisie("987654321_98765432100015", "98765432100015"));
            // Rejected because the SIREN does not match the first nine digits of the dossier's
            // SIRET.
            Assert.ThrowsException<BRIDATOException>(() => fournisseur.VerifierMailleAdressageSaisie("123456789", "98765432100015"));
            // The second segment is a SIRET, but it belongs to another SIREN.
            Assert.ThrowsException<BRIDATOException>(() => fournisseur.VerifierMailleAdressageSaisie("987654321_73282932000074", "98765432100015"));
            // A suffix with a non-ASCII character is rejected.
            Assert.ThrowsException<BRIDATOException>(() => fournisseur.VerifierMailleAdressageSaisie("987654321_é", "98765432100015"));
        }

        [TestMethod]
        public async Task PlateformeAgreee_FactureDeposeeEtSonCycleDeVie()
        {
            // Doublure adds every stub process it starts to this list so that finally can kill
            // them.
            var lancees = new List<Process>();
            // A unique temp path, deleted in finally.
            string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                string url = BRIDATOMetierServicesWebTest.Doublure("PlateformeAgreee/pic.py", lancees);
                // Redirects the PIC API calls to the stub, and finally clears the variable so
                // other tests are not redirected.
                Environment.SetEnvironmentVariable("BRIDATO_URL_PIC", url);
                // The environment and client credentials are written here rather than in CreeBase,
                // encrypted with BRIDATOCrypte.
                baseDia.Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('PDP', 'PIC_ENVIRONNEMENT', 'Recette'), ('PDP', 'CLIENT_ID_PIC_BRIDATO', @id), ('PDP', 'CLIENT_SECRET_PIC_RECETTE_BRIDATO', @secret)",
                    ("@id", BRIDATOCryptographie.BRIDATOCrypte("OD-BRIDATO-REC")), ("@secret", BRIDATOCryptographie.BRIDATOCrypte("Od-Bridato-Rec-01")));
                var cnx = Connexion();
                var fournisseur = new BRIDATOMetierFournisseur(cnx);

                // Le cabinet s'inscrit (ses identifiants de client sont gardés), puis sa ligne de fournisseur (SIREN du SIRET du cabinet).
                Guid cle = await fournisseur.RecupererIdentifiantFournisseur(cnx.adresseEnCours.oSociete);
                Assert.AreEqual("Identifiants PIC", Scalaire("SELECT OPROFIL_NOM FROM OAUTH_PROFIL WHERE OPROFIL_I_TYPE = 1"));
                Assert.AreEqual(cle.ToString(), Scalaire("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION = 'PDP' AND PAR_ENTREE = 'UUID_FOURNISSEUR' AND SOC_CODE = 'CAB'"));

                // La facture Factur-X (CII) de 016 est déposée : numéro et vendeur du XML sont ceux déclarés.
                File.WriteAllBytes(xml, new BRIDATOMetierCreationFactureX(cnx).Generer(CreeFacture("F2025-010")).Xml);
                // The SIREN values match the seller and buyer identifiers inside the generated
                // XML.
                var facture = new FactureOdParametresFacturX
                {
                    CheminFichier = xml, DateFacture = "2025-01-15", NumeroFacture = "F2025-010",
                    Fournisseur = new BRIDATOFournisseurAcheteurFacture { Siren = "732829320" },
                    Acheteur = new BRIDATOFournisseurAcheteurFacture { Siren = "987654321" }
                };
                Guid uuid = await fournisseur.EnvoyerFacture(facture, cle);
                Assert.AreEqual(BRIDATOEnumStatutFacture.Deposee, (await fournisseur.RecupererCycleDeVieFacture(uuid, cle)).CycleDeVie);
                // Depositing the same invoice a second time is refused by the stub and surfaces as
                // PicErreurApiException.
                await Assert.ThrowsExceptionAsync<PicErreurApiException>(() => fournisseur.EnvoyerFacture(facture, cle));

                // L'acheteur la refuse (cycle de vie 210).
                using (var http = new HttpClient())
                    Assert.IsTrue(http.PostAsync(url + "/__admin/factures/" + uuid + "/cycle-de-vie", new StringContent("{\"cycleDeVie\": 210}")).Result.IsSuccessStatusCode);
                Assert.AreEqual(BRIDATOEnumStatutFacture.Refusee, (await fournisseur.RecupererCycleDeVieFacture(uuid, cle)).CycleDeVie);
            }
            finally
            {
                Environment.SetEnvironmentVariable("BRIDATO_URL_PIC", null);
                File.Delete(xml);
                // Runs even when an assertion fails, so no stub process outlives the test.
                lancees.ForEach(p => p.Kill());
            }
        }

        [TestMethod]
        public async Task Qonto_WebhookEnregistrementDuDossierEtSonStatut()
        {
            var lancees = new List<Process>();
            try
            {
                string url = BRIDATOMetierServicesWebTest.Doublure("Qonto/qonto.py", lancees);
                // Redirects the Qonto calls to the stub, and the variable is cleared in finally.
                Environment.SetEnvironmentVariable("BRIDATO_URL_QONTO", url);
                // Les clés d'APIs du cabinet (OnboarderAPIs) se demandent avec la clé de partenaire que le code
                // garde chiffrée, illisible ici : le test les obtient de la doublure et les range comme GenererClefApi.
                JObject app;
                using (var http = new HttpClient())
                {
                    // The stub only needs some Authorization value, and this string is arbitrary.
                    http.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "cle-partenaire-du-test");
                    // Creates one app. Its name starts with the seeded ADR_ID_ESPACECLIENT and
                    // licence name, and its redirect URI is the portal URL plus
                    // /Qonto/RetourAutorisation. The response is an array, and [0] is that app.
                    app = (JObject)JArray.Parse(http.PostAsync(url + "/api:CNAxZi-O/apps/bulk", new StringContent("{\"apps\":[{\"name\":\"4242 - Cabinet Durand - v2\",\"logo\":\"data:image/png;base64,iVBORw==\",\"scopes\":[\"offline_access\",\"organization.read\",\"payment.write\"],\"redirect_uris\":[\"http://127.0.0.1/isuite/Qonto/RetourAutorisation\"]}]}")).Result.Content.ReadAsStringAsync().Result)[0];
                }
                // Each access list holds one entry per environment. Single picks the production
                // one and throws if there is none or more than one.
                JToken Acces(string liste) => app[liste].Single(a => (string)a["environment"] == "production");
                // The app id, the business and onboarding credentials, and the scopes are stored
                // as one JSON text in WPAR_MEMO.
                baseDia.Execute("INSERT INTO WEB_PARAMETRE (WPAR_SECTION, WPAR_ENTREE, WPAR_MEMO) VALUES ('QONTO', 'CONFIGURATION_APIS', @config)", ("@config", new JObject
                {
                    ["Identifiant"] = app["id"], ["BusinessApiId"] = Acces("business_api_access")["id"], ["BusinessApiSecret"] = Acces("business_api_access")["secret"],
                    ["OnBoardingApiId"] = Acces("onboarding_api_access")["id"], ["OnBoardingApiJeton"] = Acces("onboarding_api_access")["token"], ["Scopes"] = app["scopes"]
                }.ToString()));

                // Webhook de notification sur le portail du cabinet.
                var qonto = new BRIDATOMetierQontoOnBoarding(Connexion());
                // The callback URL is the WEB_PARAMETRE portal URL with /Qonto/NotificationWebhook
                // appended.
                Assert.AreEqual("http://127.0.0.1/isuite/Qonto/NotificationWebhook", (await qonto.CreerWebhook()).UrlRappel);

                // Enregistrement de la société du dossier : accepté pour le client business des clés et l'URL de retour du portail.
                var enregistrement = new Enregistrement();
                // Organization and PartnerUser are filled in place on the new Enregistrement.
                enregistrement.Organization.NomLegal = "Dupont SARL";
                enregistrement.Organization.Type = BRIDATOEnumOrganisationEntityType.company;
                enregistrement.Organization.FormeLegale = BRIDATOEnumOrganisationLegalForm.SARL;
                enregistrement.PartnerUser.Courriel = "jean@dupont.test";
                // Creating the registration also writes an ADRESSE_QONTO row for the dossier with
                // status "created", which the next line checks.
                string id = (await qonto.CreerEnregistrement(enregistrement)).Enregistrement.Id;
                Assert.AreEqual("created", baseDia.Scalaire("SELECT ADRQONTO_STATUT_ENREGISTREMENT FROM ADRESSE_QONTO WHERE ADR_ID = @adr AND ADRQONTO_ID_ENREGISTREMENT = @id", ("@adr", idDossier), ("@id", id)));

                // La société termine son ouverture de compte ; le webhook reçu met à jour le dossier.
                using (var http = new HttpClient())
                    Assert.IsTrue(http.PostAsync(url + "/__admin/registrations/" + id + "/status", new StringContent("{\"status\": \"completed\"}")).Result.IsSuccessStatusCode);
                // Only the resource id is passed, and the second argument is null. The status is
                // fetched from the stub and then written to the dossier row, as the following
                // query checks.
                Assert.AreEqual("completed", (await qonto.MiseAJourStatutEnregistrement(new AppelWebhook { IdentifiantRessource = id }, null)).sStatutEnregistrement);
                Assert.AreEqual("completed", baseDia.Scalaire("SELECT ADRQONTO_STATUT_ENREGISTREMENT FROM ADRESSE_QONTO WHERE ADRQONTO_ID_ENREGISTREMENT = @id", ("@id", id)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("BRIDATO_URL_QONTO", null);
                lancees.ForEach(p => p.Kill());
            }
        }

        [TestMethod]
        public void Qonto_SoldeAutoriseEnCentimesLuAuCentimePres()
        {
            // Solde autorisé de 167 772,17 € (au-delà de 2^24 centimes) dans la réponse organisation de Qonto.
            var organisation = JsonSerializer.Deserialize<OrganisationResultat>(
                "{\"organization\":{\"bank_accounts\":[{\"iban\":\"FR7616958000010123456789012\",\"balance_cents\":16777217,\"authorized_balance\":167772.17,\"authorized_balance_cents\":16777217}]}}");
            // 16777217 is 2^24 + 1, the first integer a single-precision float cannot hold, so
            // reading it through float would give 16777216 and fail this equality.
            Assert.AreEqual(16777217m, (decimal)organisation.Organisation.ComptesBancaires[0].BalanceAutoriseeCents);
        }
    }
}

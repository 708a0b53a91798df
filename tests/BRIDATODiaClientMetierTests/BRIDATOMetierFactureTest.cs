using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.PA.Enum;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.CreationFactureX;
using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;
using BRIDATO.DiaClient.Metier.PlateformeAgreee;
using BRIDATO.DiaClient.Metier.Qonto;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding;
using BRIDATO.Util;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Création Factur-X (CII) d'une facture d'honoraires, adressage de la plateforme agréée et
    /// ouverture de compte Qonto (API servie par un serveur HTTP local), sur
    /// une base DiaClient créée à partir de 003 Schema/DiaClient.sql sur le MariaDB local.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierFactureTest
    {
        static BaseDiaClientTemporaire baseDia;
        static long idDossier;

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            baseDia = new BaseDiaClientTemporaire("diaclient_facture");
            Execute("INSERT INTO TERMINOLOGIE_DEFAUT (TERMI_CODE, TERMI_I_LANGUE, TERMI_SINGULIER, TERMI_PLURIEL) VALUES ('SOCIETE', 5, 'Cabinet', 'Cabinets'), ('ADRESSE', 5, 'Client', 'Clients'), ('FACTURE', 5, 'Facture', 'Factures')");
            Execute("INSERT INTO PAYS (PAYS_CODE, PAYS_LIBELLE, PAYS_CODEA2) VALUES ('FR', 'FRANCE', 'FR')");
            Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM, SOC_ADR1, POSTAL_CODE, SOC_VILLE, SOC_SIRET, SOC_NUMTVA, PAYS_CODE) "
                + "VALUES ('CAB', 'Cabinet Durand', '1 rue de la Paix', '75001', 'Paris', '73282932000074', 'FR44732829320', 'FR')");
            Execute("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, SOC_CODE, ADR_SIRET) VALUES ('DUPONT', 'Dupont SARL', 'CAB', '98765432100015')");
            idDossier = Convert.ToInt64(Scalaire("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE='DUPONT'"));
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            baseDia.Supprime();
        }

        static void Execute(string sql) => baseDia.Execute(sql);

        static object Scalaire(string sql) => baseDia.Scalaire(sql);

        static BRIDATOBddDiaClientCnx Connexion() => baseDia.ConnexionDossier(idDossier);

        /// <summary>Facture éditée de 100 € HT à 20 % du cabinet CAB au dossier, avec une ligne.</summary>
        static long CreeFacture(string numero, string codeSociete = "CAB")
        {
            Execute("INSERT INTO FACTURE (FACT_ID_KEY, ADR_ID, SOC_CODE, FACT_NUM, FACT_DATE, FACT_DATE_ECH, FACT_B_EDITE, FACT_NOM, FACT_AD1, FACT_POSTAL_CODE, FACT_VILLE, FACT_PAYS, FACT_TYPE_VENTE, FACT_M_HT, FACT_M_TVA, FACT_M_TTC) "
                + "VALUES (1, " + idDossier + ", '" + codeSociete + "', '" + numero + "', '20250115', '20250215', 1, 'Dupont SARL', '2 avenue Foch', '69001', 'Lyon', 'FRANCE', 'S1', 100, 20, 120)");
            long idFacture = Convert.ToInt64(Scalaire("SELECT MAX(FACT_ID) FROM FACTURE"));
            Execute("INSERT INTO LIGNFACT (FACT_ID, PREST_CODE, LFACT_TEXTE, LFACT_M_QTE, LFACT_M_PU, LFACT_M_PV, LFACT_TAUXTVA) VALUES (" + idFacture + ", 'HON', 'Tenue comptable', 1, 100, 100, 0.2)");
            return idFacture;
        }

        static string Texte(XmlDocument xml, string chemin)
        {
            var ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("rsm", "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100");
            ns.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            return xml.SelectSingleNode(chemin, ns)?.InnerText;
        }

        [TestMethod]
        public void FactureX_FactureEditeeDonneLeXmlCiiEn16931()
        {
            long idFacture = CreeFacture("F2025-001");
            var resultat = new BRIDATOMetierCreationFactureX(Connexion()).Generer(idFacture);

            Assert.AreEqual(0, resultat.Anomalies.Count, resultat.MessageErreur);
            var xml = new XmlDocument();
            xml.Load(new MemoryStream(resultat.Xml));
            Assert.AreEqual("F2025-001", Texte(xml, "//rsm:ExchangedDocument/ram:ID"));
            Assert.AreEqual("380", Texte(xml, "//rsm:ExchangedDocument/ram:TypeCode"));
            Assert.AreEqual("732829320", Texte(xml, "//ram:SellerTradeParty/ram:SpecifiedLegalOrganization/ram:ID"));
            Assert.AreEqual("987654321", Texte(xml, "//ram:BuyerTradeParty/ram:URIUniversalCommunication/ram:URIID"));
            Assert.AreEqual("20", Texte(xml, "//ram:ApplicableHeaderTradeSettlement/ram:ApplicableTradeTax/ram:CalculatedAmount"));
            Assert.AreEqual("120", Texte(xml, "//ram:SpecifiedTradeSettlementHeaderMonetarySummation/ram:DuePayableAmount"));
            Assert.AreEqual("HON : Tenue comptable", Texte(xml, "//ram:IncludedSupplyChainTradeLineItem/ram:SpecifiedTradeProduct/ram:Name"));
        }

        [TestMethod]
        public void FactureX_DonneeManquanteOuErroneeDonneDesAnomaliesSansXml()
        {
            // Cabinet introuvable : une seule anomalie BG-4, pas de XML.
            var introuvable = new BRIDATOMetierCreationFactureX(Connexion()).Generer(CreeFacture("F2025-002", "XXX"));
            Assert.AreEqual("BG-4", introuvable.Anomalies.Single().Donnee);
            Assert.IsNull(introuvable.Xml);

            // Numéro avec espace et échéance antérieure à la date : BT-1 et BT-9.
            long idFacture = CreeFacture("F 2025 003");
            Execute("UPDATE FACTURE SET FACT_DATE_ECH='20250101' WHERE FACT_ID=" + idFacture);
            var erronee = new BRIDATOMetierCreationFactureX(Connexion()).Valider(idFacture, BRIDATOEnumProfilFactureX.En16931);
            CollectionAssert.AreEquivalent(new[] { "BT-1", "BT-9" }, erronee.Anomalies.Select(a => a.Donnee).ToArray(), erronee.MessageErreur);
            StringAssert.StartsWith(erronee.MessageErreur, "Données erronées/manquantes pour la Facture F 2025 003 - 15/01/2025");
        }

        [TestMethod]
        public void PlateformeAgreee_MailleAssigneeAuDossierDonneLAcheteurDeLaFacture()
        {
            var fournisseur = new BRIDATOMetierFournisseur(Connexion());
            Assert.IsTrue(fournisseur.AssignerMailleAdressage(idDossier, "987654321_98765432100015_SERVICE_A", BRIDATOEnumTypeMailleAdressage.SirenSiretCodeRoutage));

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
            Assert.ThrowsException<BRIDATOException>(() => fournisseur.VerifierMailleAdressageSaisie("123456789", "98765432100015"));
            Assert.ThrowsException<BRIDATOException>(() => fournisseur.VerifierMailleAdressageSaisie("987654321_73282932000074", "98765432100015"));
            Assert.ThrowsException<BRIDATOException>(() => fournisseur.VerifierMailleAdressageSaisie("987654321_é", "98765432100015"));
        }

        [TestMethod]
        public async Task Qonto_WebhookMetAJourLeStatutDeLEnregistrementDuDossier()
        {
            var reserve = new TcpListener(IPAddress.Loopback, 0);
            reserve.Start();
            int port = ((IPEndPoint)reserve.LocalEndpoint).Port;
            reserve.Stop();
            var api = new HttpListener();
            api.Prefixes.Add("http://127.0.0.1:" + port + "/");
            api.Start();
            Execute("INSERT INTO WEB_PARAMETRE (WPAR_SECTION, WPAR_ENTREE, WPAR_VAL) VALUES ('QONTO', 'URL_API_ONBOARDING', 'http://127.0.0.1:" + port + "/')");
            Execute("INSERT INTO ADRESSE_QONTO (ADR_ID, ADRQONTO_ID_ENREGISTREMENT, ADRQONTO_STATUT_ENREGISTREMENT) VALUES (" + idDossier + ", 'reg-1', 'pending')");
            // Qonto rend l'enregistrement demandé, désormais terminé.
            Task<string> chemin = Task.Run(() =>
            {
                HttpListenerContext requete = api.GetContext();
                byte[] corps = Encoding.UTF8.GetBytes("{\"registration\":{\"id\":\"reg-1\",\"status\":\"completed\"}}");
                requete.Response.ContentType = "application/json";
                requete.Response.OutputStream.Write(corps, 0, corps.Length);
                requete.Response.Close();
                return requete.Request.Url.AbsolutePath;
            });

            var enregistrement = await new BRIDATOMetierQontoOnBoarding(Connexion()).MiseAJourStatutEnregistrement(new AppelWebhook { IdentifiantRessource = "reg-1" }, null);
            api.Stop();

            Assert.AreEqual("/register/registrations/reg-1", await chemin);
            Assert.AreEqual("completed", enregistrement.sStatutEnregistrement);
            Assert.AreEqual("completed", Scalaire("SELECT ADRQONTO_STATUT_ENREGISTREMENT FROM ADRESSE_QONTO WHERE ADRQONTO_ID_ENREGISTREMENT='reg-1'"));
        }
    }
}

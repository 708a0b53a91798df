using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Metier;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Récupération des factures JeFacture.com (BRIDATOMetierJeFacture) d'un dossier : le service est
    /// sa doublure stubs/JeFacture, désignée par PARAMETRE JEFACTURE/URL_API, qui sert les fichiers
    /// déposés par le test sous la clé du cabinet.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierJeFactureTest
    {
        [TestMethod]
        public void JeFacture_FacturesDuDossierDepuisLaDerniereRecuperation()
        {
            var baseDia = new BaseDiaClientTemporaire("diaclient_jefacture");
            // A unique directory served by the stub and deleted in finally.
            string depot = Path.Combine(Path.GetTempPath(), "jefacture_" + Guid.NewGuid().ToString("N"));
            // Processes started by Doublure are collected here so finally can kill them.
            var lancees = new List<Process>();
            try
            {
                // Factures du SIREN 123456789 sous la clé du cabinet : achats archivés, ventes transférées.
                void Facture(string chemin, string contenu, DateTime modif)
                {
                    // The layout is depot/key/SIREN/file. CLE-CAB-01 matches the apiKey row for
                    // CAB, and 123456789 is the first nine digits of ADR_SIRET 12345678900012.
                    string f = Path.Combine(depot, "CLE-CAB-01", "123456789", chemin);
                    Directory.CreateDirectory(Path.GetDirectoryName(f));
                    File.WriteAllText(f, contenu);
                    // The date is set explicitly because the list is filtered on it against
                    // DATE_DERNIERE_RECUP.
                    File.SetLastWriteTimeUtc(f, modif);
                }
                // Dated before 20250101, so it must be left out of the list.
                Facture("AP/Archived/udr-FA000_1.pdf", "%PDF-1.4 FA000", new DateTime(2024, 6, 1, 0, 0, 0, DateTimeKind.Utc));
                Facture("AP/Archived/udr-FA001_1.pdf", "%PDF-1.4 FA001", new DateTime(2025, 3, 1, 0, 0, 0, DateTimeKind.Utc));
                Facture("AR/Transfer/udr-FV002_7.pdf", "%PDF-1.4 vente FV002", new DateTime(2025, 3, 2, 0, 0, 0, DateTimeKind.Utc));

                baseDia.Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet test')");
                baseDia.Execute("INSERT INTO GENRE (GENRE_CODE, GENRE_LIBELLE) VALUES ('CLI', 'Client')");
                baseDia.Execute("INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, ADR_SIRET, GENRE_CODE, SOC_CODE) VALUES (1, 'DUPONT', 'Dupont SARL', '12345678900012', 'CLI', 'CAB')");
                baseDia.Execute("INSERT INTO TYPE_IDEPOT (TIDEPOT_LIBELLE, TIDEPOT_I_TYPE) VALUES ('Factures d''achat', 1)");
                baseDia.Execute("INSERT INTO LIAISON_EXTERNE (LEXT_I_TYPE_EXT, LEXT_I_TABLE, LEXT_RUBRIQUE_EXT, LEXT_VALEUR, LEXT_VALEUR_EXT) VALUES (12, 2, 'apiKey', 'CAB', 'CLE-CAB-01')");
                baseDia.Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('JEFACTURE', 'URL_API', @url)", ("@url", BRIDATOMetierServicesWebTest.Doublure("JeFacture/jefacture.py", lancees, "--dir " + depot)));
                // The last-recovery date is stored per company as yyyyMMdd.
                baseDia.Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, SOC_CODE, PAR_VAL) VALUES ('JEFACTURE', 'DATE_DERNIERE_RECUP', 'CAB', '20250101')");

                var cnx = baseDia.ConnexionDossier(1);
                var adresse = new BRIDATOMetierDossier(cnx).getDossier("DUPONT", false);
                var jeFacture = new BRIDATOMetierJeFacture(cnx);
                jeFacture.Connect();

                // Les quatre listes depuis le 01/01/2025 (1735689600) : FA000 (juin 2024) n'y est plus.
                Assert.IsTrue(jeFacture.chargerListeFacture(adresse), jeFacture.errmsg);
                var factures = jeFacture.facturesPropriete;
                CollectionAssert.AreEqual(new[] { "udr-FA001_1.pdf", "udr-FV002_7.pdf" }, factures.Select(f => f.id).ToArray());
                // The sizes are byte counts of the ASCII contents: "%PDF-1.4 FA001" is 14, and
                // "%PDF-1.4 vente FV002" is 20.
                CollectionAssert.AreEqual(new[] { 14, 20 }, factures.Select(f => f.taille).ToArray());
                // Unix seconds for 2025-03-01 00:00 UTC, then one day later (+86400).
                CollectionAssert.AreEqual(new[] { 1740787200, 1740873600 }, factures.Select(f => f.dtModif).ToArray());
                // AP/Archived maps to type 0 and status 0; AR/Transfer maps to 1 and 1.
                CollectionAssert.AreEqual(new[] { 0, 1 }, factures.Select(f => f.typeFact).ToArray());
                CollectionAssert.AreEqual(new[] { 0, 1 }, factures.Select(f => f.status).ToArray());

                // La facture d'achat est téléchargée puis déposée au panier iDépôt du dossier, sous le
                // type des factures d'achat : le dépôt s'arrête à la licence refusée du SDK PDF.
                Assert.IsFalse(jeFacture.factureExiste("udr-FA001_1.pdf"));
                Assert.IsFalse(jeFacture.stockerFacture(adresse, factures[0].id, factures[0].taille, factures[0].typeFact, factures[0].status));
                StringAssert.Contains(jeFacture.errmsg, "Erreur lors du stockage du document");
                StringAssert.Contains(jeFacture.errmsg, "license");

                Assert.IsTrue(jeFacture.affecterDatesRecup());
                Assert.AreEqual(DateTime.Today.ToString("yyyyMMdd"), baseDia.Scalaire("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_ENTREE = 'DATE_DERNIERE_RECUP' AND SOC_CODE = 'CAB'"));
            }
            finally
            {
                // The stubs are killed before the base and the directory are removed.
                lancees.ForEach(p => p.Kill());
                baseDia.Supprime();
                if (Directory.Exists(depot)) Directory.Delete(depot, true);
            }
        }
    }
}

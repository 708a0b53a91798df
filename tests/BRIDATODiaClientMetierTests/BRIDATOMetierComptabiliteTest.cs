/*
 * Exercises the accounting API and invoice tracking against a temporary DiaClient base and
 * accounting databases on the local MariaDB server. For the whole class, a Python
 * service_compta.py process answers the accounting web calls. ClassInitialize starts that process
 * and picks a unique CNX, then writes the process URL and the CNX into WEB_PARAMETRE. It then
 * seeds the cabinet, the collaborator and the dossier, and creates <cnx>_c_commun and the
 * dossier's accounting base; ClassCleanup kills the processes and drops all three databases. Each
 * test adds its own rows to the shared accounting base, using codes and filters that keep them
 * apart, and each opens a fresh connection through Connexion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.Comptabilite;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.SuiviFactures;
using BRIDATO.DiaClient.Metier.SuiviFactures.Enums;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles;
using BRIDATO.Util;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// API comptable (BRIDATOMetierComptabilite) et suivi des factures (BRIDATOMetierSuiviFactures)
    /// pour le dossier DUPONT (dossier comptable DUP) du cabinet de CNX propre au test : le service
    /// web de la comptabilité est sa doublure stubs/ServiceCompta, désignée comme dans le code par
    /// le port de l'adresse du portail (paramètre web URL/IIXVINEX) et le CNX (GENERAL/CNX) ; ses
    /// bases C_COMMUN et COMPTA_DUP sont les bases &lt;cnx&gt;_c_commun et &lt;cnx&gt;_compta_dup du
    /// MariaDB local. Le collaborateur ouvre une session web, dont la clé chiffre les échanges.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierComptabiliteTest
    {
        /// <summary>
        /// Static because ClassInitialize and ClassCleanup are static and all tests share these
        /// bases.
        /// </summary>
        static BaseDiaClientTemporaire baseDia, baseCompta;
        /// <summary>
        /// Prefix of both accounting database names and the GENERAL/CNX value, so the service and
        /// the test point at the same databases.
        /// </summary>
        static string cnxCabinet;
        /// <summary>
        /// ADR_ID of the dossier address, read back after insert and passed to changeDossierCourant
        /// in Connexion.
        /// </summary>
        static long idDossier;
        /// <summary>
        /// Receives the started processes so cleanup can kill them.
        /// </summary>
        static readonly List<Process> doublures = new List<Process>();

        [ClassInitialize]
        public static void CreeBases(TestContext ctx)
        {
            // The returned URL becomes the URL/IIXVINEX parameter, and the list collects the
            // process to kill in cleanup.
            string url = BRIDATOMetierServicesWebTest.Doublure("ServiceCompta/service_compta.py", doublures);

            // Takes the first 8 of the 32 hex digits of a new Guid, so each run gets its own
            // database names.
            cnxCabinet = "cpt" + Guid.NewGuid().ToString("N").Substring(0, 8);
            baseDia = new BaseDiaClientTemporaire("diaclient_compta");
            // The URL and the CNX go in as parameters, so any quotes they contain need no
            // escaping.
            baseDia.Execute("INSERT INTO WEB_PARAMETRE (WPAR_SECTION, WPAR_ENTREE, WPAR_VAL) VALUES ('URL', 'IIXVINEX', @p0), ('GENERAL', 'CNX', @p1)", ("@p0", url), ("@p1", cnxCabinet));
            baseDia.Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet test')");
            // The password is stored in the BRIDATOCrypte form that valideCodePass checks at login
            // in Connexion.
            baseDia.Execute("INSERT INTO COLLAB (COL_CODE, COL_NOM, SOC_CODE, COL_MOTPASSE_CRYPTE) VALUES ('BRIDATO', 'Martin', 'CAB', @p0)", ("@p0", BRIDATOCryptographie.BRIDATOCrypte("Collab-1")));
            // ADR_DOSSCPTA ties this address to accounting dossier DUP, the code used in the
            // c_commun DOSSIER row and in the compta_dup database name.
            baseDia.Execute("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, ADR_DOSSCPTA, SOC_CODE) VALUES ('DUPONT', 'Dupont SARL', 'DUP', 'CAB')");
            idDossier = Convert.ToInt64(baseDia.Scalaire("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE = 'DUPONT'"));

            // Communs de la comptabilité : le dossier DUP, exercice 2025, base migrée en SQL (COMPTA_DUP).
            BaseDiaClientTemporaire.ExecuteServeur($"CREATE DATABASE {cnxCabinet}_c_commun; "
                + $"CREATE TABLE {cnxCabinet}_c_commun.DOSSIER (DOS_CODE VARCHAR(10) PRIMARY KEY, CAB_CODE VARCHAR(10), DOS_DEB_EX0 DATE, DOS_FIN_EX0 DATE, DOS_MON_EX0 VARCHAR(1), DOS_SIREN VARCHAR(9), "
                + "DOS_MIGRE TINYINT(1), DOS_PUBLI_WEB TINYINT(1), BQE_CODE INT, PR_CODE VARCHAR(10), DOS_REG VARCHAR(5), DOS_NAF VARCHAR(6)); "
                + $"INSERT INTO {cnxCabinet}_c_commun.DOSSIER VALUES ('DUP', 'CAB', '2025-01-01', '2025-12-31', 'E', '987654321', 1, 0, 0, '', 'CA3', '6920Z')");
            // Created after the DOSSIER row exists, from the D_Compta.sql schema, under the name
            // <cnx>_compta_dup.
            baseCompta = new BaseDiaClientTemporaire(cnxCabinet + "_compta_dup", "D_Compta.sql", true);
        }

        [ClassCleanup]
        public static void SupprimeBases()
        {
            // The processes are killed before the drops. c_commun is dropped with raw SQL because
            // it was not created through BaseDiaClientTemporaire, and IF EXISTS tolerates an
            // initialization that stopped early.
            doublures.ForEach(p => p.Kill());
            BaseDiaClientTemporaire.ExecuteServeur($"DROP DATABASE IF EXISTS {cnxCabinet}_c_commun");
            baseCompta.Supprime();
            baseDia.Supprime();
        }

        /// <summary>Le collaborateur BRIDATO connecté, en session web, sur le dossier DUPONT.</summary>
        static BRIDATOBddDiaClientCnx Connexion()
        {
            var cnx = new BRIDATOBddDiaClientCnx();
            // Both switches are set before Connect, so they apply to the connection it opens.
            cnx.desactiveGestionMaintenance();
            cnx.desactiveCreationVueSecurité();
            // The last error message becomes the assertion text, so a failed connect reports why.
            Assert.IsTrue(cnx.Connect(BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass, BaseDiaClientTemporaire.Serveur, baseDia.sBase, true), cnx.err_DernierMsgErreur);
            // Logs in the seeded collaborator with the same clear password that was encrypted at
            // setup.
            Assert.IsTrue(cnx.valideCodePass("BRIDATO", "Collab-1", true));
            // Sets the current dossier by ADR_ID; the business objects then work on that dossier's
            // accounting.
            Assert.IsTrue(cnx.changeDossierCourant(idDossier));
            return cnx;
        }

        [TestMethod]
        public void Tva_DeclarationsDuDossierCalculeesDesLignesCerfa()
        {
            // Janvier (CA3) : HT 10 000 (08), TVA collectée 2 000,40 arrondie à 2 000, déductible 2 600 (20),
            // remboursement demandé 100 (26). Février : HT 5 000 (08) + 1 000 (9B), TVA 1 000 + 55, déductible 300.
            // Mars est hors de la période demandée.
            baseCompta.Execute("INSERT INTO CERFA_TVA (CT_CODE, CT_ANNEE, CT_MOIS, CT_EDITE, CT_DOS_REG) VALUES (1, 2025, 1, 1, 'CA3'), (2, 2025, 2, 0, 'CA3'), (3, 2025, 3, 0, 'CA3'); "
                + "INSERT INTO LIGNE_CERFA_TVA (CT_CODE, LCT_REF, LCT_HT, LCT_TVA) VALUES (1, '08', 10000, 2000.4), (1, '20', 0, 2600), (1, '26', 0, 100), "
                + "(2, '08', 5000, 1000), (2, '9B', 1000, 55), (2, '20', 0, 300), (3, '08', 900, 180)");

            // The period stops at the end of the second month, so the third month's CERFA_TVA row
            // is left out.
            var declarations = new BRIDATOMetierComptabilite(Connexion(), false).RecupererDeclarationsTVA(new DateTime(2025, 1, 1), new DateTime(2025, 2, 28));

            // The two declarations come back in month order, so index 0 is month 1 and index 1 is
            // month 2.
            Assert.AreEqual(2, declarations.Count);
            var janvier = declarations[0];
            Assert.AreEqual(1, janvier.Mois);
            Assert.IsTrue(janvier.Edite);
            Assert.AreEqual(10000, janvier.HorsTaxe);
            Assert.AreEqual(2000, janvier.CumulCaTVA);
            Assert.AreEqual(2600, janvier.CumulFournisseurTVA);
            // Crédit 2 000 - 2 600 = -600, dont 100 remboursés : 500 reportés, rien à payer.
            Assert.AreEqual(0m, janvier.APayer);
            Assert.AreEqual(500, janvier.AReporter);
            var fevrier = declarations[1];
            Assert.AreEqual(6000, fevrier.HorsTaxe);
            Assert.AreEqual(1055, fevrier.CumulCaTVA);
            // Sans report propre, février reprend les 500 de janvier : 1 055 - 300 - 500 = 255 à payer.
            Assert.AreEqual(500, fevrier.ReportCredit);
            Assert.AreEqual(255m, fevrier.APayer);
            // The 500 carried in is fully absorbed by the 755 net due (1 055 - 300), so nothing is
            // carried further.
            Assert.AreEqual(0, fevrier.AReporter);
        }

        [TestMethod]
        public void SuiviFactures_FacturesDeVenteDuMoisAvecLeurReglement()
        {
            // F001 (15/01, 120 TTC) lettrée AA avec l'encaissement de banque du 10/02 ; F002 (20/01, 240 TTC)
            // ouverte, échéance au 28/02.
            baseCompta.Execute("INSERT INTO PARAMETRE_COMPTA (PAR_CABDOS) VALUES ('DUP'); "
                + "INSERT INTO JOURNAL (JNL_CODE, JNL_LIB, JNL_NATURE) VALUES ('VT', 'Ventes', 2), ('BQ', 'Banque', 3); "
                + "INSERT INTO COMPTE (CPT_CODE, CPT_LIB, CPT_LETTRABLE) VALUES ('C001', 'Martin SA', 'O'), ('C002', 'Durand SARL', 'O'), ('706000', 'Prestations', 'N'), ('445710', 'TVA collectée', 'N'), ('512000', 'Banque', 'N'); "
                + "INSERT INTO ECRITURE (ECR_CODE, ECR_ANNEE, ECR_MOIS, JNL_CODE, ECR_GED) VALUES (1, 2025, 1, 'VT', 'GED;11'), (2, 2025, 1, 'VT', 'GED;12'), (3, 2025, 2, 'BQ', ''); "
                + "INSERT INTO LIGNE_ECRITURE (LE_CODE, ECR_CODE, LE_JOUR, CPT_CODE, LE_PIECE, LE_FACTURE, LE_DEB_ORG, LE_CRE_ORG, LE_LET) VALUES "
                + "(1, 1, 15, 'C001', 'P1', 'F001', 120, 0, 'AA'), (2, 1, 15, '706000', 'P1', 'F001', 0, 100, ''), (3, 1, 15, '445710', 'P1', 'F001', 0, 20, ''), "
                + "(4, 2, 20, 'C002', 'P2', 'F002', 240, 0, ''), (5, 2, 20, '706000', 'P2', 'F002', 0, 200, ''), (6, 2, 20, '445710', 'P2', 'F002', 0, 40, ''), "
                + "(7, 3, 10, 'C001', 'R1', '', 0, 120, 'AA'), (8, 3, 10, '512000', 'R1', '', 120, 0, ''); "
                + "INSERT INTO ECHEANCE (LE_CODE, ECH_DATE, ECH_MONTANT) VALUES (4, '2025-02-28', 240)");

            // Only sales invoices emitted in month 1 are requested, so the month-2 bank entry
            // shows up only as a settlement, not as an invoice.
            var factures = new BRIDATOMetierSuiviFactures(Connexion(), false).RecupererFactures(new FiltreFacture
            { TypeFacture = BRIDATOEnumTypeFacture.Vente, DateEmissionDebut = new DateTime(2025, 1, 1), DateEmissionFin = new DateTime(2025, 1, 31) }).ToList();

            // AreEqual, not AreEquivalent, so the order F001 then F002 is part of the check.
            CollectionAssert.AreEqual(new[] { "F001", "F002" }, factures.Select(f => f.NumeroFacture).ToArray());
            var f1 = factures[0];
            // The number after "GED;" in ECR_GED gives IdentifiantGed: "GED;11" gives 11.
            Assert.AreEqual(11L, f1.IdentifiantGed);
            // TTC comes from the customer debit line (120), HT from the 706000 credit (100), and
            // the single tax entry from the 445710 credit (20).
            Assert.AreEqual(120, f1.MontantTTC);
            Assert.AreEqual(100, f1.MontantHT);
            Assert.AreEqual(20, f1.Taxe.Single().Montant);
            // The settlement date is taken from the bank entry lettered AA on the same customer
            // account: year 2025, month 2, day 10.
            Assert.AreEqual(new DateTime(2025, 2, 10), f1.Echeances.Single().DateReglement);
            // F001 is lettered and so Traitee; F002 has no letter and an open schedule and so
            // AEncaisser.
            Assert.AreEqual(BRIDATOEnumEtat.Traitee, f1.Etat);
            var f2 = factures[1];
            Assert.AreEqual("Durand SARL", f2.LibelleCompte);
            Assert.AreEqual(200, f2.MontantHT);
            Assert.AreEqual(new DateTime(2025, 2, 28), f2.Echeances.Single().DateEcheance);
            Assert.AreEqual(240, f2.Echeances.Single().MontantTTC);
            Assert.IsNull(f2.Echeances.Single().DateReglement);
            Assert.AreEqual(BRIDATOEnumEtat.AEncaisser, f2.Etat);
        }

        [TestMethod]
        public void GrandLivre_ANouveauxAvecCompteDebutSansCompteFin()
        {
            // À-nouveau du 01/01 (journal AN, nature 0) et OD du 05/03 sur 101000 et 512100.
            baseCompta.Execute("INSERT INTO JOURNAL (JNL_CODE, JNL_LIB, JNL_NATURE) VALUES ('AN', 'A nouveaux', 0), ('OD', 'Operations diverses', 1); "
                + "INSERT INTO COMPTE (CPT_CODE, CPT_LIB) VALUES ('101000', 'Capital'), ('512100', 'Banque 2'); "
                + "INSERT INTO ECRITURE (ECR_CODE, ECR_ANNEE, ECR_MOIS, JNL_CODE) VALUES (11, 2025, 1, 'AN'), (12, 2025, 3, 'OD'); "
                + "INSERT INTO LIGNE_ECRITURE (LE_CODE, ECR_CODE, LE_JOUR, CPT_CODE, LE_DEB_ORG, LE_CRE_ORG) VALUES "
                + "(21, 11, 1, '101000', 0, 1000), (22, 11, 1, '512100', 1000, 0), (23, 12, 5, '101000', 0, 50), (24, 12, 5, '512100', 50, 0)");

            // Sans compte de fin (absent ou blanc), la plage de comptes ne s'applique pas, à-nouveaux compris.
            foreach (var cptFin in new[] { null, " " })
            {
                // A new connection and business object are made on each pass, so the two CptFin
                // values are tested independently.
                var lignes = new BRIDATOMetierComptabilite(Connexion(), false).RecupererGrandLivre(new FiltreGrandsLivresAvecCompte
                {
                    TypeGrandLivre = TypeGrandLivre.Generaux, DateDebut = new DateTime(2025, 1, 1), DateFin = new DateTime(2025, 12, 31),
                    RecupererANouveau = true, CptDebut = "101000", CptFin = cptFin, CodeJournaux = new List<string> { "AN", "OD" }
                }, null);

                // Sorted by account, then by date. The à-nouveau lines appear for both accounts
                // because RecupererANouveau is set. The year, month and day columns combine into
                // one yyyy-MM-dd value, and the failure message names the CptFin variant.
                CollectionAssert.AreEqual(new[] { "101000 AN 2025-01-01", "101000 OD 2025-03-05", "512100 AN 2025-01-01", "512100 OD 2025-03-05" },
                    lignes.Select(l => l.Cpt + " " + l.Jnl + " " + l.DteEcr).ToArray(), "CptFin '" + cptFin + "'");
            }
        }
    }
}

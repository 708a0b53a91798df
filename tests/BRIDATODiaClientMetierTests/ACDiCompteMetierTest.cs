using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.iCompte;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Newtonsoft.Json.Linq;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// iCompte (ACDiCompteMetier) d'un collaborateur sur le dossier ALPHA : la DLL native du
    /// composant n'est pas ici, MetierICompteCOM passe par son implémentation gérée. La base
    /// comptable d_CODE est créée vide, ses tables par MajBaseD_Compta, puis l'essai y passe ses
    /// écritures de 2024 (exercice N ; N-1 2023 dans les tables historiques, plus bas) :
    ///   mars  VT  CDUPONT 1200 au débit, 706000 1000 et 445710 200 au crédit (facture F7) ;
    ///   avril AC  607000 300 au débit, 512000 300 au crédit ;
    ///   mai   BQ  512000 700 au débit, CDUPONT 700 au crédit (règlement partiel de F7) ;
    ///   juin  VT  CDUPONT 360 au débit, 706000 300 et 445710 60 au crédit (facture F8) ;
    ///   juil. BQ  512000 360 au débit, CDUPONT 360 au crédit, lettré AA avec F8.
    /// En 2023 : mars VT CDUPONT 500 au débit, 706000 500 au crédit (F1) ; novembre BQ 512000 200
    /// au débit, CDUPONT 200 au crédit. En 2025 (N+1), journal AN : client CMARTIN 500 au débit,
    /// 101000 500 au crédit. CDUPONT et CMARTIN ont pour collectif 411000.
    /// </summary>
    [TestClass]
    public class ACDiCompteMetierTest
    {
        private static BaseDiaClientTemporaire baseDia;
        private static string baseCompta, administrateur, destination;
        private static ACDiCompteMetier metier;

        [ClassInitialize]
        public static void CreerDossier(TestContext contexte)
        {
            string code = "i" + Guid.NewGuid().ToString("N").Substring(0, 8);
            baseCompta = "d_" + code;
            // Compte MySQL administrateur (acdsys..., celui que veulent les outils de base de 006),
            // collaborateur du cabinet : les droits iCompte (OPCC, OTAB) ne sont lus que pour un
            // collaborateur (tous) ou un client, une connexion système est refusée.
            administrateur = "acdsys" + code.Substring(1, 4);
            baseDia = new BaseDiaClientTemporaire("diaclient_icompte");
            BaseDiaClientTemporaire.ExecuteServeur($"CREATE USER '{administrateur}'@'127.0.0.1' IDENTIFIED BY '{administrateur}'; GRANT ALL PRIVILEGES ON *.* TO '{administrateur}'@'127.0.0.1'; CREATE DATABASE {baseCompta}");
            baseDia.Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet Durand');"
                + "INSERT INTO COLLAB (COL_CODE, COL_NOM, SOC_CODE) VALUES (@c, 'Durand', 'CAB');"
                + "INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, SOC_CODE, ADR_DOSSCPTA, ADR_TYP_REG) VALUES ('A001', 'ALPHA', 'CAB', @d, 'BIC')",
                ("@c", administrateur.ToUpper()), ("@d", code));

            var cnx = new BRIDATOBddDiaClientCnx();
            Assert.IsTrue(cnx.Connect(administrateur, administrateur, BaseDiaClientTemporaire.Serveur, baseDia.sBase), cnx.err_DernierMsgErreur);
            Assert.IsTrue(cnx.changeDossierCourant(Convert.ToInt64(baseDia.Scalaire("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE = 'A001'"))));
            metier = new ACDiCompteMetier(cnx);
            Assert.IsTrue(metier.MajBaseD_Compta());

            BaseDiaClientTemporaire.ExecuteServeur($"USE {baseCompta};"
                + "INSERT INTO parametre (par_code, par_deb_ex0, par_fin_ex0, par_deb_ex1, par_fin_ex1, par_mode_publication_icompte, par_ech, par_regroup_web)"
                + " VALUES (1, '2024-01-01', '2024-12-31', '2023-01-01', '2023-12-31', 0, 'O', 0);"
                + "INSERT INTO journal (jnl_code, jnl_lib, jnl_nature, jnl_type) VALUES ('VT', 'Ventes', 1, 'V'), ('AC', 'Achats', 1, 'A'), ('BQ', 'Banque', 1, 'B'), ('AN', 'A nouveaux', 0, 'N');"
                + "INSERT INTO compte (cpt_code, cpt_categ, cpt_lib, cpt_lettrable) VALUES ('445710', 'G', 'TVA collectee', 'N'), ('512000', 'G', 'Banque', 'N'),"
                + " ('607000', 'G', 'Achats marchandises', 'N'), ('706000', 'G', 'Prestations', 'N'), ('CDUPONT', 'C', 'DUPONT SARL', 'O'), ('411000', 'G', 'Clients', 'N'),"
                + " ('CMARTIN', 'C', 'MARTIN', 'O'), ('101000', 'G', 'Capital', 'N');"
                + "UPDATE compte SET cpt_cpt_col = '411000' WHERE cpt_code IN ('CDUPONT', 'CMARTIN');"
                + "INSERT INTO tiers (tier_code, tier_rs, cpt_code) VALUES (1, 'DUPONT SARL', 'CDUPONT');"
                + "INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code, ecr_ged) VALUES"
                + " (1, 2024, 3, '', 'VT', ''), (2, 2024, 4, '', 'AC', ''), (3, 2024, 5, '', 'BQ', ''), (4, 2024, 6, '', 'VT', ''), (5, 2024, 7, '', 'BQ', '');"
                + "INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv, le_lib, le_piece, le_let) VALUES"
                + " (1, 1, 10, 'CDUPONT', 1200, 0, 'Facture F7', 'F7', ''), (2, 1, 10, '706000', 0, 1000, 'Facture F7', 'F7', ''), (3, 1, 10, '445710', 0, 200, 'Facture F7', 'F7', ''),"
                + " (4, 2, 5, '607000', 300, 0, 'Achat A9', 'A9', ''), (5, 2, 5, '512000', 0, 300, 'Achat A9', 'A9', ''),"
                + " (6, 3, 20, '512000', 700, 0, 'Reglement F7', '', ''), (7, 3, 20, 'CDUPONT', 0, 700, 'Reglement F7', '', ''),"
                + " (8, 4, 12, 'CDUPONT', 360, 0, 'Facture F8', 'F8', 'AA'), (9, 4, 12, '706000', 0, 300, 'Facture F8', 'F8', ''), (10, 4, 12, '445710', 0, 60, 'Facture F8', 'F8', ''),"
                + " (11, 5, 3, '512000', 360, 0, 'Reglement F8', '', ''), (12, 5, 3, 'CDUPONT', 0, 360, 'Reglement F8', '', 'AA');"
                + "INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code, ecr_ged) VALUES (6, 2025, 1, '', 'AN', '');"
                + "INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv, le_lib, le_piece, le_let) VALUES"
                + " (13, 6, 1, 'CMARTIN', 500, 0, 'A nouveau', '', ''), (14, 6, 1, '101000', 0, 500, 'A nouveau', '', '');"
                + "INSERT INTO histo_ecriture (he_code, he_annee, he_mois, jnl_code) VALUES (1, 2023, 3, 'VT'), (2, 2023, 11, 'BQ');"
                + "INSERT INTO histo_ligne_ecriture (hle_code, he_code, hle_jour, cpt_code, hle_deb_piv, hle_cre_piv, hle_lib, hle_piece, hle_let) VALUES"
                + " (1, 1, 15, 'CDUPONT', 500, 0, 'Facture F1', 'F1', ''), (2, 1, 15, '706000', 0, 500, 'Facture F1', 'F1', ''),"
                + " (3, 2, 8, '512000', 200, 0, 'Reglement F1', '', ''), (4, 2, 8, 'CDUPONT', 0, 200, 'Reglement F1', '', '')");
            destination = Path.Combine(Path.GetTempPath(), baseCompta);
            Directory.CreateDirectory(destination);
        }

        [ClassCleanup]
        public static void SupprimerDossier()
        {
            BaseDiaClientTemporaire.ExecuteServeur($"DROP DATABASE IF EXISTS {baseCompta}; DROP USER IF EXISTS '{administrateur}'@'127.0.0.1'");
            baseDia.Supprime();
            if (destination != null) Directory.Delete(destination, true);
        }

        [TestMethod]
        public void CalculerTuiles_SoldesDuDossier()
        {
            var tuiles = JObject.Parse(metier.CalculerTuiles())["tuiles"];

            // Clients : 1200 - 700 + 360 - 360 ; chiffre d'affaires 1000 + 300 ; charges 300 ;
            // banque 700 - 300 + 360.
            Assert.AreEqual(500m, Dec(tuiles["Client"]["SoldeN"]["Montant"]));
            Assert.AreEqual(1300m, Dec(tuiles["ChiffreAffaire"]["SoldeN"]["Montant"]));
            Assert.AreEqual(300m, Dec(tuiles["Charge"]["SoldeN"]["Montant"]));
            Assert.AreEqual(760m, Dec(tuiles["Tresorerie"]["Liquidite"]));
        }

        [TestMethod]
        public void DetailChiffreAffaire_ParMois()
        {
            var comptes = JObject.Parse(metier.DetailChiffreAffaire())["comptes"].ToArray();

            // 706000 au crédit (signe inversé) : 1000 en mars, 300 en juin.
            Assert.AreEqual("706000", (string)comptes.Single()["Code"]);
            CollectionAssert.AreEqual(new[] { 0m, 0, 1000, 0, 0, 300 }, comptes.Single()["SoldesN"].Select(Dec).ToArray());
        }

        [TestMethod]
        public void OperationsCompteN_ToutesLesEcrituresDuClient()
        {
            var ecritures = JObject.Parse(metier.OperationsCompteN("CDUPONT"))["Ecritures"].ToArray();

            // 1200 - 700 + 360 - 360, lettrées ou non.
            CollectionAssert.AreEqual(new[] { 1200m, 500, 860, 500 }, ecritures.Select(e => Dec(e["SoldeCumule"])).ToArray());
        }

        [TestMethod]
        public void EnCoursCompte_SansLesEcrituresLettrees()
        {
            var encours = JObject.Parse(metier.EnCoursCompte("CDUPONT"));

            // F8 et son règlement, lettrés AA, sont soldés : reste 1200 - 700.
            Assert.AreEqual("DUPONT SARL", (string)encours["Tiers"]["tierrs"]);
            CollectionAssert.AreEqual(new[] { 1200m, 500 }, encours["Ecritures"].Select(e => Dec(e["SoldeCumule"])).ToArray());
        }

        /// <summary>Attend les modèles HTML des éditions (TemplatesEditions) et les colonnes de D_Compta.sql que lit l'extrait.</summary>
        [TestMethod]
        public void EditerExtraitComptePDF_MouvementsDuClient()
        {
            string pdf = metier.EditerExtraitComptePDF("", destination, "CDUPONT", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), true, false);

            Assert.AreEqual(Path.Combine(destination, "ExtraitCompteCDUPONT.pdf"), pdf);
            string texte = TextePdf(pdf);
            StringAssert.Contains(texte, "Extrait du compte DUPONT SARL");
            StringAssert.Contains(texte, "Facture F7");
            // Totaux : débit 1200 + 360, crédit 700 + 360, solde 500.
            foreach (string montant in new[] { "1 560,00", "1 060,00", "500,00" })
                StringAssert.Contains(texte, montant);
        }

        [TestMethod]
        public void ExporterBalanceCSVCompteGeneraux_TotauxDeLAnnee()
        {
            string csv = metier.ExporterBalanceCSVCompteGeneraux(destination, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));

            Assert.AreEqual(Path.Combine(destination, "BalanceGeneraux.csv"), csv);
            // Totaux débit et crédit de 2024 par compte général (le client CDUPONT n'en est pas).
            CollectionAssert.AreEqual(new[]
            {
                "Compte;Libellé;Débit-01/01/2024-31/12/2024;Crédit-01/01/2024-31/12/2024;Code regr;Deb/Enc",
                "445710;TVA collectee;         0,00;       260,00;;",
                "512000;Banque;      1060,00;       300,00;;",
                "607000;Achats marchandises;       300,00;         0,00;;",
                "706000;Prestations;         0,00;      1300,00;;"
            }, File.ReadAllLines(csv, Encoding.GetEncoding(1252)));
        }

        [TestMethod]
        public void APIComptesClients_TiersSansPrenomEstUnePersonneMorale()
        {
            // DUPONT SARL n'a pas de prénom : c'est une société.
            var client = metier.APIComptesClients().Single(c => c.Code == "CDUPONT");

            Assert.AreEqual("DUPONT SARL", client.Tiers.RaisonSociale);
            Assert.IsTrue(client.Tiers.PersonneMorale);
        }

        [TestMethod]
        public void VisualiserIN_ChaqueLotPorteSesEcritures()
        {
            // Comptes absents du plan du dossier (poste et catégorie restent vides).
            string fichier = Path.Combine(destination, "apercu.in");
            File.WriteAllLines(fichier, new[]
            {
                LigneIN("240310", "F9", "Facture F9", "CLEROY", 0, 120), LigneIN("240310", "F9", "Facture F9", "701000", 1, 120), "3",
                LigneIN("240415", "A5", "Achat A5", "601000", 0, 50), "3"
            });

            var lots = metier.VisualiserIN(fichier);

            CollectionAssert.AreEqual(new[] { "CLEROY", "701000" }, lots[0].EcrIN.Select(e => e.Compte).ToArray());
            Assert.AreEqual(50d, lots[1].EcrIN.Single().Debit);
        }

        /// <summary>Les lectures d'un même ACDiCompteMetier partagent son contexte : RazContextes l'oublie.</summary>
        [TestMethod]
        public void APIEditionJournal_BorneeParDateFinEtJournalFin()
        {
            metier.RazContextes();

            // 2023, tables historiques : jusqu'au 30 juin, la facture F1 seule ; jusqu'au journal BQ,
            // le règlement seul. 2024 : janvier à avril, F7 (VT) et A9 (AC).
            CollectionAssert.AreEqual(new[] { "2023-03-15", "2023-03-15" }, metier.APIEditionJournal(new DateTime(2023, 1, 1), new DateTime(2023, 6, 30), "", "").Select(l => l.DteEcr).ToArray());
            CollectionAssert.AreEqual(new[] { "BQ", "BQ" }, metier.APIEditionJournal(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), "", "BQ").Select(l => l.Jnl).ToArray());
            CollectionAssert.AreEqual(new[] { "AC", "AC", "VT", "VT", "VT" }, metier.APIEditionJournal(new DateTime(2024, 1, 1), new DateTime(2024, 4, 30), "", "").Select(l => l.Jnl).ToArray());
        }

        [TestMethod]
        public void APIBalanceGeneraux_CollectifsEtComptesGeneraux()
        {
            metier.RazContextes();

            // 2023 : CDUPONT 500 au débit, 200 au crédit ; son collectif 411000 aussi, soit 300 au débit.
            var balance = metier.APIBalanceGeneraux("CDUPONT", "CDUPONT", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), false);
            CollectionAssert.AreEqual(new[] { "411000", "CDUPONT" }, balance.Select(b => b.Code).ToArray());
            CollectionAssert.AreEqual(new[] { 300d, 300d }, balance.Select(b => b.Solde).ToArray());

            // 2025 : l'à-nouveau de CMARTIN, 500 au débit, sur le collectif 411000 comme sur le compte.
            balance = metier.APIBalanceGeneraux("CMARTIN", "CMARTIN", new DateTime(2025, 1, 1), new DateTime(2025, 12, 31), true);
            CollectionAssert.AreEqual(new[] { "411000", "CMARTIN" }, balance.Select(b => b.Code).ToArray());
            CollectionAssert.AreEqual(new[] { 500d, 500d }, balance.Select(b => b.ANouveau).ToArray());
            CollectionAssert.AreEqual(new[] { 500d, 500d }, balance.Select(b => b.Solde).ToArray());

            // Comptes 1 à 7, sans tiers : une ligne par compte mouvementé, en 2023 (historique) comme en 2024.
            CollectionAssert.AreEqual(new[] { "512000", "706000" }, metier.APIBalanceGeneraux("1", "799999", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), false).Select(b => b.Code).ToArray());
            CollectionAssert.AreEqual(new[] { "445710", "512000", "607000", "706000" }, metier.APIBalanceGeneraux("1", "799999", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), false).Select(b => b.Code).ToArray());
        }

        [TestMethod]
        public void SauverTiersClients_CodeGenereDejaPrisParUnAutreNom()
        {
            metier.RazContextes();

            // Les deux noms donnent CDUPONTETFILS sur 13 caractères : le second prend un autre code.
            var bordeaux = metier.SauverTiersClients(new Tiers { Rs = "Dupont et Fils Bordeaux" });
            var nantes = metier.SauverTiersClients(new Tiers { Rs = "Dupont et Fils Nantes" });

            Assert.AreEqual("CDUPONTETFIL1", nantes.CptCode);
            Assert.AreEqual("Dupont et Fils Bordeaux", metier.RecupTiers(bordeaux.Id).Rs);
        }

        [TestMethod]
        public void SupprimerFonctionApplicationUtilisateur_SeulementPourCetUtilisateurEtCetteApplication()
        {
            metier.RazContextes();
            foreach (var (app, user) in new[] { (ListeApplication.Nom.IComptes, 1L), (ListeApplication.Nom.IComptes, 2L), (ListeApplication.Nom.IFacture, 1L) })
                metier.EnregistrerFonctionApplicationUtilisateur(app, user, new List<string> { "A1", "B1" }, true);

            metier.SupprimerFonctionApplicationUtilisateur(ListeApplication.Nom.IComptes, 1, new List<string> { "A1" });

            // Types 1 (IComptes) et 3 (IFacture).
            var droits = metier.ContexteD_Compta.TableWuserDroit;
            foreach (var (type, user, codes) in new[] { (1, 1L, new[] { "B1" }), (1, 2L, new[] { "A1", "B1" }), (3, 1L, new[] { "A1", "B1" }) })
            {
                droits.SelectWuserDroitParTypeId(type, user);
                CollectionAssert.AreEquivalent(codes, droits.ListeCodeFct());
            }
        }

        [TestMethod]
        public void ToRecoTiers_ZoneAppriseGardeSesCoordonnees()
        {
            var reco = new TALRAVEX.BRIDATOTalravex.Tiers.positionApprentissage(10, 20, 30, 40).ToRecoTiers(1, "TTC");

            Assert.AreEqual(30d, reco.Right);
            Assert.AreEqual(40d, reco.Bottom);
        }

        private static decimal Dec(JToken valeur) => decimal.Parse((string)valeur, CultureInfo.InvariantCulture);

        /// <summary>Ligne d'écriture '2' d'un fichier IN, en colonnes fixes (sens 0 débit, 1 crédit).</summary>
        private static string LigneIN(string date, string piece, string libelle, string compte, int sens, int montant)
            => string.Format("2  {0}{1,-5}{2,-32}{3,-13}{4}{5:D12}", date, piece, libelle, compte, sens, montant);

        private static string TextePdf(string pdf)
        {
            var info = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(info))
            {
                string texte = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Les milliers sont séparés par une espace insécable.
                return texte.Replace('\u00A0', ' ').Replace('\u202F', ' ');
            }
        }
    }
}

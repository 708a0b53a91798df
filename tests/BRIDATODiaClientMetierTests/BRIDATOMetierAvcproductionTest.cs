using System;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Avancement de la production (BRIDATOMetierAvcproduction, chemin de ProxyAVC) sur une base
    /// DiaClient créée à partir de 003 Schema/DiaClient.sql sur le MariaDB local.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierAvcproductionTest
    {
        static BaseDiaClientTemporaire baseDia;

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            baseDia = new BaseDiaClientTemporaire("diaclient_avc");
            // Famille comptable (type 10, sous-type TEAM) : nombre d'écritures par journal, TVA affichée
            baseDia.Execute("INSERT INTO AVCPRODUCTIONFAMILLE (AVCPRODFAM_CODE, AVCPRODFAM_LIBELLE, AVCPRODFAM_I_ORDRE, AVCPRODFAM_I_TYPE, AVCPRODFAM_I_STYPE) VALUES ('ECR', 'Ecritures', 1, 10, 1);"
                + "INSERT INTO AVCPRODUCTION (AVCPROD_ID, AVCPROD_CODE, AVCPROD_LIBELLE, AVCPROD_I_ORDRE, AVCPROD_B_VISIBLE, AVCPROD_B_REGROUP_2, AVCPRODFAM_CODE) VALUES (1, 'TVA', 'TVA', 2, 1, 0, 'ECR'), (2, 'NB_ECR', 'Ecritures', 1, 0, 1, 'ECR');"
                + "INSERT INTO AVCPRODUCTIONADR (ADR_ID, AVCPROD_ID, AVCPRODADR_AAAAMM, AVCPRODADR_REGROUP2, AVCPRODADR_M_REAL) VALUES (1, 2, '202401', 'AC', 5), (1, 2, '202401', 'VT', 3), (1, 2, '202402', 'AC', 2), (1, 1, '202401', '', 1);"
                // Famille paie (type 20) : bulletins par établissement (NIC) du dossier 2
                + "INSERT INTO AVCPRODUCTIONFAMILLE (AVCPRODFAM_CODE, AVCPRODFAM_LIBELLE, AVCPRODFAM_I_ORDRE, AVCPRODFAM_I_TYPE, AVCPRODFAM_I_STYPE) VALUES ('BUL', 'Bulletins', 2, 20, 1);"
                + "INSERT INTO AVCPRODUCTION (AVCPROD_ID, AVCPROD_CODE, AVCPROD_LIBELLE, AVCPROD_I_ORDRE, AVCPROD_B_VISIBLE, AVCPROD_B_REGROUP, AVCPRODFAM_CODE) VALUES (3, 'NB_BUL', 'Bulletins', 1, 1, 1, 'BUL');"
                + "INSERT INTO AVCPRODUCTIONADR (ADR_ID, AVCPROD_ID, AVCPRODADR_AAAAMM, AVCPRODADR_REGROUP, AVCPRODADR_M_REAL) VALUES (2, 3, '202401', '00012', 10), (2, 3, '202401', '00034', 4)");
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            baseDia.Supprime();
        }

        [TestMethod]
        public void Avc_ValeursComptaParJournalTotaliseesPuisSaisieEnregistree()
        {
            var cnx = baseDia.Connexion();
            var avc = new BRIDATOMetierAvcproduction(cnx);

            // Codes come in family order and then in production order within the family. NB_ECR is
            // listed even though it is not visible.
            Assert.AreEqual("NB_ECR,TVA,NB_BUL", string.Join(",", avc.recupCodesProd().Select(T => T.sCode)));

            var dossier = avc.recupValeursPeriodeCompta("20240101", "20240229", new long[] { 1 }).Single();
            var codes = dossier.tabnic.Single().tabcode;
            Assert.AreEqual("NB_ECR,TVA", string.Join(",", codes.Select(T => T.Code.sCode)));
            Assert.AreEqual("ECR", codes[0].Code.oAvcproductionfamille.sCode);
            // Le journal VT de février, non saisi, est complété par une ligne vierge
            Assert.AreEqual("AC:202401=5,202402=2|VT:202401=3,202402=0", string.Join("|", codes[0].tabjournal.Select(j => j.sJournal + ":" + string.Join(",", j.tabvaleur.Select(v => v.sAaaamm + "=" + v.rValeur.ToString("0"))))));
            // Totals add only the journal lines of NB_ECR: January is 5 + 3 = 8. The TVA value of
            // 1 is not counted.
            Assert.AreEqual("202401=8,202402=2", string.Join(",", dossier.totaux.Select(v => v.sAaaamm + "=" + v.rValeur.ToString("0"))));

            // Saisie forcée de la TVA de février (ligne vierge) et correction de janvier (ligne lue)
            var tva = codes[1].tabjournal.Single().tabvaleur;
            // idId 0 marks the blank line, which is not yet in the base.
            Assert.AreEqual(0, tva[1].idId);
            tva[1].bForce = true; tva[1].rRealForce = 7; tva[1].dDateRealForce = "20240315";
            tva[0].rReal = 4;
            // The save inserts the forced blank line and updates the line that was read, so
            // afterwards every idId is above 0.
            Assert.IsNotNull(avc.sauvegardeValeurs(tva));

            var relu = avc.recupValeursPeriodeCompta("202401", "202402", new long[] { 1 }).Single().tabnic.Single().tabcode[1].tabjournal.Single().tabvaleur;
            // The forced amount 7 is read back as February's value, and dAvancement takes the
            // forced date.
            Assert.AreEqual("202401=4,202402=7", string.Join(",", relu.Select(v => v.sAaaamm + "=" + v.rValeur.ToString("0"))));
            Assert.IsTrue(relu.All(v => v.idId > 0));
            Assert.AreEqual("20240315", relu[1].dAvancement);
        }

        [TestMethod]
        public void Avc_ValeursPaieParNicAvecLaPeriode00DeJanvier()
        {
            var cnx = baseDia.Connexion();

            var dossier = new BRIDATOMetierAvcproduction(cnx).recupValeursPeriodePaie("202401", "202401", new long[] { 2 }).Single();
            // For payroll, January also gets a period 202400 line, set to 0 when nothing is
            // entered.
            Assert.AreEqual("00012:202401=10,202400=0|00034:202401=4,202400=0", string.Join("|", dossier.tabnic.Select(n => n.sNic + ":" + string.Join(",", n.tabcode.Single().tabjournal.Single().tabvaleur.Select(v => v.sAaaamm + "=" + v.rValeur.ToString("0"))))));
            // The total is over both NICs: 10 + 4 = 14.
            Assert.AreEqual("202401=14,202400=0", string.Join(",", dossier.totaux.Select(v => v.sAaaamm + "=" + v.rValeur.ToString("0"))));
        }
    }
}

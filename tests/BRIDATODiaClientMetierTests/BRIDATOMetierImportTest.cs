using System;
using BRIDATO.DiaClient.Metier.iCompte;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Import d'écritures au format API dans la comptabilité du dossier (base d_CODE du schéma 012
    /// D_Compta.sql) : le journal et la longueur de compte sont contrôlés avant l'import, qui passe
    /// ensuite par le composant COM iCompte (absent ici).
    /// </summary>
    [TestClass]
    public class BRIDATOMetierImportTest
    {
        [TestMethod]
        public void ImportAPI_JournalPuisLongueurDeCompteControlesAvantLImport()
        {
            string sDosscpta = "i" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var baseDia = new BaseDiaClientTemporaire("diaclient_import");
            var baseCompta = new BaseDiaClientTemporaire("d_" + sDosscpta, "D_Compta.sql", true);
            // Compte système administrateur (acdsys...), seul admis par les outils MySQL de 006 qui
            // ouvrent la base comptable du dossier.
            string sCompteSysteme = "acdsys" + sDosscpta;
            baseDia.Scalaire($"CREATE USER '{sCompteSysteme}'@'127.0.0.1' IDENTIFIED BY '{sCompteSysteme}'");
            baseDia.Scalaire($"GRANT ALL PRIVILEGES ON *.* TO '{sCompteSysteme}'@'127.0.0.1'");
            try
            {
                baseDia.Scalaire("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet Durand')");
                baseDia.Scalaire("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, SOC_CODE, ADR_DOSSCPTA) VALUES ('A001', 'ALPHA', 'CAB', '" + sDosscpta + "')");
                baseCompta.Scalaire("INSERT INTO journal (jnl_code, jnl_lib) VALUES ('AC', 'Achats')");
                var cnx = baseDia.ConnexionDossier(Convert.ToInt64(baseDia.Scalaire("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE='A001'")), sCompteSysteme, sCompteSysteme);
                var metier = new ACDiCompteMetier(cnx);

                Assert.AreEqual("Code Journal inexistant !", metier.ImporterAPI("ecritures.txt", "ZZ", "9", false, false, false));
                // Journal AC présent, longueur 11 hors des longueurs admises (9, 13, 15).
                Assert.AreEqual("Longueur de compte incorrect !", metier.ImporterAPI("ecritures.txt", "AC", "11", false, false, false));
            }
            finally { baseDia.Scalaire($"DROP USER IF EXISTS '{sCompteSysteme}'@'127.0.0.1'"); baseCompta.Supprime(); baseDia.Supprime(); }
        }
    }
}

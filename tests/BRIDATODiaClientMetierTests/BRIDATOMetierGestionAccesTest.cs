using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.GestionAcces;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Gestion des accès : options web affectées aux dossiers (LICENCE_AFFECTATION).
    /// </summary>
    [TestClass]
    public class BRIDATOMetierGestionAccesTest
    {
        [TestMethod]
        public void GestionAcces_OptionsAjouteesSansDoublerCellesDejaAffectees()
        {
            var baseDia = new BaseDiaClientTemporaire("diaclient_acces");
            // The base is dropped in finally, even when an assertion fails.
            try
            {
                baseDia.Scalaire("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet Durand')");
                // ADR_ID is generated, so the ids are read back through getDossiers filtered on
                // CAB.
                baseDia.Scalaire("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, SOC_CODE) VALUES ('A001', 'ALPHA', 'CAB'), ('A002', 'BETA', 'CAB')");
                var cnx = baseDia.Connexion();
                var dossiers = new BRIDATOMetierDossier(cnx).getDossiers(new BRIDATODossierFiltre { sEtabCode = "CAB" });
                long idAlpha = dossiers.Single(T => T.sCode == "A001").idId, idBeta = dossiers.Single(T => T.sCode == "A002").idId;
                int ged = (int)BRIDATOEnumOptionWeb._OPTION_IGED, salarie = (int)BRIDATOEnumOptionWeb._OPTION_ISALARIE;
                // ALPHA a déjà la GED.
                baseDia.Scalaire("INSERT INTO LICENCE_AFFECTATION (ADR_ID, LICAFF_I_OPTION) VALUES (" + idAlpha + ", " + ged + ")");

                // ALPHA already has the GED option. The call must add only what is missing.
                new BRIDATOMetierGestionAcces(cnx).AjouterAccesSansSecurite(dossiers, new[] { BRIDATOEnumOptionWeb._OPTION_IGED, BRIDATOEnumOptionWeb._OPTION_ISALARIE });

                // Chaque dossier a la GED et iSalarié, une fois chacune : 4 affectations.
                Assert.AreEqual(4L, System.Convert.ToInt64(baseDia.Scalaire("SELECT COUNT(*) FROM LICENCE_AFFECTATION")));
                foreach (long id in new[] { idAlpha, idBeta })
                    Assert.AreEqual(ged + "," + salarie, baseDia.Scalaire("SELECT GROUP_CONCAT(LICAFF_I_OPTION ORDER BY LICAFF_I_OPTION) FROM LICENCE_AFFECTATION WHERE ADR_ID=" + id));
            }
            finally { baseDia.Supprime(); }
        }
    }
}

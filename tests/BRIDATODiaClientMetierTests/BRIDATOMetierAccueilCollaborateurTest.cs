/*
 * Checks that the collaborator home-screen object filters the address portfolio by establishment
 * code and then turns the filtered records into display items that carry a label and the current
 * fiscal-year range. A temporary DiaClient database is seeded with two cabinets, three addresses
 * and two fiscal years for one address. FiltrerPortefeuille has to run before
 * ConvertirBRIDATOEnrAdresseEnBRIDATOObjetAdresse, because the conversion works from the result of
 * the last filter. The database is dropped in finally.
 */
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Metier;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Accueil du collaborateur : portefeuille filtré puis liste affichée avec l'exercice courant.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierAccueilCollaborateurTest
    {
        [TestMethod]
        public void Accueil_PortefeuilleDuCabinetAfficheAvecLExerciceCourant()
        {
            var baseDia = new BaseDiaClientTemporaire("diaclient_accueil");
            // The base is created outside the try, so a failed creation has nothing to drop, while
            // any later failed assertion still reaches Supprime.
            try
            {
                baseDia.Scalaire("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet Durand'), ('AUT', 'Autre cabinet')");
                // B001 belongs to the other cabinet and must not pass the CAB filter. A002's empty
                // first name is why its label is the bare name.
                baseDia.Scalaire("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, ADR_PRENOM, SOC_CODE) VALUES ('A001', 'ALPHA', 'Jean', 'CAB'), ('A002', 'BETA', '', 'CAB'), ('B001', 'GAMMA', '', 'AUT')");
                // The insert does not set ADR_ID, so it is read back here to attach the fiscal
                // years to A001.
                long idAlpha = System.Convert.ToInt64(baseDia.Scalaire("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE='A001'"));
                // ALPHA : 2022 clos, 2023 courant ; BETA : aucun exercice.
                baseDia.Scalaire("INSERT INTO EXERCICE (EXO_CODE, ADR_ID, EXO_DATE_DEB, EXO_DATE_FIN, EXO_B_CLOTURE, EXO_B_COURANT) VALUES "
                    + "('2022', " + idAlpha + ", '20220101', '20221231', 1, 0), ('2023', " + idAlpha + ", '20230101', '20231231', 0, 1)");

                var accueil = new BRIDATOMetierAccueilCollaborateur(baseDia.Connexion());
                var portefeuille = accueil.FiltrerPortefeuille(new BRIDATODossierFiltre { sEtabCode = "CAB" });
                // AreEquivalent ignores order, so only membership of the portfolio is checked.
                CollectionAssert.AreEquivalent(new[] { "A001", "A002" }, portefeuille.Select(T => T.sCode).ToArray());

                // ToDictionary throws on a repeated code, so this also checks that each address
                // appears only once.
                var affiches = accueil.ConvertirBRIDATOEnrAdresseEnBRIDATOObjetAdresse().ToDictionary(T => T.Code);
                Assert.AreEqual(2, affiches.Count);
                Assert.AreEqual("ALPHA Jean", affiches["A001"].Libelle);
                // Only the year flagged EXO_B_COURANT is shown and the closed one is skipped. The
                // stored yyyyMMdd bounds come out as dd/MM/yyyy, joined by " - ".
                Assert.AreEqual("01/01/2023 - 31/12/2023", affiches["A001"].Exercice);
                Assert.AreEqual("BETA", affiches["A002"].Libelle);
                // An address with no fiscal year gets a null Exercice, not an empty string.
                Assert.IsNull(affiches["A002"].Exercice);

                // Un filtre qui ne trouve rien vide aussi la liste affichée.
                Assert.IsNull(accueil.FiltrerPortefeuille(new BRIDATODossierFiltre { sEtabCode = "NUL" }));
                Assert.AreEqual(0, accueil.ConvertirBRIDATOEnrAdresseEnBRIDATOObjetAdresse().Count);
            }
            finally { baseDia.Supprime(); }
        }
    }
}

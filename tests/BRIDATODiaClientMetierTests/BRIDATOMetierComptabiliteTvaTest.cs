using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.Comptabilite;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// API comptable : calculs de la déclaration de TVA (TVAUtils, ce que RecupererDeclarationsTVA
    /// applique aux lignes CERFA d'un mois). BRIDATOMetierComptabilite lit ces lignes par le service
    /// web de la comptabilité (ServiceBridatoProd.svc), absent ici : le calcul est essayé sur des
    /// lignes CERFA données, les montants attendus étant faits à la main.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierComptabiliteTvaTest
    {
        [TestMethod]
        public void Tva_DeclarationCA3_MontantsDesLignesCerfa()
        {
            var lignes = new List<LigneCerfaTvaCompta>
            {
                new LigneCerfaTvaCompta { LCT_CODE = 1, LCT_REF = "08", LCT_HT = 1000, LCT_TVA = 200.5 },
                new LigneCerfaTvaCompta { LCT_CODE = 2, LCT_REF = "9b", LCT_HT = 500, LCT_TVA = 27.49 },
                new LigneCerfaTvaCompta { LCT_CODE = 3, LCT_REF = "3C", LCT_HT = 100 },
                new LigneCerfaTvaCompta { LCT_CODE = 1, LCT_REF = "08", LCT_HT = 9999, LCT_TVA = 9999 }, // doublon du code 1 : ignoré
                new LigneCerfaTvaCompta { LCT_CODE = 5, LCT_REF = "20", LCT_TVA = 60.25 },
                new LigneCerfaTvaCompta { LCT_CODE = 6, LCT_REF = "22A", LCT_TVA = 10 },
                new LigneCerfaTvaCompta { LCT_CODE = 7, LCT_REF = "22", LCT_TVA = 5 },
                new LigneCerfaTvaCompta { LCT_CODE = 8, LCT_REF = "8B", LCT_TEXTE = "1 234,50" },
                new LigneCerfaTvaCompta { LCT_CODE = 9, LCT_REF = "27", LCT_TVA = 15 },
                new LigneCerfaTvaCompta { LCT_CODE = 10, LCT_REF = "15", LCT_TVA = 12 },
            };

            // HT taxé : 1000 + 500 - régularisation 3C 100 ; TVA collectée arrondie ligne à ligne : 201 + 27
            Assert.AreEqual(1400, TVAUtils.CalculerHtCollecte(lignes, " rn ", false));
            Assert.AreEqual(228, TVAUtils.CalculerTvaCollectee(lignes, "CA3", false));
            // Déductible CA3 (19-24, 22A) : 60,25 + 10 + 5 ; antérieure (15) : 12
            Assert.AreEqual(75.25, TVAUtils.CalculerTvaDeductible(lignes, "CA3", false), 1e-9);
            Assert.AreEqual(12, TVAUtils.CalculerTvaAntDed(lignes, false));
            // Crédit reporté (27 + 8B lu dans le texte) : 15 + 1234,50
            Assert.AreEqual(1249.5, TVAUtils.CalculerReportCredit(lignes, "CA3", false), 1e-9);
            // Autre régime (CA12) : HT des refs 01-15 (1000, la 9B et la 3C n'y sont pas), crédit reporté en 22
            Assert.AreEqual(1000, TVAUtils.CalculerHtCollecte(lignes, "CA12", false));
            Assert.AreEqual(5, TVAUtils.CalculerReportCredit(lignes, "CA12", false));
            // Groupe en CA3 : pas de HT collecté
            Assert.AreEqual(0, TVAUtils.CalculerHtCollecte(lignes, "CA3", true));
        }
    }
}

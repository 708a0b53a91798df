/*
 * Seeds one production family, COMPTA, with two visible codes for a new dossier. It then checks
 * through ProxyAVC that the full code list comes back, and that a value saved for one code lands
 * in AVCPRODUCTIONADR with its month. Finally a year-long COMPTA filter must return that family
 * and one grouping.
 */
using System;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Avancement de la production : codes de production par famille, valeurs saisies d'un
    /// dossier enregistrées puis relues par période (filtre, comptabilité).
    /// </summary>
    [TestClass()]
    public class ProxyAVCTests
    {
        [TestMethod()]
        public void CodesSauvegardeEtValeursParPeriode()
        {
            var b = new BaseDiaClient();
            try
            {
                long adrId = b.Dossier("AVC1");
                // Both codes belong to COMPTA, the family the later filter selects by type. IDs 1
                // and 2 are fixed, so the check on AVCPROD_ID = 1 targets SAISIE.
                b.Execute("INSERT INTO AVCPRODUCTIONFAMILLE (AVCPRODFAM_CODE, AVCPRODFAM_LIBELLE, AVCPRODFAM_I_TYPE) VALUES ('COMPTA', 'Comptabilité', 10);"
                    + "INSERT INTO AVCPRODUCTION (AVCPROD_ID, AVCPROD_I_ORDRE, AVCPROD_B_VISIBLE, AVCPROD_CODE, AVCPROD_LIBELLE, AVCPRODFAM_CODE) VALUES (1, 1, 1, 'SAISIE', 'Saisie', 'COMPTA'), (2, 2, 1, 'REVIS', 'Révision', 'COMPTA')");
                var proxy = new ProxyAVC(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);

                BRIDATOEnrAvcproduction[] codes = proxy.recupCodesComplet();
                CollectionAssert.AreEquivalent(new[] { "SAISIE", "REVIS" }, codes.Select(T => T.sCode).ToArray());
                // sAaaamm "202403" and dDateReal "20240315" both fall within 2024, so the
                // 2024-01-01 to 2024-12-31 period below must include this entry.
                var saisie = new BRIDATOEnrAvcproductionadr { idAdr = adrId, oAvcproduction = codes.Single(T => T.sCode == "SAISIE"), sAaaamm = "202403", dDateReal = "20240315" };
                Assert.IsTrue(proxy.SauvegardeEnregistrements(new[] { saisie }));
                Assert.AreEqual("202403", b.Valeur("SELECT AVCPRODADR_AAAAMM FROM AVCPRODUCTIONADR WHERE ADR_ID = @a AND AVCPROD_ID = 1", ("@a", adrId)));

                var filtre = new BRIDATOAvcFiltre { debut = new DateTime(2024, 1, 1), fin = new DateTime(2024, 12, 31), tabadrid = new[] { adrId }, type = BRIDATOEnumAvcTypeProduction.COMPTA };
                ProxyAVC.AvcRetour retour = proxy.recupValeursPeriode(filtre);
                Assert.AreEqual("COMPTA", retour.tabfamilles.Single().famille.sCode);
                Assert.IsTrue(retour.tabfamilles.Single().codes.Any(T => T.sCode == "SAISIE"));
                Assert.AreEqual(1, retour.Regroupement.Length);
                // The string-dated variant takes the same bounds as yyyymmdd text and must give
                // the same single grouping.
                Assert.AreEqual(1, proxy.recupValeursPeriodeCompta("20240101", "20241231", new[] { adrId }).Regroupement.Length);
                proxy.Quit();
            }
            finally
            {
                // This runs in finally so the dossier base is removed even when an assertion
                // throws.
                b.Supprime();
            }
        }
    }
}

using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Fiche d'une entreprise d'après le registre SIRENE (par SIRET, SIREN ou nom) et d'après
    /// son numéro de TVA intracommunautaire (VIES) ; les deux services sont joués par la doublure
    /// stubs/RecupInfosDossier.
    /// </summary>
    [TestClass()]
    public class ProxyRecupInfosDossierTests
    {
        [TestMethod()]
        public void RecupereLEntrepriseParSiretSirenNomEtTva()
        {
            int port = BaseDiaClient.PortLibre();
            var doublure = BaseDiaClient.Doublure("RecupInfosDossier/registre.py", port);
            Environment.SetEnvironmentVariable("BRIDATO_URL_OPENDATASOFT", "http://127.0.0.1:" + port);
            Environment.SetEnvironmentVariable("BRIDATO_URL_VIES", "http://127.0.0.1:" + port + "/taxation_customs/vies/services/checkVatService");
            try
            {
                var siege = ProxyRecupInfosDossier.RecupFromSiret("53211038700024", "").Single();
                Assert.AreEqual("ATELIERS DU BOCAGE", siege.RaisonSociale);
                Assert.AreEqual("532110387", siege.SIREN);
                Assert.AreEqual("00024", siege.NIC);
                Assert.AreEqual("49100", siege.CodePostal);
                Assert.AreEqual("ANGERS", siege.Ville);
                Assert.AreEqual("6201Z", siege.APE);
                Assert.AreEqual("FR39532110387", siege.Num_IntraCom);
                Assert.AreEqual("12 B RUE DES TANNEURS", siege.Adr_1);

                CollectionAssert.IsSubsetOf(new[] { "00024", "00032" }, ProxyRecupInfosDossier.RecupFromSiren("532110387", "", "", "", "").Select(T => T.NIC).ToArray());
                var nantes = ProxyRecupInfosDossier.RecupFromNom("ATELIERS DU BOCAGE", "NANTES", "", "", "").Single();
                Assert.AreEqual("00032 4 AVENUE JEAN JAURES", nantes.NIC + " " + nantes.Adr_1);

                var tva = ProxyRecupInfosDossier.RecupFromTVA("FR39532110387").Single();
                Assert.AreEqual("ATELIERS DU BOCAGE", tva.RaisonSociale);
                Assert.AreEqual("532110387", tva.SIREN);
                Assert.AreEqual("49100", tva.CodePostal);
                Assert.AreEqual("ANGERS", tva.Ville);
            }
            finally
            {
                Environment.SetEnvironmentVariable("BRIDATO_URL_OPENDATASOFT", null);
                Environment.SetEnvironmentVariable("BRIDATO_URL_VIES", null);
                doublure.Kill();
            }
        }
    }
}

using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Service RH (doublure stubs/Meg, compte de site du cabinet sur la société) :
    /// accessibilité, entreprise du dossier créée puis retrouvée avec ses sites, adresse SSO d'un
    /// collaborateur, lien du dossier supprimé.
    /// </summary>
    [TestClass()]
    public class ProxyMegTests
    {
        [TestMethod()]
        public void EntrepriseDuDossierAuServiceRh()
        {
            var b = new BaseDiaClient();
            int port = BaseDiaClient.PortLibre();
            var doublure = BaseDiaClient.Doublure("Meg/meg.py", port);
            try
            {
                b.Execute("UPDATE SOCIETE SET SOC_MEG_URLSERVICE = @u, SOC_MEG_IDENTIFIANTSITE = 'MEG-SITE-01', SOC_MEG_PASSWORD = 'Meg-Site-01'", ("@u", "http://127.0.0.1:" + port));
                long adrId = b.Dossier("MEG1", "Dupont SARL");
                b.Execute("UPDATE ADRESSE SET ADR_SIRET = '53211038700024', ADR_VILLE = 'ANGERS', POSTAL_CODE = '49100'");
                var proxy = new ProxyMeg(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
                proxy.SetAdrId(adrId);

                Assert.IsTrue(proxy.isWebServiceMegAccessible(), proxy.errmsg);
                Assert.IsFalse(proxy.isEntrepriseExiste(), proxy.errmsg);
                Assert.IsTrue(proxy.creeModifEntreprise(), proxy.errmsg);
                Assert.IsTrue(proxy.isEntrepriseExiste(), proxy.errmsg);
                Assert.AreEqual(1L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM LIAISON_EXTERNE")));
                Assert.AreEqual("53211038700024", proxy.recupereSites()[0].siret);
                StringAssert.Contains(proxy.getUrlSso("paul.martin@cabinet.test"), "http://127.0.0.1:" + port + "/sso/");
                // le lien du dossier à l'entreprise est supprimé ; l'entreprise reste au service
                Assert.IsTrue(proxy.supprimeLienMeg(), proxy.errmsg);
                Assert.AreEqual(0L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM LIAISON_EXTERNE")));
                proxy.Quit();
            }
            finally
            {
                doublure.Kill();
                b.Supprime();
            }
        }
    }
}

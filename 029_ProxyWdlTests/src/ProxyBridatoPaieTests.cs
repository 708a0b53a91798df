using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Sous le compte administrateur (celui des outils de base), la base de paie paie_CODE du dossier en cours est créée (moteur de paie, doublure
    /// stubs/PaieExpert), n'est valide qu'avec son entrée PP_TBORD d'origine 3, puis est supprimée
    /// avec cette entrée.
    /// </summary>
    [TestClass()]
    public class ProxyBridatoPaieTests
    {
        [TestMethod()]
        public void CreeVerifieEtSupprimeLaBaseDePaieDuDossier()
        {
            var b = new BaseDiaClient();
            string code = "PAIE" + Guid.NewGuid().ToString("N").Substring(0, 6);
            try
            {
                long adrId = b.Dossier(code);
                string admin = b.Administrateur();
                var proxy = new ProxyBRIDATOPaie(admin, admin, BaseDiaClient.Serveur, b.Nom);
                // sans dossier en cours, la création échoue sans lever d'exception
                Assert.IsFalse(proxy.creeMajDossierBRIDATOPaie());
                proxy.SetAdrId(adrId);

                Assert.IsTrue(proxy.creeMajDossierBRIDATOPaie(), proxy.errDernierMessageErreur);
                Assert.AreEqual(1L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @b", ("@b", "paie_" + code.ToLower()))));
                Assert.IsFalse(proxy.isDossierBRIDATOPaieValide());
                Assert.AreEqual("Le dossier acdpaie " + code + " n'a pas d'entrée dans pp_tbord.", proxy.errmsg);

                b.Execute("INSERT INTO PP_TBORD (ADR_ID, PPT_I_ORIGINE) VALUES (@a, 3)", ("@a", adrId));
                Assert.IsTrue(proxy.isDossierBRIDATOPaieValide());

                Assert.IsTrue(proxy.supprimeDossierBRIDATOPaie(), proxy.errDernierMessageErreur);
                Assert.AreEqual(0L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM PP_TBORD")));
                Assert.IsFalse(proxy.isDossierBRIDATOPaieValide());
                Assert.AreEqual("Le dossier paie " + code + " n'existe pas", proxy.errmsg);
                proxy.Quit();
            }
            finally
            {
                b.Execute("DROP DATABASE IF EXISTS paie_" + code.ToLower());
                b.Supprime();
            }
        }
    }
}

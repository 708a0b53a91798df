using System.Linq;
using BRIDATO.DiaClient.Metier;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Terminologie du cabinet : libellés par défaut (français) remplacés par ceux du cabinet,
    /// gardés dans un fichier cache tant que les deux tables n'ont pas changé.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierTerminologieTest
    {
        [TestMethod]
        public void Terminologie_LibellesDuCabinetPuisRechargesQuandIlsChangent()
        {
            var baseDia = new BaseDiaClientTemporaire("diaclient_termi");
            try
            {
                // Langue 5 = français ; AUTRE (langue 1) n'est pas lue.
                baseDia.Scalaire("INSERT INTO TERMINOLOGIE_DEFAUT (TERMI_CODE, TERMI_I_LANGUE, TERMI_SINGULIER, TERMI_PLURIEL) VALUES "
                    + "('CLIENT', 5, 'client', 'clients'), ('DOSSIER', 5, 'dossier', 'dossiers'), ('AUTRE', 1, 'other', 'others')");
                baseDia.Scalaire("INSERT INTO TERMINOLOGIE (TERMI_CODE, TERMI_I_LANGUE, TERMI_SINGULIER, TERMI_PLURIEL) VALUES ('CLIENT', 5, 'adhérent', 'adhérents')");
                var cnx = baseDia.Connexion();

                var termes = new BRIDATOMetierTerminologie(cnx).RecupererTerminologies().ToDictionary(T => T.code);
                CollectionAssert.AreEquivalent(new[] { "CLIENT", "DOSSIER" }, termes.Keys.ToArray());
                Assert.AreEqual("adhérent|adhérents", termes["CLIENT"].singulier + "|" + termes["CLIENT"].pluriel);
                Assert.AreEqual("dossier|dossiers", termes["DOSSIER"].singulier + "|" + termes["DOSSIER"].pluriel);

                // Le libellé du cabinet change : le cache n'est plus bon, la liste est relue.
                baseDia.Scalaire("UPDATE TERMINOLOGIE SET TERMI_SINGULIER='membre', TERMI_PLURIEL='membres' WHERE TERMI_CODE='CLIENT'");
                var relus = new BRIDATOMetierTerminologie(cnx).RecupererTerminologies();
                Assert.AreEqual("membre|membres", relus.Where(T => T.code == "CLIENT").Select(T => T.singulier + "|" + T.pluriel).Single());
            }
            finally { baseDia.Supprime(); }
        }
    }
}

using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Every test in this class calls only Assert.Fail, so the whole class always fails and none of
    /// the document tree, criteria or filing-plan methods are exercised.
    /// </summary>
    [TestClass()]
    public class ProxyGedTests
    {
        [TestMethod()]
        public void ProxyGedTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// A suffix of 1 names a second test for an overloaded member; ProxyGedTest1,
        /// getListeDossierGenreTest1, SelectBrancheTest1, trouveArbogedTest1 and
        /// trouveDocumentTest1 follow the same pattern.
        /// </summary>
        [TestMethod()]
        public void ProxyGedTest1()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The Serialize and DeSerializeTest placeholders do not round-trip any data; a real test
        /// would need both to agree on the same format.
        /// </summary>
        [TestMethod()]
        public void SerializeTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void DeSerializeTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SetAdridTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void QuitTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getConditionSQLFiltreArboTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getLibelleFiltreArboTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getLibelleFiltreDocumentTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The delete and add tests for document and tree criteria are independent placeholders, so
        /// their order in the run does not matter while they only fail.
        /// </summary>
        [TestMethod()]
        public void DeleteTableauDocCritTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void AjouteDocCritTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void DeleteTableauArboCritTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void AjouteArboCritTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeVueEcritureTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDossieraPlatTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void TrieTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDossierCompletTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDossierCompletavecPdcPropresAuxDossiersTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDossierTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDossierCritTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDossierGenreTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDossierGenreSansDocTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDossierGenreTest1()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDocumentsTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getdocPDCTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getNbdocTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getNbdocPDCencoursTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getNbdocPDCTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getcriteresTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void RenommeArbogedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void RenommeDocumentTest()
            {
            Assert.Fail();
            }

        [TestMethod()]
        public void SupprimeLienTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SupprimeEmailTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SupprimeDocumentpaniereTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void refreshNbDocIdepotTest()
            {
            Assert.Fail();
            }

        [TestMethod()]
        public void SupprimeDocumentTest()
            {
            Assert.Fail();
            }

        [TestMethod()]
        public void AjouteDocumentTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The parent-branch tests below assert nothing about the tree; they fail before any branch
        /// is created or read.
        /// </summary>
        [TestMethod()]
        public void CreerBranchesParentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void GetIDParentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void GetBrancheParentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void GetArbogedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void GetDocArboTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void GetParentfromfeuilleTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SelectBrancheTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SelectBrancheTest1()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SelectionneArbogedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void SelectionneDocumentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void GetBrancheTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void GetCheminArbreTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void trouveArbogedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void recupIDfromdaaidTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void trouveDocumentTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void trouveArbogedTest1()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void trouvePDCCritTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void trouveDocumentTest1()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getListeDocumentsBrancheTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getfromIndexTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getDocumentIndexTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getArbogedIndexTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getArbogedCritereIndexTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getArbogedIdFromLibelleTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getPlanDeClassementDossieriGedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void getPlanDeClassementVueiGedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void creerVueTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void creerVueAutomatiqueTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void affecteGenresVueTest()
        {
            Assert.Fail();
        }

        /// <summary>
        /// The filing-plan create, delete, rename and assign tests fail without touching the
        /// database, so they leave no plans behind for later tests.
        /// </summary>
        [TestMethod()]
        public void creePlanDeClassementiGedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void supprimePlanDeClassementiGedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void supprimeVueTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void renommePlanDeClassementiGedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void affectePlanDeClassementiGedTest()
        {
            Assert.Fail();
        }

        [TestMethod()]
        public void supprimerAffectationPlanDeClassementiGedTest()
        {
            Assert.Fail();
        }
    }
}

/*
 * Seeds a CLI dossier with three GED folders (Fiscal, its child Liasses, and Social) and one
 * document filed under Liasses. It then drives ProxyGed through a shared setup that records each
 * branch path the WinDev tree model announces. Paths join labels with tabs under a root labelled
 * with a single space, and folders holding documents show their count in brackets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using ProxyWdl.ArbreWindev;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Arborescence GED d'un dossier (plans de classement de son genre et documents) construite
    /// dans le modèle d'arbre WinDev, filtre des documents, sélection, sérialisation d'un filtre ;
    /// vues iGed (vue, plans de classement iGed et leurs liens aux plans de la GED) ;
    /// le modèle d'arbre signale à l'hôte chaque branche ajoutée et sélectionnée par son chemin.
    /// </summary>
    [TestClass()]
    public class ProxyGedTests
    {
        /// <summary>
        /// Expected trees show parent 0 as top level: 1 and 3 are roots, and 2 sits under 1. The
        /// dossier ID is returned for use as ADR_ID.
        /// </summary>
        static long Ged(BaseDiaClient b)
        {
            long adrId = b.Dossier("GED1");
            b.Execute("INSERT INTO ARBOGED (ARBOGED_ID, GENRE_CODE, ARBOGED_LIBELLE, ARBOGED_ID_PARENT) VALUES (1, 'CLI', 'Fiscal', 0), (2, 'CLI', 'Liasses', 1), (3, 'CLI', 'Social', 0);"
                + "INSERT INTO DOCUMENT (DOC_ID, DOC_NOM) VALUES (1, 'Liasse 2024');"
                + "INSERT INTO DOC_ARBO_ADR (DAA_ID, ADR_ID, ARBOGED_ID, DOC_ID) VALUES (1, @a, 2, 1)", ("@a", adrId));
            return adrId;
        }

        /// <summary>
        /// Sets the current dossier ID and genre CLI, calls SetAdrid, and subscribes to branch
        /// additions before any listing so every added path is captured.
        /// </summary>
        static ProxyGed Proxy(BaseDiaClient b, long adrId, List<string> ajouts)
        {
            var proxy = new ProxyGed(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);
            proxy.adresseencours.idId = adrId;
            proxy.adresseencours.oGenre.sCode = "CLI";
            proxy.SetAdrid();
            proxy.arbreWindev.eveArbreAjouteBranche += br => ajouts.Add(br.sCheminBranche);
            return proxy;
        }

        [TestMethod()]
        public void ArborescenceDuDossierFiltresEtSelection()
        {
            var b = new BaseDiaClient();
            try
            {
                long adrId = Ged(b);
                var ajouts = new List<string>();
                var proxy = Proxy(b, adrId, ajouts);
                proxy.paramPDC.bAvecDocuments = true;
                proxy.paramPDC.bAffichePlanDeClassementVide = true;
                proxy.getListeDossier();
                // With documents and empty folders shown, each folder is followed by its children.
                // Liasses carries (1), its document appears as a leaf, and the empty Social folder
                // still appears.
                CollectionAssert.AreEqual(new[] { " ", " \tFiscal", " \tFiscal\tLiasses (1)", " \tFiscal\tLiasses (1)\tLiasse 2024", " \tSocial" }, ajouts);
                Assert.AreEqual(1L, proxy.getNbdoc());
                Assert.AreEqual("Liasse 2024", proxy.getListeDocuments().Single().oDocument.sNom);
                // l'arbre n'a pas de dossier iDepot : le rafraîchir de son nombre ne fait rien
                proxy.refreshNbDocIdepot();

                var selections = new List<string>();
                proxy.arbreWindev.eveArbreSelectBranche += selections.Add;
                // Selecting in folder 2 then folder 3 raises one event each with the full branch
                // path: the document leaf, then Social.
                proxy.SelectionneDocument(2, 1);
                proxy.SelectionneArboged(3);
                CollectionAssert.AreEqual(new[] { " \tFiscal\tLiasses (1)\tLiasse 2024", " \tSocial" }, selections);

                // filtre : les seuls documents diffusables
                proxy.paramPDC.filtreGed.filtreAvance.iDiffusabilite = 1;
                ajouts.Clear();
                proxy.getListeDossier();
                // The seeded document does not pass iDiffusabilite = 1, so its leaf disappears and
                // Liasses loses its (1) count; empty folders still show.
                CollectionAssert.AreEqual(new[] { " ", " \tFiscal", " \tFiscal\tLiasses", " \tSocial" }, ajouts);

                // le filtre sérialisé pour l'hôte revient tel quel, critère documentaire compris
                var filtre = proxy.paramPDC.filtreGed;
                filtre.sRechercheTexte = "bilan";
                filtre.filtreAvance.filtreCritere = new BRIDATOGedFiltreCritere { criteres = new[] { new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere("EXERCICE", new[] { "2024" }) } };
                // Round-trips through the serialized form the host receives, and the assertion
                // packs search text, diffusability and the criterion into one string.
                filtre = ProxyGed.DeSerialize(ProxyGed.Serialize(filtre));
                var critere = filtre.filtreAvance.filtreCritere.criteres.Single();
                Assert.AreEqual("bilan 1 EXERCICE=2024", $"{filtre.sRechercheTexte} {filtre.filtreAvance.iDiffusabilite} {critere.codeCritere}={critere.valeurs.Single()}");
                proxy.Quit();
            }
            finally
            {
                b.Supprime();
            }
        }

        [TestMethod()]
        public void VuesIGed()
        {
            var b = new BaseDiaClient();
            try
            {
                long adrId = Ged(b);
                var ajouts = new List<string>();
                var proxy = Proxy(b, adrId, ajouts);
                long vue = proxy.creerVue("Vue cabinet");
                long impots = proxy.creePlanDeClassementiGed("Impots", vue);
                Assert.IsTrue(vue > 0 && impots > 0);
                // Links plan impots to GED folder 1 (Fiscal), whose child Liasses holds the seeded
                // document.
                Assert.IsTrue(proxy.affectePlanDeClassementiGed(vue, impots, 1, true));
                Assert.IsTrue(proxy.affecteGenresVue(vue, new[] { "CLI" }));
                Assert.IsTrue(proxy.renommePlanDeClassementiGed(impots, "Impôts"));
                proxy.paramPDC.bAvecDocuments = true;
                proxy.paramPDC.bAffichePlanDeClassementVide = true;
                proxy.getPlanDeClassementVueiGed(vue);
                // The view alone involves no dossier, so the plan shows with no count or documents
                // under a root labelled Racine.
                CollectionAssert.AreEqual(new[] { "Racine", "Racine\tImpôts" }, ajouts);
                ajouts.Clear();
                proxy.getPlanDeClassementDossieriGed(adrId);
                CollectionAssert.AreEqual(new[] { "Racine", "Racine\tImpôts (1)", "Racine\tImpôts (1)\tLiasse 2024" }, ajouts);

                Assert.IsTrue(proxy.supprimerAffectationPlanDeClassementiGed(impots, 1));
                Assert.IsTrue(proxy.supprimePlanDeClassementiGed(impots));
                Assert.IsTrue(proxy.supprimeVue(vue));
                // Removing the link, then the plan, then the view leaves VUEIGED empty.
                Assert.AreEqual(0L, Convert.ToInt64(b.Valeur("SELECT COUNT(*) FROM VUEIGED")));
                proxy.Quit();
            }
            finally
            {
                b.Supprime();
            }
        }

        [TestMethod()]
        public void ModeleDArbreWindev()
        {
            var b = new BaseDiaClient();
            try
            {
                long adrId = Ged(b);
                var ajouts = new List<string>();
                var proxy = Proxy(b, adrId, ajouts);
                var modifications = new List<string>();
                proxy.arbreWindev.eveArbreModifieBranche += (chemin, libelle) => modifications.Add(chemin + " -> " + libelle);
                // Without documents or empty folders enabled, Social and the leaf are left out,
                // leaving three branches.
                proxy.getListeDossier();
                CollectionAssert.AreEqual(new[] { " ", " \tFiscal", " \tFiscal\tLiasses (1)" }, ajouts);
                Assert.AreEqual(3, proxy.arbreWindev.iNbBranche);
                Assert.AreEqual("Liasses (1)", proxy.arbreWindev.getBranche(3).sLibelle);
                Assert.AreEqual(" \tFiscal\tLiasses (1)", proxy.GetCheminArbre(2, 0));

                b.Execute("UPDATE ARBOGED SET ARBOGED_LIBELLE = 'Impôts' WHERE ARBOGED_ID = 1");
                // The label changes in the base first. Refreshing branch 1 then raises one modify
                // event with the old path and new label, and the child's path follows.
                proxy.RenommeArboged(proxy.GetArboged(1, "", ""), "");
                CollectionAssert.AreEqual(new[] { " \tFiscal -> Impôts" }, modifications);
                Assert.AreEqual(" \tImpôts\tLiasses (1)", proxy.GetCheminArbre(2, 0));
                proxy.Quit();
            }
            finally
            {
                b.Supprime();
            }
        }
    }
}

/*
 * Drives the instance window through a creation and then a modification of one service instance,
 * and checks the param.config it writes each time. Enregistrer passes the action and instance name
 * to the parameter service, fills the form, validates it and reads the saved file back as an
 * AVACConfiguration. The modification pass reopens the same instance, so it also checks that the
 * window reloads what the creation pass saved. Creer and Supprimer from BaseDiaClientTest run
 * once, before and after the class.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRIDATO.Util;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WelleTra;
using static BRIDATOParamServiceTests.BaseDiaClientTest;

namespace WelleTraTests
{
    /// <summary>
    /// La fenêtre crée puis modifie une instance du service Assistant Virtuel Comptable (son
    /// param.config). Lancer sous xvfb-run (fenêtres WinForms).
    /// </summary>
    [TestClass]
    public class WelleTraTest
    {
        [ClassInitialize]
        public static void Initialiser(TestContext ctx) => Creer();

        [ClassCleanup]
        public static void Nettoyer() => Supprimer();

        static AVACConfiguration Enregistrer(string action, string instance, Action<WelleTra.WelleTra> saisie)
        {
            // The arguments are set before the window is built; each call passes its own action
            // and instance.
            BRIDATOParamService.BRIDATOParamService.Initialiser(new[] { "-ACTION=" + action, "-INSTANCE=" + instance });
            using (var f = new WelleTra.WelleTra())
            {
                SaisirConnexion(f);
                saisie(f);
                Valider(f);
                // If validation does not close the dialog with OK, the test fails here before any
                // file is read.
                Assert.AreEqual(DialogResult.OK, f.DialogResult);
                // The file lives under the service folder, in a subfolder named after the
                // instance.
                string fichier = Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService("BRIDATOVirtuelAssistCpta"), instance, "param.config");
                Assert.AreEqual(instance, f.NomInstance);
                // The window must expose a command line that points at that same file.
                Assert.AreEqual("-FILE=" + fichier, f.LigneDeCommande);
                using (var rd = new StreamReader(fichier))
                    return (AVACConfiguration)new XmlSerializer(typeof(AVACConfiguration)).Deserialize(rd);
            }
        }

        [TestMethod, Timeout(120000)]
        public void CreerModifierInstance()
        {
            // Eight characters of a Guid give each run its own instance name, so it can't collide
            // with one left by another run.
            string suffixe = "T" + Guid.NewGuid().ToString("N").Substring(0, 8), instance = "BRIDATOVirtuelAssistCpta_" + suffixe;
            string rep = Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService("BRIDATOVirtuelAssistCpta"), instance);
            try
            {
                var conf = Enregistrer("CREATION", instance, f =>
                {
                    Champ<TextBox>(f, "tbSuffixeInstance").Text = suffixe;
                    Champ<TextBox>(f, "tbRepCommun").Text = "/srv/commun";
                    Champ<TextBox>(f, "tbRepDossier").Text = "/srv/dossiers";
                });
                Assert.AreEqual(instance, conf.NomService);
                Assert.AreEqual(Base, conf.Base);
                // The password is stored encrypted and must decrypt to something non-empty.
                Assert.IsTrue(BRIDATOCryptographie.AZDecrypte55(conf.MotDePasse).Length > 0);

                conf = Enregistrer("MODIFICATION", instance, f =>
                {
                    // These fields must show the values saved during creation.
                    Assert.AreEqual(suffixe, Champ<TextBox>(f, "tbSuffixeInstance").Text);
                    Assert.AreEqual("/srv/commun", Champ<TextBox>(f, "tbRepCommun").Text);
                    Champ<TextBox>(f, "tbRepDossier").Text = "/srv/dossiers2";
                    Champ<CheckBox>(f, "cbTracer").Checked = true;
                });
                Assert.AreEqual("/srv/dossiers2", conf.RepDossier);
                Assert.IsTrue(conf.Tracer);
            }
            finally
            {
                // Removes the instance folder even when an assertion has failed.
                if (Directory.Exists(rep)) Directory.Delete(rep, true);
            }
        }
    }
}

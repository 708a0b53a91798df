using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Bridato.PaieExpert.WindowsService.Config;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie;
using BRIDATO.Util;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static BRIDATOParamServiceTests.BaseDiaClientTest;

namespace DaldaRaTests
{
    /// <summary>
    /// La fenêtre crée, modifie puis supprime une instance du service de paie. Son param.config
    /// est relu par la classe de configuration du service lui-même, et son modèle par le métier du
    /// service dans la base de gestion. Lancer sous xvfb-run (fenêtres WinForms).
    /// </summary>
    [TestClass]
    public class DaldaRaTest
    {
        [ClassInitialize]
        public static void Initialiser(TestContext ctx) => Creer();

        [ClassCleanup]
        public static void Nettoyer() => Supprimer();

        static string Fichier(string instance) =>
            Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService("BRIDATOPaieService"), instance, "param.config");

        /// <summary>
        /// Lance la fenêtre comme le gestionnaire des services, fait la saisie et valide ; rend la
        /// configuration relue par le service (null après une suppression).
        /// </summary>
        static BRIDATOPaieConfiguration Lancer(string action, string instance, Action<DaldaRa.DaldaRa> saisie)
        {
            BRIDATOParamService.BRIDATOParamService.Initialiser(new[] { "-ACTION=" + action, "-INSTANCE=" + instance });
            using (var f = new DaldaRa.DaldaRa())
            {
                SaisirConnexion(f);
                saisie(f);
                Valider(f);
                Assert.AreEqual(DialogResult.OK, f.DialogResult);
                if (action == "Supprimer")
                    return null;
                Assert.AreEqual(instance, f.NomInstance);
                Assert.AreEqual("-FILE=" + Fichier(instance), f.LigneDeCommande);
                return BRIDATOPaieConfiguration.Deserialiser(Fichier(instance));
            }
        }

        static object ModeleEnBase()
        {
            using (var cnx = new BRIDATOBddDiaClientCnx())
            {
                Assert.IsTrue(cnx.Connect(Collab, MdpCollab, Serveur, Base));
                return new BRIDATOMetierParamServiceBRIDATOPaie(cnx).RecupererModeleServiceBRIDATOPaieCalcul(Environnement);
            }
        }

        [TestMethod, Timeout(120000)]
        public void CreerModifierSupprimerInstance()
        {
            string nom = "T" + Guid.NewGuid().ToString("N").Substring(0, 8), instance = "BRIDATOPaieService_" + nom;
            string rep = Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService("BRIDATOPaieService"), instance);
            try
            {
                var cfg = Lancer("Creer", instance, f =>
                {
                    Champ<TextBox>(f, "tbNomService").Text = nom;
                    // La liste des environnements se charge de la base au clic, puis on choisit.
                    typeof(DaldaRa.DaldaRa).GetMethod("comboBoxEnvironnement_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                    Champ<ComboBox>(f, "comboBoxEnvironnement").Text = Environnement;
                });
                Assert.AreEqual(Environnement, cfg.Environnement);
                Assert.AreEqual(Base, cfg.BaseDia);
                Assert.IsFalse(cfg.TracerBoucle);
                Assert.IsTrue(BRIDATOCryptographie.AZDecrypte55(cfg.MotDePasse).Length > 0);
                Assert.IsNotNull(ModeleEnBase());

                cfg = Lancer("Modifier", instance, f =>
                {
                    Assert.AreEqual(nom, Champ<TextBox>(f, "tbNomService").Text);
                    Assert.IsFalse(Champ<TextBox>(f, "tbNomService").Enabled);
                    Champ<CheckBox>(f, "cbTracerBoucle").Checked = true;
                });
                Assert.IsTrue(cfg.TracerBoucle);
                Assert.AreEqual(Environnement, cfg.Environnement);

                Lancer("Supprimer", instance, f => { });
                Assert.IsFalse(Directory.Exists(rep));
                Assert.IsNull(ModeleEnBase());
            }
            finally
            {
                if (Directory.Exists(rep)) Directory.Delete(rep, true);
            }
        }
    }
}

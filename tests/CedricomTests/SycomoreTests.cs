using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BRIDATO.Util;
using BRIDATOTests.Commun;
using Cedricom;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CedricomTests
{
    /// <summary>
    /// The Sycomore web service is its stand-in stubs/Sycomore on 127.0.0.1, given the account
    /// cabinet/secret and a folder holding reception 42 of subscription ABO1 (bank statement, RLV).
    /// </summary>
    [TestClass]
    public class SycomoreTests
    {
        /// <summary>
        /// Fixed-width statement line with its CRLF; the download test compares the retrieved file
        /// with it character for character.
        /// </summary>
        const string Releve = "0130004    00123EUR2 0001234567801010124                              0000000001234J                \r\n";
        static readonly List<Process> lancees = new List<Process>();
        static string depot, url;

        [ClassInitialize]
        public static void DemarreService(TestContext contexte)
        {
            // A random folder name keeps each run's store apart; ArreteService deletes it.
            depot = Path.Combine(Path.GetTempPath(), "sycomore-depot-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(depot, "ABO1", "RLV"));
            string recu = Path.Combine(depot, "ABO1", "RLV", "42");
            File.WriteAllText(recu, Releve);
            // The expected file name 2024010242.RLV below is this date, 20240102, followed by
            // reception id 42.
            File.SetLastWriteTime(recu, new DateTime(2024, 1, 2, 12, 0, 0));
            url = Doublures.Doublure("Sycomore/sycomore.py", lancees, "--dir " + depot + " --compte cabinet:secret");
        }

        [ClassCleanup]
        public static void ArreteService()
        {
            // Kills every stub started through Doublure for this class, then removes the store.
            lancees.ForEach(p => p.Kill());
            Directory.Delete(depot, true);
        }

        [TestMethod]
        public void RecupereUnReleveDuService()
        {
            // The folder is not created here; the GetFiles call below relies on RecupFichiers
            // having created it.
            string rep = Path.Combine(Path.GetTempPath(), "sycomore-" + Path.GetRandomFileName());
            var sycomore = new Sycomore(url);
            Assert.IsTrue(sycomore.Connexion("cabinet", "secret"));
            Sycomore.FichierRecu[] recus = sycomore.ListsdesFichiersReleve("ABO1", Sycomore.TypeFichier.Releve);
            Assert.AreEqual(1, recus.Length);
            Assert.AreEqual("42", recus[0].IdReception);
            Assert.AreEqual("DISPONIBLE", recus[0].Etat);

            Assert.IsTrue(sycomore.RecupFichiers(rep, recus[0], "ABO1", Sycomore.TypeFichier.Releve));
            // The file is written to rep + "\" + name: with MONO_IOMAP=all it lands in rep,
            // without it beside rep under that whole name.
            string[] fichiers = Directory.GetFiles(rep).Concat(Directory.GetFiles(Path.GetDirectoryName(rep))
                .Where(f => Path.GetFileName(f).StartsWith(Path.GetFileName(rep) + "\\"))).ToArray();
            Assert.AreEqual(1, fichiers.Length);
            StringAssert.EndsWith(fichiers[0], "2024010242.RLV");
            Assert.AreEqual(Releve, File.ReadAllText(fichiers[0]));
            File.Delete(fichiers[0]);
            Directory.Delete(rep);
        }

        [TestMethod]
        public void LesRefusDuServiceDeviennentDesBRIDATOException()
        {
            var sycomore = new Sycomore(url);
            // A fresh instance that has not called Connexion has no token, so listing is refused
            // before any login.
            Assert.AreEqual("Jeton invalide", Assert.ThrowsException<BRIDATOException>(() => sycomore.ListsdesFichiersReleve("ABO1", Sycomore.TypeFichier.Releve)).Message);
            // The message carries the HTTP status 401 and its reason, then the service's text.
            Assert.AreEqual("Erreur N°: 401 : Unauthorized Identifiant ou mot de passe incorrect", Assert.ThrowsException<BRIDATOException>(() => sycomore.Connexion("cabinet", "faux")).Message);
        }
    }
}

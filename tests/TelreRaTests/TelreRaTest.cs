using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TelreRa;

namespace TelreRaTests
{
    [TestClass]
    public class TelreRaTest
    {
        [TestMethod]
        public void LeClientLivreUnMessageAuVisualiseur()
        {
            string dossier = Path.GetDirectoryName(typeof(BridatoErrorClient).Assembly.Location);
            var info = new ProcessStartInfo(Path.Combine(dossier, "TelreRa"), "TelreRa.exe")
            {
                WorkingDirectory = dossier,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process visualiseur = Process.Start(info))
            {
                try
                {
                    // Waiting for the ready line first means the message is only sent once the
                    // viewer has started.
                    Assert.AreEqual("TelreRa prêt", visualiseur.StandardOutput.ReadLine());
                    // Both waits are bounded, so a hung client or viewer fails the test instead of
                    // blocking the run.
                    Assert.IsTrue(Task.Run(() => BridatoErrorClient.NouveauMessage("Erreur de test 42")).Wait(20000));
                    var ligne = visualiseur.StandardOutput.ReadLineAsync();
                    Assert.IsTrue(ligne.Wait(10000));
                    Assert.AreEqual("Erreur de test 42", ligne.Result);
                }
                finally
                {
                    // Kill runs in finally, so the viewer never outlives the test, even after a
                    // failed assertion.
                    visualiseur.Kill();
                }
            }
        }
    }
}

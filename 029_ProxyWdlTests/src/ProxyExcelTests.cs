/*
 * Builds throwaway zip packages in the temp folder and checks ProxyExcel.PossedeMacro on them. It
 * must answer true only for a .xlsm whose package holds xl/vbaProject.bin. A wrong extension or a
 * missing path must give false and set errDernierMessageErreur. QuitExcel must succeed afterwards.
 */
using System.IO;
using System.IO.Compression;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// ProxyExcel sur la doublure d'Excel (stubs/Excel) : un classeur .xlsm porte des macros
    /// quand son paquet contient xl/vbaProject.bin ; les autres fichiers sont refusés avant Excel.
    /// </summary>
    [TestClass()]
    public class ProxyExcelTests
    {
        static string Classeur(string nom, params string[] parties)
        {
            // The random name goes in front of nom, so the extension passed in (.xlsm or .txt)
            // stays the real extension of the file.
            string fichier = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + nom);
            using (var zip = ZipFile.Open(fichier, ZipArchiveMode.Create))
                foreach (string partie in parties)
                    using (var w = new StreamWriter(zip.CreateEntry(partie).Open())) w.Write("x");
            return fichier;
        }

        [TestMethod()]
        public void MacrosDUnClasseurPuisFermetureDExcel()
        {
            string avec = Classeur(".xlsm", "xl/workbook.xml", "xl/vbaProject.bin");
            string sans = Classeur(".xlsm", "xl/workbook.xml");
            string texte = Classeur(".txt", "xl/vbaProject.bin");
            try
            {
                var proxy = new ProxyExcel();
                Assert.IsTrue(proxy.PossedeMacro(avec));
                Assert.IsFalse(proxy.PossedeMacro(sans));
                // A .xlsm without macros leaves the error message empty, so this false is an
                // answer and not a failure.
                Assert.AreEqual("", proxy.errDernierMessageErreur);
                Assert.IsFalse(proxy.PossedeMacro(texte));
                StringAssert.Contains(proxy.errDernierMessageErreur, "prenant en charge les macros");
                // Appending .absent to a path that does exist makes the missing file the only
                // difference from the first call.
                Assert.IsFalse(proxy.PossedeMacro(avec + ".absent"));
                Assert.AreEqual("Le fichier spécifié n'existe pas.", proxy.errDernierMessageErreur);
                Assert.IsTrue(proxy.QuitExcel());
            }
            finally
            {
                File.Delete(avec); File.Delete(sans); File.Delete(texte);
            }
        }
    }
}

using System.IO;
using System.Text;
using AlgoMotCreux;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace AlgoMotCreuxTests
{
    [TestClass]
    public class AlgoMotCreuxTest
    {
        [TestMethod]
        public void ReduitUnFichierASesMotsIndexables()
        {
            // MotsCreux.TXT is read from the working directory, where the build puts it.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(BRIDATOPrepareTextPourIndexation).Assembly.Location));
            string fichier = Path.GetTempFileName();
            // The input mixes case, a repeated word, punctuation, a decimal and short tokens. The
            // expected array shows the result: lower case, each word once in first-seen order,
            // "3.14" kept whole, and "Le", "et", "la", "a" and "2" dropped.
            File.WriteAllText(fichier, "Le chat et la souris. Le CHAT pese 3.14 kg, a 2 ans!", Encoding.ASCII);

            var prepare = new BRIDATOPrepareTextPourIndexation();
            string[] mots = prepare.getContenuPourIndexation(fichier, true);
            CollectionAssert.AreEqual(new[] { "chat", "souris", "pese", "3.14", "kg", "ans" }, mots);

            prepare.exportMots(mots, fichier);
            // The comparison is on raw bytes, so the export format is every word followed by one
            // space, then a final NUL byte.
            CollectionAssert.AreEqual(Encoding.ASCII.GetBytes("chat souris pese 3.14 kg ans \0"), File.ReadAllBytes(fichier));
            File.Delete(fichier);
        }

        [TestMethod]
        public void FichierVideOuAbsentNeDonneAucunMot()
        {
            var prepare = new BRIDATOPrepareTextPourIndexation();
            // A path that does not exist must give an empty array, not an exception, just as an
            // empty file does.
            Assert.AreEqual(0, prepare.getContenuPourIndexation(Path.Combine(Path.GetTempPath(), "absent-" + Path.GetRandomFileName()), true).Length);
            string vide = Path.GetTempFileName();
            Assert.AreEqual(0, prepare.getContenuPourIndexation(vide, true).Length);
            File.Delete(vide);
        }
    }
}

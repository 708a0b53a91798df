/*
 * Command-line entry point that indexes the file named by the first argument, with punctuation
 * turned into separators, and times the run.
 */
using System;
using System.Diagnostics;


namespace AlgoMotCreux
{
    class Program
    {
        static void Main(string[] args)
        {

            if (args.Length == 0)
            {
                System.Console.WriteLine("Aucun paramètre reçu. Nom du fichier à indexer obligatoire.");
                return;
            }

            string nomFichier = args[0];

            System.Console.WriteLine("Indexation de " + nomFichier);
            System.Console.WriteLine("Veuillez patienter ...");
            BRIDATOPrepareTextPourIndexation objPrepareTextPourIndexation = new BRIDATOPrepareTextPourIndexation();

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            string[] mots = objPrepareTextPourIndexation.getContenuPourIndexation(nomFichier, true);

            // The same name is passed as the destination, so the word list overwrites the input
            // file itself.
            objPrepareTextPourIndexation.exportMots(mots, nomFichier);

            stopwatch.Stop();
            // The count is of distinct words, and the time covers both reading and writing.
            System.Console.WriteLine(mots.Length.ToString() + " mots en " + stopwatch.ElapsedMilliseconds.ToString() + " ms");
        }
    }
}

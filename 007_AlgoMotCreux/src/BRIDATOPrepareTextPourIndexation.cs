/*
 * Splits a file's raw bytes into lowercase index words, dropping stop words and duplicates, and
 * can write a word list back as one space-separated record. The constructor loads the stop-word
 * list once. getContenuPourIndexation classifies each byte through charactereValide, which reads
 * the field charactereAvant to learn the previous byte's result, and hands each finished word to
 * ajouteMot, which filters it into motsAIndexer. exportMots works on any word array it is given.
 * Each byte becomes one char, so a multi-byte text encoding is split byte by byte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace AlgoMotCreux
{
    public class BRIDATOPrepareTextPourIndexation
    {
        /// <summary>
        /// These punctuation bytes are kept inside words only when delCaracInterdit is false; bytes
        /// above 127 never reach this check.
        /// </summary>
        private const string charactersInterdit = "&~\"#'{([-|`\\^@)]=+}¨$£*µ%!§:/;.,?<>²‘’";
        /// <summary>
        /// Holds the result of charactereValide for the previous byte, so that a '.' or ',' after a
        /// digit stays inside a number such as 3.14.
        /// </summary>
        private byte? charactereAvant;
        private readonly List<string> motsCreux;
        private readonly List<string> motsAIndexer;
        public BRIDATOPrepareTextPourIndexation()
        {
            motsCreux = chargeMotsCreux();
            motsAIndexer = new List<string>();
        }

        /// <summary>
        /// Retourne le contenu des mots du fichier spécifié pour une indexation.
        /// </summary>
        /// <param name="sNomFichier">Nom complet du fichier à indexer.</param>
        /// <param name="delCaracInterdit">True si les caractères interdits doivent être modifiés en espace, Faux si le caractere sera garder tel quel.</param>
        public string[] getContenuPourIndexation(string sNomFichier, bool delCaracInterdit)
        {
            FileInfo fichierInfo = new FileInfo(sNomFichier);

            if (!fichierInfo.Exists)
            {
                System.Console.WriteLine("Fichier " + fichierInfo.FullName + " introuvable.");
                return new string[0];
            }

            byte[] contenu;

            // motsAIndexer is shared with ajouteMot, so it is emptied before each file.
            motsAIndexer.Clear();
            try
            {
                contenu = File.ReadAllBytes(fichierInfo.FullName);

                StringBuilder currentMot = new StringBuilder();

                foreach (byte charChoisit in contenu)
                {
                    byte charValide = charactereValide(charChoisit, delCaracInterdit);
                    // Any byte mapped to a space ends the current word; the empty words left by
                    // consecutive separators are dropped by ajouteMot.
                    if (charValide == 32)
                    {
                        ajouteMot(currentMot.ToString());
                        currentMot.Clear();
                    }
                    else
                    {
                        // The original byte is appended, and Convert.ToChar maps it to the char
                        // with the same code, e.g. 233 becomes 'é'.
                        currentMot.Append(Convert.ToChar(charChoisit));
                    }
                    charactereAvant = charValide;
                }

                // The last word has no trailing separator, so it is flushed here.
                ajouteMot(currentMot.ToString());
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erreur de lecture du fichier " + fichierInfo.FullName + " : " + e.Message);
            }
            // Duplicates are removed only at this point; if reading fails, the list stays empty
            // and an empty array is returned.
            return motsAIndexer.Distinct().ToArray();
        }

        /// <summary>
        /// Ajoute le mot a la collection de mots à indexer si le mot est valident.
        /// </summary>
        private void ajouteMot(string unMot)
        {
            // Empty strings and one-letter words such as "a" or "l" are never indexed.
            if (unMot.Trim().Length<=1)
            {
                return;
            }

            // The stop words are stored in lowercase too, so lowercasing here lets the lookup
            // match them; otherwise the comparison is exact.
            unMot = unMot.ToLower();
            if (motsCreux.Contains(unMot))
            {
                return;
            }

            motsAIndexer.Add(unMot);
        }
        private List<string> chargeMotsCreux()
        {
            List<string> motsCreux = new List<string>();

            // The name is relative, so the file is looked up in the current working directory.
            FileInfo fichierMotsCreux = new FileInfo("MotsCreux.TXT");

            if (!fichierMotsCreux.Exists)
            {
                System.Console.WriteLine("Fichier " + fichierMotsCreux.FullName + " introuvable, aucun mots creux pris en charge.");
                return motsCreux;
            }

            byte[] contenu;

            try
            {
                contenu = File.ReadAllBytes(fichierMotsCreux.FullName);

                StringBuilder currentMot = new StringBuilder();

                foreach (byte charChoisit in contenu)
                {
                    // Both CR and LF end a line, so CRLF yields an empty word that the length
                    // check skips. A last line without a trailing newline is added after the loop.
                    if (charChoisit==13 || charChoisit==10)
                    {
                        if (currentMot.Length>0)
                        {
                            motsCreux.Add(currentMot.ToString().ToLower());
                        }
                        currentMot.Clear();
                    }
                    else
                    {
                        currentMot.Append(Convert.ToChar(charChoisit));
                    }
                }
                if (currentMot.Length>0)
                {
                    motsCreux.Add(currentMot.ToString().ToLower());
                }

            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erreur lors de la lecture du fichier " + fichierMotsCreux.FullName + " : " + e.Message);
            }
            return motsCreux;
        }
        private byte charactereValide(byte charact, bool delCaracInterdit)
        {
            byte charValide = charact;
            /* Conserve les chiffres */
            if (charact > 47 && charact < 58)
            {
                return charValide;
            }
            /* Conserve le texte majuscule et sans les caracteres interdits */
            if (charact > 64 && charact < 91)
            {
                return charValide;
            }
            /* Conserve le texte minuscule et sans les caracteres interdits */
            if (charact > 96 && charact < 123)
            {
                return charValide;
            }

            // A '.' (46) or ',' (44) stays in the word only right after a digit: in "3,5" the
            // comma is kept, while "fin." gives the word "fin".
            if (charactereAvant != null)
            {
                if (charact == 46 || charact == 44)
                {
                    if (charactereAvant > 47 && charactereAvant < 58)
                    {
                        return charValide;
                    }
                }
            }


            // Byte 146 becomes a separator, even though other bytes above 127 are kept.
            if (charact == 146)
            {
                return 32;
            }

            // All other non-ASCII bytes count as word characters, whatever they encode.
            if (charact > 127)
            {
                return charValide;
            }


            if (!delCaracInterdit && charactersInterdit.IndexOf((char)charact) != -1)
            {
                return charValide;
            }

            // Everything else below 128, including space, tab, CR, LF and other control bytes,
            // becomes a separator.
            charValide = 32;
            return charValide;
        }

        /// <summary>
        /// Exporte les mots dans le fichier spécifié.
        /// </summary>
        public void exportMots(string[] mots, string fichierResultat)
        {
            // Each word takes one extra byte for its trailing space, plus one final zero byte:
            // ["ab","cde"] gives 3 + 4 + 1 = 8 bytes.
            int longueurEnreg = mots.Select(T => T.Length + 1).Sum() + 1;
            byte[] briqueEnreg = new byte[longueurEnreg];

            int indiceMot = 0;
            int indiceEnreg = 0;

            foreach (string mot in mots)
            {
                for (indiceMot = 0; indiceMot < mot.Length; indiceMot++)
                {
                    // The cast keeps the low 8 bits, which round-trips chars that were built from
                    // single bytes.
                    briqueEnreg[indiceMot + indiceEnreg] = (byte)mot[indiceMot];
                }
                briqueEnreg[indiceMot + indiceEnreg] = 32;
                indiceEnreg += indiceMot + 1;
            }
            // An empty array yields a file that holds only this zero byte.
            briqueEnreg[longueurEnreg - 1] = 00;

            // FileMode.Create replaces any existing file of that name.
            using (FileStream outFile = new FileStream(fichierResultat, FileMode.Create))
            {
                outFile.Write(briqueEnreg, 0, longueurEnreg);
            }
        }
    }
}

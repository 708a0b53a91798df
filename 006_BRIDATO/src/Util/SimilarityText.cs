/*
 * Scores texts by word overlap with a reference text, as percentages. Each text is upper-cased,
 * has CRLF replaced by spaces, and is split on single spaces into word counts. For every reference
 * word the count gap is summed, a missing word counting fully, and the score is 1 minus that sum
 * over the reference word total, times 100, rounded to 2 decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace BRIDATO.Util
{
    public static class SimilarityText
    {
        /// <summary>
        /// Calcule le taux de RESSEMBLANCE entre 2 textes
        /// </summary>
        public static Double[] compareText(string referenceText, params string[] texts)
        {
            int nbtexts =texts.Count();
            Double[] tabresult = new Double[nbtexts];

            Dictionary<string, int>[] tabtextdico = new Dictionary<string, int>[nbtexts];
      
            int nbref = 0;
            Double ress = 0;
            int diff = 0;

            // Split always yields at least one element, even for an empty string, so nbref is
            // never zero. Repeated spaces produce empty words that are counted too.
            string[] tabref = referenceText.Replace("\r\n", " ").ToUpper().Split(' ').ToArray();
            nbref = tabref.Count();

            Dictionary<string, int> dicoref = tabref.GroupBy(X => X).ToDictionary(key => key.Key, val => val.Count());

            for (int i = 0; i < nbtexts; i++)
            {
                string[] tabtext = texts[i].Replace("\r\n", " ").ToUpper().Split(' ').ToArray();
                tabtextdico[i] = tabtext.GroupBy(X => X).ToDictionary(key => key.Key, val => val.Count());
                diff = 0;
                ress = 0;

                // Only reference words are checked, so extra words in a text do not lower its
                // score.
                foreach (KeyValuePair<string, int> pair in dicoref)
                {
                    if (tabtextdico[i].Keys.Contains(pair.Key))
                    {
                        diff =diff + Math.Abs(tabtextdico[i][pair.Key] - dicoref[pair.Key]);
                    }
                    else
                    {
                        diff = diff + pair.Value;
                    }

                }

                // Example: reference "A B A" (3 words) against "A C" gives diff |1-2| + 1 = 2 and
                // a score of 33.33. A text with far more copies of a word can push diff past
                // nbref, making the result negative.
                ress = 1 - (Convert.ToDouble(diff) / Convert.ToDouble(nbref));
                tabresult[i] = Math.Round((ress * 100), 2);
            }
            return tabresult;
        }
    }
}

/*
 * Splits one OCR document into separate invoice documents. Decoupe first files each page under the
 * supplier identifier from its classification when confidence is high enough, and treats the other
 * pages as suspects. A suspect joins an existing group, or forms a chain with other suspects, when
 * its page-number word matches theirs under isSameTexteSameRegionIdRegex, which uses getIdRegeEx
 * to compare the word's format. Each group is then cut into invoices by following page numbers 1,
 * 2, 3 and so on, taken from the classification or from getNumeroPage. Each invoice becomes an
 * OCRDocument holding the matching pages, ordered by its first page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using static BRIDATO.Util.ACDOCR;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {
        /// <summary>
        /// Widens each word's box by 150 units on each side horizontally and by 200 above and
        /// below, then tests for overlap. E.g. a word from 100 to 150 gives -50..300 and one from
        /// 350 to 400 gives 200..550, so they meet. With parColonne both boxes get top 10 and
        /// height 10, so only the horizontal position decides.
        /// </summary>
        internal static bool IsSameTexteSameRegion(positionMot mot1, positionMot mot2, bool parColonne = false)
        {
            // A missing word or missing text never counts as the same region.
            if (mot1 == null || mot1.text == null || mot2 == null || mot2.text == null)
            {
                return false;
            }
            Rectangle rectangle = new Rectangle(mot1.left - 150, parColonne ? 10 : (mot1.top - 200), mot1.right - mot1.left + 300, parColonne ? 10 : (mot1.bottom - mot1.top + 400));
            Rectangle rectangle2 = new Rectangle(mot2.left - 150, parColonne ? 10 : (mot2.top - 200), mot2.right - mot2.left + 300, parColonne ? 10 : (mot2.bottom - mot2.top + 400));
            if (rectangle.IntersectsWith(rectangle2))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Two page-number words match when they have the same getIdRegeEx format and each edge of
        /// mot2 lies within 15% of the same edge of mot1, using integer division. E.g. mot1.left
        /// 1000 allows mot2.left from 850 to 1150, while top 40 allows only 34 to 46, so the window
        /// narrows near the page origin. mot1 is the base, so swapping the arguments can change the
        /// answer.
        /// </summary>
        public static bool isSameTexteSameRegionIdRegex(TALRAVEX.BRIDATOTalravex.positionMot mot1, TALRAVEX.BRIDATOTalravex.positionMot mot2)
        {
            bool result = false;
            int tolerance = 15;
            try
            {
                int leftMax = mot1.left + mot1.left * tolerance / 100;
                int leftMin = mot1.left - mot1.left * tolerance / 100;
                int topMax = mot1.top + mot1.top * tolerance / 100;
                int topMin = mot1.top - mot1.top * tolerance / 100;
                int rightMax = mot1.right + mot1.right * tolerance / 100;
                int rightMin = mot1.right - mot1.right * tolerance / 100;
                int bottomMax = mot1.bottom + mot1.bottom * tolerance / 100;
                int bottomMin = mot1.bottom - mot1.bottom * tolerance / 100;
                int left = mot2.left;
                int top = mot2.top;
                int right = mot2.right;
                int bottom = mot2.bottom;
                if (TALRAVEX.BRIDATOTalravex.getIdRegeEx(mot1.text) == TALRAVEX.BRIDATOTalravex.getIdRegeEx(mot2.text) && left <= leftMax && left >= leftMin && top <= topMax && top >= topMin && right <= rightMax && right >= rightMin && bottom <= bottomMax && bottom >= bottomMin)
                {
                    result = true;
                }
            }
            catch
            {
                // Any exception during the comparison, such as Regex.IsMatch throwing on a null
                // text, counts as no match.
                result = false;
            }
            // The literal text "null" marks a page where no page-number word was found, and such
            // words never match, not even each other.
            if (mot1.text == "null" || mot2.text == "null")
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Tests every pattern in order and keeps the last one that matches, so the later, more
        /// specific formats override the generic ones, and 0 means none matched. E.g. "Page 2/5"
        /// matches 9, 8, 10 and 2 and gives 2, while "Page : 2/5" fails 10 and 2 because of the
        /// colon and gives 1.
        /// </summary>
        public static int getIdRegeEx(string info)
        {
            int result = 0;
            if (Regex.IsMatch(info, "([0-9]+[\\s]*[/][\\s]*[0-9]+){1}"))
            {
                result = 9;
            }
            if (Regex.IsMatch(info, "([0-9]+[/][0-9]+){1}"))
            {
                result = 8;
            }
            if (Regex.IsMatch(info, "([Pp](age|AGE)[s|S]?)[\\s]*(([0-9]+)){1}"))
            {
                result = 10;
            }
            if (Regex.IsMatch(info, "([Pp](age|AGE)[s|S]?[\\s]*[:])[\\s]*(([0-9]+[\\s]*[/][\\s]*[0-9]+)){1}"))
            {
                result = 1;
            }
            if (Regex.IsMatch(info, "([Pp](age|AGE)[s|S]?)[\\s]*(([0-9]+[\\s]*[/][\\s]*[0-9]+)){1}"))
            {
                result = 2;
            }
            if (Regex.IsMatch(info, "([Pp](age|AGE)[s|S]?[\\s]*[:])[\\s]*(([0-9]+[\\s]*(sur|SUR)[\\s]*[0-9]+)){1}"))
            {
                result = 3;
            }
            if (Regex.IsMatch(info, "([Pp](age|AGE)[s|S]?[\\s]*)[\\s]*(([0-9]+[\\s]*(sur|SUR)[\\s]*[0-9]+)){1}"))
            {
                result = 4;
            }
            if (Regex.IsMatch(info, "([Pp](age|AGE)[s|S]?[\\s]*[:])[\\s]*(([0-9]+[\\s]*(de|DE)[\\s]*[0-9]+)){1}"))
            {
                result = 5;
            }
            if (Regex.IsMatch(info, "([Pp](age|AGE)[s|S]?)[\\s]*(([0-9]+[\\s]*(de|DE)[\\s]*[0-9]+)){1}"))
            {
                result = 6;
            }
            if (Regex.IsMatch(info, "([Pp](age|AGE)[s|S]?)\\s*[nN]\\s*°\\s*(([0-9]+\\s*(/|sur|SUR)\\s*[0-9]+)){1}"))
            {
                result = 7;
            }
            return result;
        }

        /// <summary>
        /// True for "1/1", "1 / 1", "1 de 1" or "1 sur 1" in any case, with no digit directly
        /// before or after, so "11/1" and "1/12" do not count.
        /// </summary>
        private static bool estPageUnique(string texte)
        {
            return Regex.IsMatch(texte.ToLower(), "(?<![0-9])1(/| / | de | sur )1(?![0-9])");
        }

        /// <summary>
        /// Returns the first run of digits, so "Page 3/7" gives 3. Empty text, "null", text with no
        /// digits, or a number too large for int gives 0.
        /// </summary>
        public static int getNumeroPage(string regExTexte)
        {
            if (regExTexte != "" && regExTexte != "null" && int.TryParse(Regex.Match(regExTexte, "[0-9]+").Value, out int result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Returns the second run of digits, so "Page 3/7" gives 7, and text with fewer than two
        /// numbers gives 0.
        /// </summary>
        public static int getMaxPage(string regExTexte)
        {
            if (regExTexte != "" && regExTexte != "null")
            {
                MatchCollection matchCollection = Regex.Matches(regExTexte, "[0-9]+");
                if (matchCollection.Count > 1 && int.TryParse(matchCollection[1].Value, out int result))
                {
                    return result;
                }
            }
            return 0;
        }

        /// <summary>
        /// Groups hold page numbers (numeroPage) as strings, and each Jointer ties one page to its
        /// page-number word, its identifier and its page number within its invoice. Pages need
        /// distinct numeroPage values, because the dictionaries below use Add, which throws on a
        /// repeated key.
        /// </summary>
        public static OCRDocument[] Decoupe(OCRDocument monDoc)
        {
            new TALRAVEX.BRIDATOTalravex(true);
            List<TALRAVEX.BRIDATOTalravex.Jointer> jointers = new List<TALRAVEX.BRIDATOTalravex.Jointer>();
            List<List<string>> groupes = new List<List<string>>();
            List<int> lesSuspicieux = new List<int>();
            Dictionary<int, string> classesParPage = new Dictionary<int, string>();
            Dictionary<int, string> classesSures = new Dictionary<int, string>();
            OCRPage[] pages = monDoc.pages;
            // Pages are read in order, so when a medium-confidence page is checked, classesSures
            // holds only the earlier pages.
            foreach (OCRPage page in pages)
            {
                TALRAVEX.BRIDATOTalravex.Jointer jointer = new TALRAVEX.BRIDATOTalravex.Jointer();
                jointer.idDeDecoupage = page.numeroPage;
                // Every page keeps its page-number word: a suspect is matched against the first
                // page of each supplier group by it.
                TALRAVEX.BRIDATOTalravex.positionMot motPage = getInfoNumPage(page.caracteres, jointer.idDeDecoupage)[0];
                // The text "null" means the first search found nothing, so the fallback search is
                // tried.
                if (motPage.text == "null")
                {
                    motPage = getInfoNumPageRattrapage(page.caracteres, jointer.idDeDecoupage)[0];
                }
                jointer.leMot = motPage;
                // Above 90 the identifier is taken as sure, and the page can anchor its group.
                if (page.informationsFacture != null && page.informationsFacture.confidenceSiren > 90)
                {
                    jointer.classe = page.informationsFacture.siren;
                    jointer.leNumDePage = page.informationsFacture.page;
                    jointer.classeConfidence = page.informationsFacture.confidenceSiren;
                    classesParPage.Add(page.numeroPage, page.informationsFacture.siren);
                    classesSures.Add(page.numeroPage, page.informationsFacture.siren);
                }
                else if (page.informationsFacture != null && page.informationsFacture.confidenceSiren > 49 && classesSures.Any((KeyValuePair<int, string> X) => X.Value != null && X.Value == page.informationsFacture.siren))
                {
                    // Above 49 the identifier is accepted only if an earlier sure page had the
                    // same one. The page joins that group but is not added to classesSures, so it
                    // anchors no later page.
                    classesParPage.Add(page.numeroPage, page.informationsFacture.siren);
                    jointer.classe = page.informationsFacture.siren;
                    jointer.leNumDePage = page.informationsFacture.page;
                    jointer.classeConfidence = page.informationsFacture.confidenceSiren;
                }
                else
                {
                    // Every other page is a suspect with no class. Its page number within the
                    // invoice comes from the digits of its page-number word, or 0 if there are
                    // none.
                    jointer.classe = "null";
                    jointer.leNumDePage = getNumeroPage(motPage.text);
                    lesSuspicieux.Add(page.numeroPage);
                    classesParPage.Add(page.numeroPage, "null");
                }
                jointer.lesCaracteres = page.caracteres;
                jointers.Add(jointer);
            }
            // Pages that share an identifier form one group. Suspects are left out, so a group
            // left with no page, such as the suspects' "null" entries, is dropped.
            foreach (IGrouping<string, KeyValuePair<int, string>> groupe in from X in classesParPage
                                                                            group X by X.Value)
            {
                List<string> pagesDuGroupe = new List<string>();
                foreach (KeyValuePair<int, string> entree in groupe)
                {
                    if (!lesSuspicieux.Contains(entree.Key))
                    {
                        pagesDuGroupe.Add(entree.Key.ToString());
                    }
                }
                if (pagesDuGroupe.Count != 0)
                {
                    groupes.Add(pagesDuGroupe);
                }
            }
            // Each suspect is compared only with the first page of every group, so suspects added
            // here never serve as references.
            for (int i = 0; i < lesSuspicieux.Count; i++)
            {
                TALRAVEX.BRIDATOTalravex.Jointer suspect = new TALRAVEX.BRIDATOTalravex.Jointer();
                suspect = jointers.Find((TALRAVEX.BRIDATOTalravex.Jointer x) => x.idDeDecoupage == lesSuspicieux[i]);
                foreach (List<string> groupePages in groupes)
                {
                    TALRAVEX.BRIDATOTalravex.Jointer reference = new TALRAVEX.BRIDATOTalravex.Jointer();
                    int pageNumber = Convert.ToInt32(groupePages.First());
                    reference = jointers.Find((TALRAVEX.BRIDATOTalravex.Jointer x) => x.idDeDecoupage == pageNumber);
                    // A suspect matching several groups is added to each, and i is stepped back
                    // once, when it leaves the list.
                    if (reference.leMot != null && TALRAVEX.BRIDATOTalravex.isSameTexteSameRegionIdRegex(suspect.leMot, reference.leMot))
                    {
                        groupePages.Add(suspect.idDeDecoupage.ToString());
                        if (lesSuspicieux.Remove(suspect.idDeDecoupage))
                            i--;
                    }
                }
            }
            // Remaining suspects are chained among themselves: each one not marked "1 of 1"
            // collects the later suspects whose page-number word matches its own. The bound is
            // Count - 1 because the last suspect has nothing after it to collect.
            for (int i = 0; i < lesSuspicieux.Count - 1; i++)
            {
                List<string> sequence = new List<string>();
                TALRAVEX.BRIDATOTalravex.Jointer courant = new TALRAVEX.BRIDATOTalravex.Jointer();
                courant = jointers.Find((TALRAVEX.BRIDATOTalravex.Jointer x) => x.idDeDecoupage == lesSuspicieux[i]);
                sequence.Add(courant.idDeDecoupage.ToString());
                if (!estPageUnique(courant.leMot.text))
                {
                    // With no match yet, only the next 10 suspects are scanned, and after the
                    // first match the window grows to 15 positions past i. Matches leave the list
                    // and j steps back, so positions count only the suspects that remain.
                    for (int j = i + 1; j < lesSuspicieux.Count && ((sequence.Count >= 2 || j <= i + 10) && j <= i + 15); j++)
                    {
                        TALRAVEX.BRIDATOTalravex.Jointer suivant = new TALRAVEX.BRIDATOTalravex.Jointer();
                        suivant = jointers.Find((TALRAVEX.BRIDATOTalravex.Jointer x) => x.idDeDecoupage == lesSuspicieux[j]);
                        // While the run is still short, any text whose page number is 1 is taken as the
                        // start of another invoice and ends the search, as is a "1 of 1" marker at
                        // any length.
                        if ((getNumeroPage(suivant.leMot.text) == 1 && sequence.Count < 2) || estPageUnique(suivant.leMot.text))
                        {
                            break;
                        }
                        // Each candidate is compared with the run's first page, not with the page
                        // added last.
                        if (TALRAVEX.BRIDATOTalravex.isSameTexteSameRegionIdRegex(courant.leMot, suivant.leMot) && courant.leMot.text != "null")
                        {
                            // E.g. with suspects [4, 5, 6] where 5 matches 4, 5 is removed and j
                            // goes back to 1, so the next step tests 6 at the same index.
                            sequence.Add(suivant.idDeDecoupage.ToString());
                            lesSuspicieux.Remove(suivant.idDeDecoupage);
                            j--;
                        }
                    }
                    // A run of two or more pages becomes a group, and its first page leaves the
                    // suspect list. A lone first page stays a suspect and ends up on its own
                    // below.
                    if (sequence.Count > 1)
                    {
                        groupes.Add(sequence);
                        lesSuspicieux.Remove(courant.idDeDecoupage);
                        i--;
                    }
                }
            }
            // Suspects still unmatched become single-page groups.
            foreach (int pageIsolee in lesSuspicieux)
            {
                List<string> pageSeule = new List<string>();
                pageSeule.Add(pageIsolee.ToString());
                groupes.Add(pageSeule);
            }
            List<List<TALRAVEX.BRIDATOTalravex.Jointer>> groupesJointers = new List<List<TALRAVEX.BRIDATOTalravex.Jointer>>();
            // Ids are turned back into Jointer objects by matching their string form.
            for (int g = 0; g < groupes.Count; g++)
            {
                List<string> ids = groupes[g];
                List<TALRAVEX.BRIDATOTalravex.Jointer> jointersDuGroupe = new List<TALRAVEX.BRIDATOTalravex.Jointer>();
                foreach (string idPage in ids)
                {
                    TALRAVEX.BRIDATOTalravex.Jointer jointerTrouve = jointers.Find((TALRAVEX.BRIDATOTalravex.Jointer x) => x.idDeDecoupage.ToString() == idPage);
                    jointersDuGroupe.Add(jointerTrouve);
                }
                groupesJointers.Add(jointersDuGroupe);
            }
            List<List<string>> decoupage = new List<List<string>>();
            List<string> facture = new List<string>();
            // One group can hold several invoices from the same supplier, so it is cut into runs
            // of consecutive page numbers.
            foreach (List<TALRAVEX.BRIDATOTalravex.Jointer> groupeJointers in groupesJointers)
            {
                facture = new List<string>();
                List<TALRAVEX.BRIDATOTalravex.Jointer> jointersTries = groupeJointers;
                TALRAVEX.BRIDATOTalravex.Jointer maRef = new TALRAVEX.BRIDATOTalravex.Jointer();
                if (jointersTries.Count == 1)
                {
                    facture.Add(jointersTries[0].idDeDecoupage.ToString());
                    decoupage.Add(facture);
                    continue;
                }
                int restants = jointersTries.Count;
                // Sorting by page number within the invoice and then by page id makes each First
                // and FirstOrDefault below pick the earliest page with that number. E.g. pages 10
                // to 14 numbered 1, 2, 3, 1, 2 give the invoices [10, 11, 12] and then [13, 14].
                jointersTries = (from X in jointersTries
                                 orderby X.leNumDePage, X.idDeDecoupage
                                 select X).ToList();
                while (restants > 0)
                {
                    facture = new List<string>();
                    maRef = (from X in jointersTries
                             where X.leNumDePage == 1
                             select X).FirstOrDefault();
                    // With no page numbered 1 left, each remaining page becomes its own invoice,
                    // and restants falls to 0, which ends the loop.
                    if (maRef == null || maRef.leNumDePage == 0)
                    {
                        foreach (TALRAVEX.BRIDATOTalravex.Jointer jointerSeul in jointersTries)
                        {
                            facture = new List<string>();
                            facture.Add(jointerSeul.idDeDecoupage.ToString());
                            decoupage.Add(facture);
                            restants--;
                        }
                        continue;
                    }
                    // The run continues while a page numbered one more than the current one
                    // exists. A gap ends it, and the later pages wait for the next page numbered
                    // 1.
                    while (jointersTries.Any((TALRAVEX.BRIDATOTalravex.Jointer X) => X.leNumDePage == maRef.leNumDePage + 1))
                    {
                        facture.Add(maRef.idDeDecoupage.ToString());
                        jointersTries.Remove(maRef);
                        restants--;
                        maRef = (from X in jointersTries
                                 where X.leNumDePage == maRef.leNumDePage + 1
                                 select X).First();
                    }
                    // The last page of the run, which has no successor, closes the invoice.
                    facture.Add(maRef.idDeDecoupage.ToString());
                    jointersTries.Remove(maRef);
                    decoupage.Add(facture);
                    restants--;
                }
            }
            decoupage = decoupage.Distinct().ToList();
            List<OCRDocument> documents = new List<OCRDocument>();
            foreach (List<string> liste in decoupage)
            {
                OCRDocument document = new OCRDocument();
                List<OCRPage> pagesDuDocument = new List<OCRPage>();
                for (int i = 0; i < liste.Count; i++)
                {
                    List<OCRPage> toutesLesPages = monDoc.pages.ToList();
                    // Each id is looked up among the original document's pages. The page's
                    // informationsFacture.page is then set to the page number used for splitting,
                    // and a classification object is created first if the page had none.
                    OCRPage pageDeLaFacture = toutesLesPages.Find((OCRPage X) => X.numeroPage == Convert.ToInt32(liste[i]));
                    if (pageDeLaFacture.informationsFacture == null)
                    {
                        pageDeLaFacture.informationsFacture = new Classfication();
                    }
                    pageDeLaFacture.informationsFacture.page = (from x in jointers.Where((TALRAVEX.BRIDATOTalravex.Jointer x) => x.idDeDecoupage == pageDeLaFacture.numeroPage)
                                                                select x.leNumDePage).FirstOrDefault();
                    pagesDuDocument.Add(pageDeLaFacture);
                }
                document.pages = pagesDuDocument.ToArray();
                document.file = monDoc.file;
                documents.Add(document);
            }
            // Every invoice holds at least one page, so pages[0] exists, and the invoices are
            // ordered by the number of their first page.
            documents = (from X in documents
                         orderby X.pages[0].numeroPage
                         select X).ToList();
            return documents.ToArray();
        }
    }
}

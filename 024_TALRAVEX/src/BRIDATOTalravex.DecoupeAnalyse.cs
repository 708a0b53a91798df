/*
 * Splits the pages of one analysed OCR document into separate documents. getDocumentAnalye runs
 * the Talravex analysis on each OCR page alone and records, for each page, a sequential idPage,
 * the invoice information and the page-number word with its page number and page count.
 * DecoupeDocumentAnalyse then groups those pages by shared piece text, page-number word and
 * neighbouring idPage. DecoupeDocumentAnalysePonderation groups them by third-party account and
 * piece text, then by a weighted score. Both methods move pages out of a working list as they are
 * grouped, turn every leftover page into a one-page document, and finally sort the pages of each
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BRIDATO;
using BRIDATO.Util;
using static BRIDATO.Util.ACDOCR;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {
        /// <summary>
        /// documentAnalyse est decoupee pour obtenir differant document analyse
        /// </summary>
        /// <param name="documentAnalyse"></param>
        public static DocumentAnalyse[] DecoupeDocumentAnalyse(DocumentAnalyse documentAnalyse, bool regroupementAggressif = false, bool regroupementTresAggressif = false)
        {
            try
            {
                // Collects the output: Step 1 groups first, then groups from the optional passes,
                // then one-page documents for whatever is left.
                List<DocumentAnalyse> documentsAnalysesFinaux = new List<DocumentAnalyse>();

                // The working list is taken from documentAnalyse.pagesAnalysees without a ToList
                // copy, unlike DecoupeDocumentAnalysePonderation, so every Remove below acts on
                // the list that member returned.
                List<PageAnalysee> listeDesPagesAnalyseesSuspicieuses = documentAnalyse.pagesAnalysees;


                //Step 1
                //Recherche les pages ou certains criteres nous guide à penser qu'il s'agit d'une première page 
                //soit informationNumeroPage avec NumeroPage=1 ou numPiece!!=""
                //Puis NBPageMax==1
                foreach (var itemGrpGID in listeDesPagesAnalyseesSuspicieuses.Where(X => X.motInformationNumeroPage != null && X.facture.Piece != null && !string.IsNullOrEmpty(X.facture.Piece.text)).GroupBy(X => X.facture.Piece.text))
                {
                    // Within one piece text, only pages with a page count of 1 and a non-zero
                    // nbocrfin are kept, grouped by the page-number word's text, and only groups
                    // of two or more go on. Example: three such pages with piece text A and the
                    // same word form one group, while a fourth with a different word is skipped.
                    // GroupBy reads its whole source on the first step, so removing pages from the
                    // working list inside these loops does not disturb the enumeration.
                    foreach (var itemGrp in itemGrpGID.Where(X => X.pageMax == 1 && X.motInformationNumeroPage != null && X.motInformationNumeroPage.nbocrfin != 0).GroupBy(X => X.motInformationNumeroPage.text).Where(X => X.Count() > 1))
                    {
                        DocumentAnalyse documentsAnalysesTmp = new DocumentAnalyse();

                        foreach (var itemp in itemGrp)
                        {
                            // A page is added when its OCR page number is zero or negative, or
                            // when no page with the same idPage is in the group yet.
                            if (itemp.ocrPage.numeroPage <= 0 || !documentsAnalysesTmp.pagesAnalysees.Any(X => X.idPage.Equals(itemp.idPage)))
                            {
                                documentsAnalysesTmp.pagesAnalysees.Add(itemp);
                            }
                        }

                        // A group left with fewer than two pages is dropped, and its pages stay in
                        // the working list for the later passes and the one-page fallback.
                        if (documentsAnalysesTmp.pagesAnalysees.Count >= 2)
                        {
                            //retir de la liste des page suspicieuses
                            foreach (var iteml in documentsAnalysesTmp.pagesAnalysees)
                            {
                                listeDesPagesAnalyseesSuspicieuses.Remove(iteml);
                            }

                            // isRegroupe marks documents built from several pages; the one-page
                            // fallback at the end sets it under its own rule.
                            documentsAnalysesTmp.isRegroupe = true;
                            documentsAnalysesFinaux.Add(documentsAnalysesTmp);
                        }
                    }
                }


                //continu de la decoupe mais avec regroupe aggressif.
                //pas besion d'optimiser prendre logique vue en ligne toujours faire plus simple
                if (!regroupementTresAggressif && regroupementAggressif)
                {
                    //Recherche les pages ou certains critères laisse penser qu'il s'agit d'une suite de pagination
                    //soit informationNumeroPage avec numeroPage
                    foreach (var itemresults in documentsAnalysesFinaux)
                    {
                        // Count is read on each turn, so pages appended to this group during the
                        // search are visited as bases too and the chain can grow from them.
                        for (int i = 0; i < itemresults.pagesAnalysees.Count; i++)
                        {

                            PageAnalysee pageSuspicieuse = null;

                            //Si page unique on fait pas
                            if (itemresults.pagesAnalysees[i].pageMax == 1)
                            {
                                continue;
                            }

                            // These two values describe the page reached so far; after each match
                            // they move to the matched page, so the next lookup is one id further
                            // in the same direction.
                            int suspIdPage = itemresults.pagesAnalysees[i].idPage;
                            int suspicieuxCurrentpageNumber = itemresults.pagesAnalysees[i].ocrPage.numeroPage;

                            // step is -1 for the backward search and 1 for the forward one; adding
                            // 2 after a miss turns -1 into 1 and 1 into 3, which ends the loop. A
                            // continue in a do-while jumps straight to the while test, so after a
                            // match step is unchanged and the search repeats in the same
                            // direction. Example: base idPage 5 shows page 3; idPage 4 showing
                            // page 2 matches, then idPage 3 is tried with step still -1.
                            long step = -1;
                            do
                            {
                                // Only pages still in the working list and carrying a page-number
                                // word are found by idPage, so a page already moved into a group
                                // is never found again.
                                pageSuspicieuse = listeDesPagesAnalyseesSuspicieuses.Where(X => X.motInformationNumeroPage != null && X.idPage == suspIdPage + step).FirstOrDefault();
                                if (pageSuspicieuse != null)
                                {
                                    // Pagination test: same page count, and a displayed number
                                    // that differs from the current one by exactly step; for
                                    // example, current page 3 with step -1 expects page 2.
                                    if (itemresults.pagesAnalysees[i].motInformationNumeroPage != null && pageSuspicieuse.motInformationNumeroPage != null && pageSuspicieuse.pageMax == itemresults.pagesAnalysees[i].pageMax && suspicieuxCurrentpageNumber + step == pageSuspicieuse.ocrPage.numeroPage)
                                    {
                                        // The candidate joins only if it is not already in this
                                        // group and isSameTexteSameRegionIdRegex accepts the two
                                        // page-number words.
                                        if (!itemresults.pagesAnalysees.Any(X => X.idPage.Equals(pageSuspicieuse.idPage)) && isSameTexteSameRegionIdRegex(itemresults.pagesAnalysees[i].motInformationNumeroPage, pageSuspicieuse.motInformationNumeroPage))
                                        {
                                            itemresults.pagesAnalysees.Add(pageSuspicieuse);
                                            listeDesPagesAnalyseesSuspicieuses.Remove(pageSuspicieuse);

                                            suspIdPage = pageSuspicieuse.idPage;
                                            suspicieuxCurrentpageNumber = pageSuspicieuse.ocrPage.numeroPage;

                                            continue;
                                        }
                                    }

                                    // When the pagination test fails, an equal non-blank piece
                                    // text on both pages also makes the candidate join;
                                    // string.Equals compares ordinally and is case-sensitive.
                                    if (!string.IsNullOrWhiteSpace(pageSuspicieuse.facture?.Piece?.text))
                                    {
                                        if (!string.IsNullOrWhiteSpace(itemresults.pagesAnalysees[i].facture?.Piece?.text) && pageSuspicieuse.facture.Piece.text.Equals(itemresults.pagesAnalysees[i].facture.Piece.text))
                                        {
                                            itemresults.pagesAnalysees.Add(pageSuspicieuse);
                                            listeDesPagesAnalyseesSuspicieuses.Remove(pageSuspicieuse);

                                            suspIdPage = pageSuspicieuse.idPage;
                                            suspicieuxCurrentpageNumber = pageSuspicieuse.ocrPage.numeroPage;

                                            continue;
                                        }
                                    }
                                }

                                //step sauter une page.
                                step = step + 2;
                            } while (step < 2);
                        }
                    }

                    //on recupere les page trouvés
                    //Si c'est la fin ou que la page n'a pas ete trouvee dans la liste des suspicieux
                    //on ajoute avec les page.

                    //prendre la page suivante à la page 0.
                    for (int i = 0; i < listeDesPagesAnalyseesSuspicieuses.Count - 1;)
                    {
                        // Only pages that were not grouped earlier are used as a base. The bound
                        // Count - 1 leaves the last page unused as a base.
                        PageAnalysee pageAnalyseeBase = listeDesPagesAnalyseesSuspicieuses[i];

                        //Si page unique on fait pas
                        if (pageAnalyseeBase.pageMax == 1)
                        {
                            i++;
                            continue;
                        }

                        // The chain starts at the base page and only looks forward, one idPage at
                        // a time. Each candidate is compared with the base page's page-number
                        // word, page count and piece text, not with the previous link; only the
                        // expected number moves along.
                        int suspIdPage = pageAnalyseeBase.idPage;
                        int suspicieuxCurrentpageNumber = pageAnalyseeBase.ocrPage.numeroPage;
                        PageAnalysee pageSuspicieuse1 = null;

                        // une analysé de documents crée pour les docs suspicieux 
                        DocumentAnalyse documentsAnalysesSuspicieux = new DocumentAnalyse();

                        // Example: base idPage 7 shows page 1 of 3, idPage 8 shows page 2 and
                        // idPage 9 shows page 3, so both join; idPage 10 is then not found and the
                        // loop ends.
                        do
                        {
                            pageSuspicieuse1 = listeDesPagesAnalyseesSuspicieuses.Where(X => X.motInformationNumeroPage != null && X.idPage == suspIdPage + 1).FirstOrDefault();
                            if (pageSuspicieuse1 == null)
                            {
                                //Pas de page a l'emplacement indiqué
                                //visiblement pas de cluster avec cette page l'on passe à l'itération suivante.
                                i++;
                                break;
                            }

                            if (pageAnalyseeBase.motInformationNumeroPage != null && pageSuspicieuse1.motInformationNumeroPage != null && pageSuspicieuse1.pageMax == pageAnalyseeBase.pageMax && suspicieuxCurrentpageNumber + 1 == pageSuspicieuse1.ocrPage.numeroPage)
                            {
                                if (!documentsAnalysesSuspicieux.pagesAnalysees.Any(X => X.idPage.Equals(pageSuspicieuse1.idPage)) && isSameTexteSameRegionIdRegex(pageAnalyseeBase.motInformationNumeroPage, pageSuspicieuse1.motInformationNumeroPage))
                                {
                                    documentsAnalysesSuspicieux.pagesAnalysees.Add(pageSuspicieuse1);
                                    listeDesPagesAnalyseesSuspicieuses.Remove(pageSuspicieuse1);

                                    suspIdPage = pageSuspicieuse1.idPage;
                                    suspicieuxCurrentpageNumber = pageSuspicieuse1.ocrPage.numeroPage;
                                    continue;
                                }
                            }

                            if (!string.IsNullOrWhiteSpace(pageAnalyseeBase.facture?.Piece?.text))
                            {
                                if (!string.IsNullOrWhiteSpace(pageSuspicieuse1.facture?.Piece?.text) && pageSuspicieuse1.facture.Piece.text.Equals(pageAnalyseeBase.facture.Piece.text))
                                {
                                    documentsAnalysesSuspicieux.pagesAnalysees.Add(pageSuspicieuse1);
                                    listeDesPagesAnalyseesSuspicieuses.Remove(pageSuspicieuse1);

                                    suspIdPage = pageSuspicieuse1.idPage;
                                    suspicieuxCurrentpageNumber = pageSuspicieuse1.ocrPage.numeroPage;
                                    continue;

                                }
                            }

                            // Both exits step i forward; when the chain found pages, the decrement
                            // after the loop cancels this step.
                            i++;
                            break;
                        } while (true);

                        // A base that drew no page is not saved; it stays in the list and only i
                        // has advanced. Otherwise the base is added last and removed from the
                        // list.
                        if (documentsAnalysesSuspicieux.pagesAnalysees.Count > 0)
                        {
                            documentsAnalysesSuspicieux.pagesAnalysees.Add(pageAnalyseeBase);
                            listeDesPagesAnalyseesSuspicieuses.Remove(pageAnalyseeBase);
                            // Removing the base slides the next page into its index, and i--
                            // returns i to that index after the i++ made on exit. Example: base at
                            // index 0 groups with two pages, i is 1 at exit and back to 0 here.
                            i--;

                            documentsAnalysesSuspicieux.isRegroupe = true;
                            //on ajoute à la liste des doc un doc qui contient la page numero 1.
                            documentsAnalysesFinaux.Add(documentsAnalysesSuspicieux);
                        }
                    }
                }



                //on sir la recongnition est tres aggressive
                if (regroupementTresAggressif)
                {
                    // In this mode the aggressive pass has not run, so only the Step 1 groups are
                    // extended. Each remaining page is compared with the first page of each group,
                    // whatever its idPage.
                    foreach (var itemresults in documentsAnalysesFinaux)
                    {

                        // Walking the working list from the end means removing index i never
                        // shifts the pages still to be visited.
                        for (int i = listeDesPagesAnalyseesSuspicieuses.Count - 1; i >= 0; i--)
                        {


                            // A page joins when it and the group's first page have page-number
                            // words, the same page count and different displayed numbers, it is
                            // not already in the group, and isSameTexteSameRegionIdRegex accepts
                            // the pair. Otherwise, an equal non-blank piece text with the first
                            // page is enough.
                            if (listeDesPagesAnalyseesSuspicieuses[i].motInformationNumeroPage != null && itemresults.pagesAnalysees[0].motInformationNumeroPage != null && listeDesPagesAnalyseesSuspicieuses[i].pageMax == itemresults.pagesAnalysees[0].pageMax && listeDesPagesAnalyseesSuspicieuses[i].ocrPage.numeroPage != itemresults.pagesAnalysees[0].ocrPage.numeroPage && !itemresults.pagesAnalysees.Any(X => X.idPage.Equals(listeDesPagesAnalyseesSuspicieuses[i].idPage)) && isSameTexteSameRegionIdRegex(itemresults.pagesAnalysees[0].motInformationNumeroPage, listeDesPagesAnalyseesSuspicieuses[i].motInformationNumeroPage))
                            {
                                itemresults.pagesAnalysees.Add(listeDesPagesAnalyseesSuspicieuses[i]);
                                listeDesPagesAnalyseesSuspicieuses.Remove(listeDesPagesAnalyseesSuspicieuses[i]);

                            }
                            else if (!string.IsNullOrWhiteSpace(listeDesPagesAnalyseesSuspicieuses[i].facture?.Piece?.text))
                            {
                                if (!string.IsNullOrWhiteSpace(itemresults.pagesAnalysees[0].facture?.Piece?.text) && listeDesPagesAnalyseesSuspicieuses[i].facture.Piece.text.Equals(itemresults.pagesAnalysees[0].facture.Piece.text))
                                {
                                    itemresults.pagesAnalysees.Add(listeDesPagesAnalyseesSuspicieuses[i]);
                                    listeDesPagesAnalyseesSuspicieuses.Remove(listeDesPagesAnalyseesSuspicieuses[i]);
                                }
                            }

                        }

                    }


                    //on prend tout les doc qui qui restent ce sont les resides du vidange
                    //on fait du tres aggressive
                    //on regroupe page par page.
                    for (int i = 0; i < listeDesPagesAnalyseesSuspicieuses.Count; i++)
                    {
                        // une analysé de documents crée pour les docs suspicieux 
                        DocumentAnalyse documentsAnalysesSuspicieux = new DocumentAnalyse();
                        // Each remaining base page i is tested against every other remaining page
                        // j with the same two rules, walking j from the end so that removals do
                        // not shift the j indices still ahead.
                        for (int j = listeDesPagesAnalyseesSuspicieuses.Count - 1; j >= 0; j--)
                        {
                            if (listeDesPagesAnalyseesSuspicieuses[i].idPage != listeDesPagesAnalyseesSuspicieuses[j].idPage)
                            {
                                if (listeDesPagesAnalyseesSuspicieuses[i].motInformationNumeroPage != null && listeDesPagesAnalyseesSuspicieuses[j].motInformationNumeroPage != null && listeDesPagesAnalyseesSuspicieuses[i].pageMax == listeDesPagesAnalyseesSuspicieuses[j].pageMax && listeDesPagesAnalyseesSuspicieuses[i].ocrPage.numeroPage != listeDesPagesAnalyseesSuspicieuses[j].ocrPage.numeroPage && !documentsAnalysesSuspicieux.pagesAnalysees.Any(X => X.idPage.Equals(listeDesPagesAnalyseesSuspicieuses[j].idPage)) && isSameTexteSameRegionIdRegex(listeDesPagesAnalyseesSuspicieuses[j].motInformationNumeroPage, listeDesPagesAnalyseesSuspicieuses[i].motInformationNumeroPage))
                                {
                                    documentsAnalysesSuspicieux.pagesAnalysees.Add(listeDesPagesAnalyseesSuspicieuses[j]);
                                    listeDesPagesAnalyseesSuspicieuses.Remove(listeDesPagesAnalyseesSuspicieuses[j]);

                                }
                                else if (!string.IsNullOrWhiteSpace(listeDesPagesAnalyseesSuspicieuses[i].facture?.Piece?.text))
                                {
                                    if (!string.IsNullOrWhiteSpace(listeDesPagesAnalyseesSuspicieuses[j].facture?.Piece?.text) && listeDesPagesAnalyseesSuspicieuses[i].facture.Piece.text.Equals(listeDesPagesAnalyseesSuspicieuses[j].facture.Piece.text))
                                    {
                                        documentsAnalysesSuspicieux.pagesAnalysees.Add(listeDesPagesAnalyseesSuspicieuses[j]);
                                        listeDesPagesAnalyseesSuspicieuses.Remove(listeDesPagesAnalyseesSuspicieuses[j]);
                                    }
                                }
                            }
                        }

                        // Only a base that drew at least one page forms a document; the base is
                        // added last and taken out of the list.
                        if (documentsAnalysesSuspicieux.pagesAnalysees.Count > 0)
                        {
                            //on ajoute à la liste des documents le doc de la page base
                            documentsAnalysesSuspicieux.pagesAnalysees.Add(listeDesPagesAnalyseesSuspicieuses[i]);
                            listeDesPagesAnalyseesSuspicieuses.Remove(listeDesPagesAnalyseesSuspicieuses[i]);

                            documentsAnalysesSuspicieux.isRegroupe = true;
                            //on ajoute à la liste des doc un doc qui contient la page numero 1.
                            documentsAnalysesFinaux.Add(documentsAnalysesSuspicieux);
                        }
                    }
                }


                //convert rest en document à decouper
                foreach (var item in listeDesPagesAnalyseesSuspicieuses)
                {
                    ////on ajoute à la liste des documents le doc de la page base
                    DocumentAnalyse documentsAnalysesSuspicieux = new DocumentAnalyse();

                    // A leftover page is marked as grouped only when its page count is 1 and it
                    // has piece text; every other leftover page is not.
                    documentsAnalysesSuspicieux.isRegroupe = (item.pageMax == 1 && !string.IsNullOrEmpty(item.facture?.Piece?.text) ? true : false);

                    documentsAnalysesSuspicieux.pagesAnalysees.Add(item);
                    documentsAnalysesFinaux.Add(documentsAnalysesSuspicieux);
                }

                //Order page in docs both for numero pieces and no pieces
                foreach (var itemresult in documentsAnalysesFinaux)
                {
                    // Pages are sorted by displayed page number only when every page has a
                    // page-number word with a non-zero nbocrdebut; otherwise they follow idPage,
                    // which getDocumentAnalye assigns in page order. Example: pages showing 2, 1,
                    // 3 sort to 1, 2, 3, but if one page lacks the word the group keeps idPage
                    // order. All is true on an empty list, and OrderBy is stable, so equal numbers
                    // keep their relative order.
                    if (itemresult.pagesAnalysees.All(X => X.motInformationNumeroPage != null && X.motInformationNumeroPage.nbocrdebut != 0))
                    {
                        itemresult.pagesAnalysees = itemresult.pagesAnalysees.OrderBy(T => T.ocrPage.numeroPage).ToList();
                    }
                    else
                    {
                        itemresult.pagesAnalysees = itemresult.pagesAnalysees.OrderBy(T => T.idPage).ToList();
                    }
                }

                return documentsAnalysesFinaux.ToArray();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as BRIDATOException with only the message of the
                // original exception.
                throw new BRIDATOException(ex.Message);
            }
        }

        //Pondaration decoupe
        public static DocumentAnalyse[] DecoupeDocumentAnalysePonderation(DocumentAnalyse documentAnalyse, bool regroupementAggressif = false, bool regroupementTresAggressif = false)
        {
            try
            {
                List<DocumentAnalyse> documentsAnalysesFinaux = new List<DocumentAnalyse>();

                // The pages are copied with ToList, so the removals below leave the input's list
                // as it was. Only pages whose page count is not 1 take part in grouping.
                List<PageAnalysee> listeDesPagesAnalyseesSuspicieuses = documentAnalyse.pagesAnalysees.Where(X => X.pageMax != 1).ToList();
                // Pages with a page count of 1 are set aside, and each becomes its own document at
                // the end, even when several share a piece text.
                List<PageAnalysee> listeDesPagesAnalyseesNonSuspicieuses = documentAnalyse.pagesAnalysees.Where(X => X.pageMax == 1).ToList();

                //Step 1
                //Recherche les pages ou certains criteres nous guide à penser qu'il s'agit d'une première page 
                //soit informationNumeroPage avec NumeroPage=1, numPiece!!=""
                //Puis NBPageMax==1
                foreach (var itemGrpGID in listeDesPagesAnalyseesSuspicieuses.Where(T => T.facture.tiers != null).GroupBy(T => T.facture.tiers.compte))
                {
                    // Within one third-party account, pages with a non-empty piece text are
                    // grouped by that text, and only texts seen on two or more pages go on.
                    foreach (var itemGrp in itemGrpGID.Where(T => T.facture != null && T.facture.Piece != null && !string.IsNullOrEmpty(T.facture.Piece.text)).GroupBy(T => T.facture.Piece.text).Where(T=> T.Count() > 1))
                    {
                        List<PageAnalysee> listePageAnalysee = itemGrp.ToList();
                        DocumentAnalyse documentsAnalysesTmp = new DocumentAnalyse();
                        foreach (var itemp in listePageAnalysee)
                        {
                            // The first page is always taken; each later page joins only if
                            // IsSameTexteSameRegion, called with true, accepts its piece against
                            // the first page's piece. Rejected pages stay in the working list.
                            if (documentsAnalysesTmp.pagesAnalysees.Count <= 0 || IsSameTexteSameRegion(documentsAnalysesTmp.pagesAnalysees[0].facture.Piece, itemp.facture.Piece, true))
                            {
                                documentsAnalysesTmp.pagesAnalysees.Add(itemp);
                                listeDesPagesAnalyseesSuspicieuses.Remove(itemp);
                            }
                        }
                        // The document is kept even when every later page was rejected, so it can
                        // hold a single page; isRegroupe is not assigned here.
                        documentsAnalysesFinaux.Add(documentsAnalysesTmp);
                    }
                }
                
                //Mode de regroupement aggressif activer
                if (regroupementAggressif)
                {
                    //Recherche les pages ou certains critères laisse penser qu'il s'agit d'une suite de pagination
                    foreach (var document in documentsAnalysesFinaux)
                    {
                        //On part de la fin
                        for (int i = listeDesPagesAnalyseesSuspicieuses.Count-1; i >= 0; i--)
                        {
                            // pointeur scores one candidate against this document: 50 for equal
                            // piece text with the first page, 50 for a compatible third party, 10
                            // for matching page-number words with no clashing number, and 10 more
                            // for the same non-zero page count. The page joins above 50. Example:
                            // piece text and page-number word give 60 and join; piece text alone
                            // gives 50 and does not; page-number word and page count give 20 and
                            // do not.
                            int pointeur = 0;
                            // The texts are compared with ==, so two pieces whose text is null
                            // also count as equal.
                            if (document.pagesAnalysees[0].facture.Piece != null && 
                                listeDesPagesAnalyseesSuspicieuses[i].facture.Piece != null && 
                                document.pagesAnalysees[0].facture.Piece.text == listeDesPagesAnalyseesSuspicieuses[i].facture.Piece.text)
                            {
                                pointeur += 50;
                            }
                            // The first page must have a third party, and every page must have
                            // none or the candidate's, compared with ==. Since the first page is
                            // among them, the candidate must carry that same third party.
                            if (document.pagesAnalysees[0].facture.tiers != null &&
                               document.pagesAnalysees.TrueForAll(X => 
                               X.facture.tiers == null ||
                               X.facture.tiers == listeDesPagesAnalyseesSuspicieuses[i].facture.tiers))
                            {
                                pointeur += 50;
                            }

                            // These checks run against every page already in the document, so
                            // pages added earlier in this scan also constrain later candidates.
                            if (document.pagesAnalysees.TrueForAll(X => isSameTexteSameRegionIdRegex(X.motInformationNumeroPage, listeDesPagesAnalyseesSuspicieuses[i].motInformationNumeroPage)) &&
                                document.pagesAnalysees.TrueForAll(X => X.ocrPage.numeroPage != listeDesPagesAnalyseesSuspicieuses[i].ocrPage.numeroPage))
                            {
                                pointeur += 10;

                                // A page count of 0 never earns the extra 10.
                                if (listeDesPagesAnalyseesSuspicieuses[i].pageMax != 0 &&
                                    document.pagesAnalysees.TrueForAll(X => X.pageMax == listeDesPagesAnalyseesSuspicieuses[i].pageMax))
                                {
                                    pointeur += 10;
                                }
                            }

                            if(pointeur > 50)
                            {
                                document.pagesAnalysees.Add(listeDesPagesAnalyseesSuspicieuses[i]);
                                // Walking i from the end means removing index i does not shift the
                                // candidates still to be scored.
                                listeDesPagesAnalyseesSuspicieuses.Remove(listeDesPagesAnalyseesSuspicieuses[i]);
                            }
                        }
                    }
                }

                //Mode de regroupement tres aggressif
                if (regroupementTresAggressif)
                {
                    //Met les derniers documents suspicieux dans un doc
                    for (int j = listeDesPagesAnalyseesSuspicieuses.Count, i = 0; i < j - 1; i++)
                    {
                        // Each remaining page in turn seeds a temporary document, and every later
                        // page k is scored with the aggressive pass's weights. Here the
                        // third-party points need the candidate to have a third party that each
                        // page of the temporary document either lacks or shares.
                        DocumentAnalyse documentAnalysTmp = new DocumentAnalyse();
                        documentAnalysTmp.pagesAnalysees.Add(listeDesPagesAnalyseesSuspicieuses[i]);
                        for (int k = i+1; k < j; k++)
                        {
                            int pointeur = 0;
                            // Piece text is compared with the seed page i only, while the
                            // third-party, page-number and page-count checks look at every page
                            // already in the temporary document.
                            if (listeDesPagesAnalyseesSuspicieuses[k].facture.Piece != null &&
                                listeDesPagesAnalyseesSuspicieuses[i].facture.Piece != null &&
                                listeDesPagesAnalyseesSuspicieuses[k].facture.Piece.text == listeDesPagesAnalyseesSuspicieuses[i].facture.Piece.text)
                            {
                                pointeur += 50;
                            }
                            if (listeDesPagesAnalyseesSuspicieuses[k].facture.tiers != null &&
                               documentAnalysTmp.pagesAnalysees.TrueForAll(X =>
                               X.facture.tiers == null ||
                               X.facture.tiers == listeDesPagesAnalyseesSuspicieuses[k].facture.tiers))
                            {
                                pointeur += 50;
                            }

                            if (documentAnalysTmp.pagesAnalysees.TrueForAll(X => isSameTexteSameRegionIdRegex(X.motInformationNumeroPage, listeDesPagesAnalyseesSuspicieuses[k].motInformationNumeroPage)) &&
                                documentAnalysTmp.pagesAnalysees.TrueForAll(X => X.ocrPage.numeroPage != listeDesPagesAnalyseesSuspicieuses[k].ocrPage.numeroPage))
                            {
                                pointeur += 10;
                                if (listeDesPagesAnalyseesSuspicieuses[k].pageMax != 0 &&
                                    documentAnalysTmp.pagesAnalysees.TrueForAll(X => X.pageMax == listeDesPagesAnalyseesSuspicieuses[k].pageMax))
                                {
                                    pointeur += 10;
                                }
                            }
                            if (pointeur > 50)
                            {
                                // Candidates are only collected here; removal waits until the
                                // document holds more than one page, so k keeps indexing the
                                // unchanged list.
                                documentAnalysTmp.pagesAnalysees.Add(listeDesPagesAnalyseesSuspicieuses[k]);
                            }
                        }

                        // A seed that drew no page is dropped and stays in the working list, to
                        // become a one-page document below.
                        if(documentAnalysTmp.pagesAnalysees.Count > 1)
                        {
                            documentsAnalysesFinaux.Add(documentAnalysTmp);
                            foreach (var item in documentAnalysTmp.pagesAnalysees)
                            {
                                listeDesPagesAnalyseesSuspicieuses.Remove(item);
                                // j follows the shrinking list so the bounds stay within Count. i
                                // is stepped back once after the loop so the entry that slid into
                                // the seed's slot becomes the next seed.
                                j--;
                            }
                            i--;
                        }
                    }
                }

                //Ajout des fichiers non traités dans des doc
                foreach (var item in listeDesPagesAnalyseesSuspicieuses)
                {
                    //on ajoute à la liste des documents le doc de la page base
                    DocumentAnalyse documentsAnalysesSuspicieux = new DocumentAnalyse();

                    // Pages no pass grouped become one-page documents, with isRegroupe not
                    // assigned.
                    documentsAnalysesSuspicieux.pagesAnalysees.Add(item);
                    documentsAnalysesFinaux.Add(documentsAnalysesSuspicieux);
                }

                // Pages with a page count of 1 come last, one document each.
                foreach (var item in listeDesPagesAnalyseesNonSuspicieuses)
                {
                    DocumentAnalyse documentsAnalysesNonSuspicieux = new DocumentAnalyse();

                    documentsAnalysesNonSuspicieux.pagesAnalysees.Add(item);
                    documentsAnalysesFinaux.Add(documentsAnalysesNonSuspicieux);
                }

                //Order page in docs both for numero pieces and no pieces
                foreach (var itemresult in documentsAnalysesFinaux)
                {
                    // Same ordering rule as in DecoupeDocumentAnalyse: displayed number when every
                    // page has a page-number word with non-zero nbocrdebut, otherwise idPage.
                    if (itemresult.pagesAnalysees.All(T => T.motInformationNumeroPage != null && T.motInformationNumeroPage.nbocrdebut != 0))
                    {
                        itemresult.pagesAnalysees = itemresult.pagesAnalysees.OrderBy(T => T.ocrPage.numeroPage).ToList();
                    }
                    else
                    {
                        itemresult.pagesAnalysees = itemresult.pagesAnalysees.OrderBy(T => T.idPage).ToList();
                    }
                }

                return documentsAnalysesFinaux.ToArray();
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }


        /// <summary>
        /// getDocumentAnalye
        /// </summary>
        /// <param name="talravex"></param>
        /// <param name="ocrDocument"></param>
        /// <returns></returns>
        public static DocumentAnalyse getDocumentAnalye(BRIDATOTalravex talravex, OCRDocument ocrDocument)
        {
            try
            {
                // *****************************************************************
                //# Analyse chaque page
                // *****************************************************************
                DocumentAnalyse documentsAnalyses = new DocumentAnalyse();

                // nbPage numbers the pages from 1 in the order of ocrDocument.pages and becomes
                // idPage, which the split methods use to find neighbouring pages.
                int nbPage = 1;
                foreach (OCRPage ocrPage in ocrDocument.pages)
                {
                    // Each page is analysed alone in a temporary one-page document, so the results
                    // read afterwards describe that page only.
                    OCRDocument ocrDocumentTmp = new OCRDocument();
                    ocrDocumentTmp.ajoutePage(ocrPage);

                    // The results are read from talravex after this call rather than returned by
                    // it, so the reads below must follow it for the same page.
                    talravex.AnalyseMir(ocrDocumentTmp);

                    // *****************************************************************
                    // # Recupération du resultat de l'analyse
                    // *****************************************************************
                    PositionMotPage positionMotPage = talravex.GetMotPageInfo();

                    PageAnalysee pageAnalysees = new PageAnalysee();
                    // The stored page is taken back from the temporary document; its numeroPage is
                    // then overwritten with the detected page number.
                    pageAnalysees.ocrPage = ocrDocumentTmp.pages[0];
                    pageAnalysees.facture = talravex.getInfoFacture(true);
                    pageAnalysees.idPage = nbPage;

                    // When no page-number word was found, GetMotPageInfo supplies a new
                    // PositionMotPage, so motInformationNumeroPage is still set.
                    pageAnalysees.ocrPage.numeroPage = positionMotPage.noPage;
                    pageAnalysees.motInformationNumeroPage = positionMotPage;
                    pageAnalysees.pageMax = positionMotPage.nbPagesMax;

                    documentsAnalyses.pagesAnalysees.Add(pageAnalysees);

                    nbPage++;
                }
                return documentsAnalyses;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException(ex.Message);
            }
        }

        // *****************************************************************
        /// <summary>
        /// retourne les informations de la page courante 
        /// </summary>
        /// <returns>
        /// PositionMotPage
        /// </returns>
        // *****************************************************************
        private PositionMotPage GetMotPageInfo()
        {
            // Only the first page-number word is used. With no list or an empty one, a fresh
            // PositionMotPage is returned, so callers get null only when the first stored entry is
            // itself null.
            if (this.motsPages == null || this.motsPages.Count < 1)
            {
                return new PositionMotPage();
            }
            return motsPages[0];
        }

        /// <summary>
        /// UnorderedEqual
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool UnorderedEqual<T>(ICollection<T> a, ICollection<T> b)
        {
            // Compares the two collections as multisets: the same items with the same number of
            // occurrences, in any order, using the default equality of T. A difference in Count
            // fails at once.
            if (a.Count != b.Count)
                return false;

            // d holds, for each item of a, how many occurrences are still unmatched; Dictionary
            // throws on a null key, so a null item in a throws here.
            Dictionary<T, int> d = new Dictionary<T, int>();
            foreach (T item in a)
            {
                int c;
                if (d.TryGetValue(item, out c))
                    d[item] = c + 1;
                else
                    d.Add(item, 1);
            }

            foreach (T item in b)
            {
                int c;
                // Each item of b uses up one occurrence, and an item absent from a or already used
                // up fails. Example: a = {x, x, y} and b = {x, y, y} give counts x 2 and y 1; b
                // takes x to 1 and y to 0, then the second y finds 0 and returns false.
                if (d.TryGetValue(item, out c))
                {
                    if (c == 0)
                        return false;
                    d[item] = c - 1;
                }
                else
                {
                    return false;
                }
            }

            // Confirms every count is back to zero before reporting equality.
            foreach (int v in d.Values)
            {
                if (v != 0)
                    return false;
            }

            return true;
        }
    }
}

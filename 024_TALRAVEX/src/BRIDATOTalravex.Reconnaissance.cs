/*
 * Extracts invoice data from an OCR document. The data is the supplier (the tiers), phone numbers,
 * emails, SIRENs, VAT rates, page markers, date, piece number and amounts. The class's shared
 * state (pageEnCours, fullText, caracts, the result lists and tiersencours) is filled page by
 * page. Reco runs two passes: the first collects contact data and picks the supplier, and the
 * second reads the date, piece and amounts using that supplier's learned keywords. construitRetour
 * then packages the top-ranked results. It also stores their positions on the supplier, so later
 * documents from the same supplier can use them. Each Reco* scanner reads fullText with a regex
 * and maps match offsets back to caracts by the same index to get OCR positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using static BRIDATO.Util.ACDOCR;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {
        #region PRIVATE

        /// <summary>
        /// Cette fonction permet de faire la reconnaissance sur le document OCR en paramètre
        /// </summary>
        /// <param name="myOCRDoc"></param>
        private void Reco(OCRDocument myOCRDoc)
        {
            // A single object shared by every page. If a later page also has a confident SIREN,
            // its text overwrites this object, which may already be in sirens.
            positionMot sirenReconuML = new positionMot();
            // Reset so the first page with a confident machine-learned SIREN decides the supplier.
            // Once a supplier is found, later pages skip this check.
            tiersencours = null;
            int piOCRDoc = 0;
            foreach (OCRPage page in myOCRDoc.pages)
            {
                pageEnCours = page;

                // Page numbers are 1-based: the first page gets 1.
                pageEnCours.numeroPage = ++piOCRDoc;
                // Called with true so that results from every page are appended to the same lists
                // instead of each page clearing the previous ones.
                RecoEmail(true);
                RecoTelephone(true);
                RecoSiren(true);

                // A model SIREN with confidence above 90 takes priority over text scanning. If no
                // supplier in tiers has this SIREN, tiersencours stays null and later pages can
                // try again.
                if (tiersencours == null && pageEnCours.informationsFacture != null && pageEnCours.informationsFacture.confidenceSiren > 90)
                {
                    sirenReconuML.text = pageEnCours.informationsFacture.siren;
                    isTierRecoML = true;
                    // Keeps only OCR-found SIRENs equal to the model's value, so the returned
                    // Sirens agree with the chosen supplier.
                    sirens.RemoveAll(x => x.text != pageEnCours.informationsFacture.siren);

                    // When the text scan never found that SIREN, a placeholder entry is added. It
                    // has zero coordinates and one blank character, so sirens still holds the
                    // model's value for construitRetour.
                    if (sirens == null || sirens.Count == 0)
                    {
                        sirenReconuML.right = 0;
                        sirenReconuML.left = 0;
                        sirenReconuML.top = 0;
                        sirenReconuML.bottom = 0;
                        sirenReconuML.nbocrdebut = 0;
                        sirenReconuML.nbocrfin = 0;
                        List<OCRCaractere> list = new List<OCRCaractere>();
                        OCRCaractere oC = new OCRCaractere();
                        oC.bottom = 0;
                        oC.left = 0;
                        oC.nbocr = 0;
                        oC.text = ' ';
                        oC.top = 0;
                        oC.right = 0;
                        list.Add(oC);

                        sirens.Add(sirenReconuML);
                        // The same object was added just above, so setting caracteres now still
                        // reaches the list entry.
                        sirenReconuML.caracteres = list;
                    }
                    tiersencours = tiers.Where(x => x.siren == sirenReconuML.text).FirstOrDefault();
                }
            }
            // Falls back to keyword scoring when no model SIREN was trusted, or when it matched no
            // known supplier.
            if (!isTierRecoML || tiersencours == null)
            {
                tiersencours = RecoTiers();
            }


            // Copies of the global keyword sets. The block below may narrow them to the supplier's
            // single learned keyword, and they are put back at the end of Reco.
            SortedSet<string> motsPieceAncien = new SortedSet<string>(MotsPiece);
            SortedSet<string> motsTTCAncien = new SortedSet<string>(MotsTTC);
            SortedSet<string> motsHTAncien = new SortedSet<string>(MotsHT);
            SortedSet<string> motsDateAncien = new SortedSet<string>(MotsDate);
            SortedSet<string> motsTVAAncien = new SortedSet<string>(MotsTVA);

            if (tiersencours != null)
            {
                // Each learned keyword replaces the whole matching set, so only that label is
                // searched for on this supplier's invoices. An empty learned keyword leaves the
                // default set untouched.
                if (!String.IsNullOrEmpty(tiersencours.intelligence.motClefPiece))
                {
                    MotsPiece.Clear();
                    MotsPiece.Add(tiersencours.intelligence.motClefPiece);
                }
                if (!String.IsNullOrEmpty(tiersencours.intelligence.motClefTTC))
                {
                    MotsTTC.Clear();
                    MotsTTC.Add(tiersencours.intelligence.motClefTTC);
                }
                if (!String.IsNullOrEmpty(tiersencours.intelligence.motClefHT))
                {
                    MotsHT.Clear();
                    MotsHT.Add(tiersencours.intelligence.motClefHT);
                }
                if (!String.IsNullOrEmpty(tiersencours.intelligence.motClefDate))
                {
                    MotsDate.Clear();
                    MotsDate.Add(tiersencours.intelligence.motClefDate);
                }
                if (!String.IsNullOrEmpty(tiersencours.intelligence.motClefTVA))
                {
                    MotsTVA.Clear();
                    MotsTVA.Add(tiersencours.intelligence.motClefTVA);
                }
            }

            piOCRDoc = 0;

            foreach (OCRPage page in myOCRDoc.pages)
            {
                pageEnCours = page;
                // Date, piece number and page marker are read only from the first page. Amounts
                // are collected from every page through RecoInfosFacture.
                if (piOCRDoc == 0)
                {
                    RecoDate(true);
                    RecoPiece(true);
                    RecoPage(true);
                    // The supplier's learned regex for invoice numbers is tried only if
                    // keyword-based piece recognition already found something.
                    if (tiersencours != null && motPieceReconnus != null && motPieceReconnus.Count != 0 && !String.IsNullOrEmpty(tiersencours.intelligence.regexNumeroFacture))
                    {
                        RecoPieceRegex();
                    }
                }
                RecoInfosFacture(true);
                piOCRDoc++;
            }
            RecoTTCHTTVA();
            // If no amount combination was found and TauxTiersDiffTauxDossier holds, the search is
            // retried with no supplier. This drops supplier-specific data during that call. The
            // supplier is then restored.
            if (montantsFacture.Count == 0 && TauxTiersDiffTauxDossier())
            {
                Tiers cache = tiersencours;
                tiersencours = null;
                RecoTTCHTTVA();
                tiersencours = cache;
            }

            if (montantsFacture.Count > 0)
            {
                // Ranks candidates by number of HT lines (more VAT rates first), then by
                // ponderation. For example, a candidate with two HT lines beats a one-line
                // candidate even if the latter has higher ponderation.
                montantsFacture = montantsFacture.OrderByDescending(T => T.HT.Length).ThenByDescending(T => T.ponderation).ToList();
                foreach (MontantHT montantHT in montantsFacture[0].HT)
                {
                    // For the chosen candidate, each HT and TVA amount is swapped for the entry of
                    // equal value in the HT or TVA lists, but only if that entry carries a keyword
                    // (motClef). The result then points at the labelled occurrence of the value.
                    Montant montantMatch = HT.Where(X => X.value == montantHT.HT.value).FirstOrDefault();
                    if (montantMatch != null && montantMatch.motClef != null)
                    {
                        montantHT.HT = montantMatch;
                    }
                    montantMatch = TVA.Where(X => X.value == montantHT.TVA.value).FirstOrDefault();
                    if (montantMatch != null && montantMatch.motClef != null)
                    {
                        montantHT.TVA = montantMatch;
                    }
                }
            }
            else
            {
                // A TTC marked bForce is used directly as the result. Without one, the rattrapage
                // recognition is tried.
                Montant mtc = TTC.Where(T => T.bForce).FirstOrDefault();
                if (mtc == null)
                {
                    RecoTTCHTTVARattrapage();
                    // Sort uses the default ordering defined by the candidate type, not the
                    // HT-count ordering used above.
                    montantsFacture.Sort();
                    if (montantsFacture.Count > 0)
                    {
                        foreach (MontantHT montantHT in montantsFacture[0].HT)
                        {
                            Montant montantMatch = HT.Where(X => X.value == montantHT.HT.value).FirstOrDefault();
                            if (montantMatch != null && montantMatch.motClef != null)
                            {
                                montantHT.HT = montantMatch;
                            }
                            montantMatch = TVA.Where(X => X.value == montantHT.TVA.value).FirstOrDefault();
                            if (montantMatch != null && montantMatch.motClef != null)
                            {
                                montantHT.TVA = montantMatch;
                            }
                        }
                    }
                }
                else
                {
                    // Records the forced amount as both of the first two arguments, with an empty
                    // Montant and 0 for the rest.
                    AddMontantFacture(mtc, mtc, new Montant(), 0);
                }
            }
            // Restores the keyword sets captured before supplier narrowing, so the next document
            // starts from the defaults.
            MotsPiece = motsPieceAncien;
            MotsTTC = motsTTCAncien;
            MotsHT = motsHTAncien;
            MotsDate = motsDateAncien;
            MotsTVA = motsTVAAncien;

        }

        /// <summary>
        /// Cette fonction permet de faire la reconnaissance de la date et du montant de la facture
        /// </summary>
        /// <param name="isMultiPage"></param>
        private void RecoInfosFacture(bool isMultiPage)
        {
            // The first entry of dates is the preferred date. With none, the current time is used
            // as the reference date for amount recognition.
            positionMotDate choosenDate = dates.FirstOrDefault();
            if (choosenDate == null)
            {
                dateencours = DateTime.Now;
            }
            else
            {
                dateencours = choosenDate.value;
            }

            RecoMontantFacture(true);
        }

        /// <summary>
        /// Cette fonction permet de savoir, si la regex la plus pertinente pour la reconnaissance des pieces est également proche de la value de la piéce reconnue
        /// </summary>
        /// <returns>true ou false selon la proximité de la regex et de la value</returns>
        public bool isRegexUsual()
        {
            // True only when the top-ranked piece has the same text as the first piece flagged
            // isSameAsUsual. If Pieces[0] is itself flagged, this is trivially true. If no piece
            // is flagged, the result is false.
            if (Pieces != null && Pieces.Count > 0)
            {
                if (Pieces.Any(X => X.isSameAsUsual))
                {
                    if (Pieces[0].text == Pieces.Where(X => X.isSameAsUsual).FirstOrDefault().text)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Cette fonction permet de savoir si concernant la pièce reconnue elle provient de l'apprentissage de Regex ou non
        /// </summary>
        /// <returns>true ou false selon la reconnaissance s'effectue ou non grâce a l'apprentissage</returns>
        public bool isFromApprentissage()
        {
            // Only the top-ranked piece is checked; lower candidates from learning are ignored.
            if (Pieces != null && Pieces.Count > 0 && Pieces[0].isFromApprentissage)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the result from the top entry of each ranked list. Unless desactiveApprenti is
        /// true, it also records on the supplier where these values were found, sized against
        /// iLargeur and iHauteur.
        /// </summary>
        private Facture construitRetour(bool desactiveApprenti = false)
        {
            Facture facture = new Facture();
            // A bfake supplier is hidden from the result. Its learned positions are still updated
            // below.
            if (tiersencours != null && tiersencours.bfake)
            {
                facture.tiers = null;
            }
            else
            {
                facture.tiers = tiersencours;
            }
            facture.Montant = montantsFacture.Count > 0 ? montantsFacture[0] : null;
            facture.date = dates.Count > 0 ? dates[0] : null;
            facture.Piece = Pieces.Count > 0 ? Pieces[0] : null;
            // Piece and MetaPiece receive the same top-ranked piece.
            facture.MetaPiece = Pieces.Count > 0 ? Pieces[0] : null;
            // Duplicates are removed with PositionMotComparer, so the same value seen on several
            // pages appears once.
            facture.Sirens = sirens.Distinct(new PositionMotComparer()).ToArray();
            facture.bavoir = isAvoir(facture.Montant);
            facture.Emails = emails.Distinct(new PositionMotComparer()).ToArray();
            facture.Telephones = telephones.Distinct(new PositionMotComparer()).ToArray();

            if (!desactiveApprenti && tiersencours != null)
            {
                if (dates != null && dates.Count > 0)
                {
                    // A learned position flagged bforce is kept. Otherwise it is replaced by the
                    // position found on this document.
                    if (tiersencours.Date == null || !tiersencours.Date.bforce)
                    {
                        tiersencours.Date = new Tiers.positionApprentissage(dates[0], iLargeur, iHauteur);
                    }
                }
                if (Pieces != null && Pieces.Count > 0)
                {
                    if (tiersencours.Piece == null || !tiersencours.Piece.bforce)
                    {
                        tiersencours.Piece = new Tiers.positionApprentissage(Pieces[0], iLargeur, iHauteur);
                    }
                }
                if (montantsFacture != null && montantsFacture.Count > 0)
                {
                    if (tiersencours.TTC == null || !tiersencours.TTC.bforce)
                    {
                        // The TTC position is taken from the best amount candidate, the one placed
                        // first by the ordering in Reco.
                        tiersencours.TTC = new Tiers.positionApprentissage(montantsFacture[0].TTC.position, iLargeur, iHauteur);
                    }
                    if (tiersencours.HT == null)
                    {
                        tiersencours.HT = new List<Tiers.positionApprentissageHTTVA>();
                    }
                    if (tiersencours.TVA == null)
                    {
                        tiersencours.TVA = new List<Tiers.positionApprentissageHTTVA>();
                    }
                    // HT and TVA positions are learned per VAT rate. An existing entry for the
                    // same taux is replaced unless its Zone is bforce, so there is at most one
                    // unforced entry per rate from this step.
                    foreach (var montantstva in montantsFacture[0].HT)
                    {
                        Tiers.positionApprentissageHTTVA positionApprentissageHTTVA = tiersencours.HT.Where(T => T.taux == montantstva.taux).FirstOrDefault();
                        if (positionApprentissageHTTVA == null || !positionApprentissageHTTVA.Zone.bforce)
                        {
                            if (positionApprentissageHTTVA != null)
                            {
                                tiersencours.HT.Remove(positionApprentissageHTTVA);
                            }
                            positionApprentissageHTTVA = new Tiers.positionApprentissageHTTVA(new Tiers.positionApprentissage(montantstva.HT.position, iLargeur, iHauteur), montantstva.taux);
                            tiersencours.HT.Add(positionApprentissageHTTVA);
                        }

                        positionApprentissageHTTVA = tiersencours.TVA.Where(T => T.taux == montantstva.taux).FirstOrDefault();
                        if (positionApprentissageHTTVA == null || !positionApprentissageHTTVA.Zone.bforce)
                        {
                            if (positionApprentissageHTTVA != null)
                            {
                                tiersencours.TVA.Remove(positionApprentissageHTTVA);
                            }
                            positionApprentissageHTTVA = new Tiers.positionApprentissageHTTVA(new Tiers.positionApprentissage(montantstva.TVA.position, iLargeur, iHauteur), montantstva.taux);
                            tiersencours.TVA.Add(positionApprentissageHTTVA);
                        }
                    }
                }
            }
            return facture;
        }

        private void RecoTelephone(bool isMultiPage = false)
        {
            if (!isMultiPage)
            {
                // Single-page calls start a fresh list. Multi-page calls keep appending across
                // pages.
                telephones = new List<positionMot>();
            }
            // Separators removed from matched numbers so stored phone numbers are plain digits.
            Regex regreplace = new Regex(@"[- .]");
            // Matches a 0, a digit 1-9, then four two-digit groups each optionally preceded by
            // '-', '.' or space. For example, "01.23.45.67.89" is stored as "0123456789".
            MatchCollection matches = Regex.Matches(fullText, @"0[1-9](?:[-. ]?[0-9]{2}){4}", RegexOptions.IgnoreCase);
            foreach (Match match in matches)
            {
                positionMot mot = new positionMot();
                mot.idPage = IdPageEnCour;
                // caracts is indexed in step with fullText, so the match offsets give the first
                // and last OCR characters.
                mot.nbocrdebut = caracts[match.Index].nbocr;
                mot.nbocrfin = caracts[match.Index + match.Length - 1].nbocr;
                completePosition(mot, pageEnCours.caracteres);
                mot.text = regreplace.Replace(match.Value, "");
                telephones.Add(mot);
            }

            // Character-level scan that also accepts the '\0' separator and multiple separators. A
            // candidate must start with '0' after '?' or a space.
            for (int i = 1; i < caracts.Count - 10; i++)
            {
                if (caracts[i - 1].text == '?' || caracts[i - 1].text == ' ')
                {
                    if (caracts[i].text == '0')
                    {
                        bool bok = true;

                        int j;
                        // Nine more digits are needed after the leading 0. Each separator seen
                        // raises the limit by one, so separators do not count toward the ten
                        // digits.
                        int jMax = 9;
                        for (j = 1; j <= jMax; j++)
                        {
                            // Running past the end of caracts rejects the candidate.
                            if (i + j >= caracts.Count)
                            {
                                bok = false;
                                break;
                            }
                            if (caracts[i + j].text == '.' || caracts[i + j].text == '-' || caracts[i + j].text == ' ' || caracts[i + j].text == '\0')
                            {
                                jMax++;
                            }
                            else
                            {
                                if (!isDecimal(caracts[i + j].text))
                                {
                                    bok = false;
                                    break;
                                }
                            }
                        }

                        if (bok)
                        {
                            // The number must be followed by end of text, '?', space or '\0'. For
                            // "?06.12.34.56.78 ", j stops on the trailing space, and the word
                            // spans from '0' to '8'.
                            if (i + j >= caracts.Count || caracts[i + j].text == '?' || caracts[i + j].text == ' ' || caracts[i + j].text == '\0')
                            {
                                positionMot mot = new positionMot();
                                mot.idPage = IdPageEnCour;
                                mot.nbocrdebut = caracts[i].nbocr;
                                mot.nbocrfin = caracts[i + j - 1].nbocr;
                                completePosition(mot, pageEnCours.caracteres);
                                // Here the text is not set from a match. It is whatever
                                // completePosition left in mot.text, with separators then removed.
                                mot.text = regreplace.Replace(mot.text, "");
                                telephones.Add(mot);
                            }
                        }
                    }
                }
            }
            // Distinct relies on positionMot's own equality to drop repeats between the regex and
            // the character scan.
            telephones = telephones.Distinct().ToList();
        }

        private List<positionMot> RecoTauxTVA()
        {
            List<positionMot> taux = new List<positionMot>();
            Regex regreplace = new Regex(@"[, .]");
            // Matches rates written as two two-digit groups before '%', surrounded by spaces. For
            // example, " 20,00% " is stored as "2000%" after separators are removed.
            MatchCollection matches = Regex.Matches(fullText, @" ([,. ]?[0-9]{2}){2}% ", RegexOptions.IgnoreCase);
            foreach (Match match in matches)
            {
                positionMot mot = new positionMot();
                mot.idPage = IdPageEnCour;
                mot.nbocrdebut = caracts[match.Index].nbocr;
                mot.nbocrfin = caracts[match.Index + match.Length - 1].nbocr;
                completePosition(mot, pageEnCours.caracteres);
                mot.text = regreplace.Replace(match.Value, "");
                taux.Add(mot);
            }

            // Second scan anchored on each '%' from index 6. The five characters after it must be
            // digits, '.', '-' or '\0', and the character after those must be end, '?', space or
            // '\0'.
            for (int i = 6; i < caracts.Count; i++)
            {
                if (caracts[i].text == '%')
                {
                    bool bok = true;

                    int j = 5;
                    for (j = 1; j <= 5; j++)
                    {
                        if (caracts[i + j].text != '.' && caracts[i + j].text != '-' && caracts[i + j].text != '\0')
                        {
                            if (!isDecimal(caracts[i + j].text))
                            {
                                bok = false;
                                break;
                            }
                        }
                    }

                    if (bok)
                    {
                        if (i + j >= caracts.Count || caracts[i + j].text == '?' || caracts[i + j].text == ' ' || caracts[i + j].text == '\0')
                        {
                            positionMot mot = new positionMot();
                            mot.idPage = IdPageEnCour;
                            mot.nbocrdebut = caracts[i].nbocr;
                            mot.nbocrfin = caracts[i + j - 1].nbocr;
                            completePosition(mot, pageEnCours.caracteres);
                            mot.text = regreplace.Replace(mot.text, "");
                            taux.Add(mot);
                        }
                    }
                }
            }
            return taux.Distinct().ToList();
        }



        public void RecoPage(bool isMultiPage = false)
        {
            if (!isMultiPage)
            {
                motsPages = new List<PositionMotPage>();
            }


            // Group 2 is the page number after "page", "pages", "page n°" or "folio(s)". Group 3
            // is an optional total after '/', '\', '-', "de" or "sur". For example, "Page 2 / 3"
            // gives page 2 of 3.
            MatchCollection matches = Regex.Matches(fullText, @"((?:(?:pages?\s*(?:n°)?|folios?)\s*:?\s*)(\d{1,2}))(?:\s*(?:[\\\/\-]|de|sur)\s*(\d{1,2}))?", RegexOptions.IgnoreCase);
            Dictionary<PositionMotPage, int> newMotsPages = new Dictionary<PositionMotPage, int>();
            foreach (Match match in matches)
            {
                int iPageTotal = 0;
                int iPageFacture = int.Parse(match.Groups[2].Value);
                int iNbocrFin = match.Index + match.Length - 1;
                if (!string.IsNullOrWhiteSpace(match.Groups[3].Value))
                {
                    iPageTotal = int.Parse(match.Groups[3].Value);
                    // A page number above the total (as in "Page 5 de 3") means the second number
                    // is not a total. The total is dropped and the word is shortened to the end of
                    // group 1.
                    if (iPageFacture > iPageTotal)
                    {
                        iPageTotal = 0;
                        iNbocrFin = match.Index + match.Groups[1].Length - 1;
                    }
                }

                PositionMotPage mot = new PositionMotPage(iPageFacture, iPageTotal)
                {
                    idPage = IdPageEnCour,
                    text = match.Value,
                    nbocrdebut = caracts[match.Index].nbocr,
                    nbocrfin = caracts[iNbocrFin].nbocr
                };
                completePosition(mot, pageEnCours.caracteres);
                // Position-based weight: a marker in the top third of the page gets 10, one in the
                // bottom third gets 20, and the rest get 0. Footer markers therefore come before
                // header markers.
                if (mot.bottom < iHauteur * 0.33)
                {
                    newMotsPages.Add(mot, 10);
                }
                else if (mot.top > iHauteur - (iHauteur * 0.33))
                {
                    newMotsPages.Add(mot, 20);
                }
                else
                {
                    newMotsPages.Add(mot, 0);
                }
            }
            // Appended in descending weight. The order from the text is kept among equal weights.
            motsPages.AddRange(newMotsPages.OrderByDescending(x => x.Value).Select(x => x.Key).ToList());
        }

        private void RecoEmail(bool isMultiPage = false)
        {
            if (!isMultiPage)
            {
                emails = new List<positionMot>();
            }

            // Loose email pattern: word characters with '-', '+' or '.' parts, an '@', and a
            // domain with at least one dot.
            Regex regexEmail = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.IgnoreCase);

            MatchCollection matches = regexEmail.Matches(fullText);
            {
                foreach (Match match in matches)
                {
                    positionMot mot = new positionMot();
                    mot.idPage = IdPageEnCour;
                    mot.text = match.Value;
                    mot.nbocrdebut = caracts[match.Index].nbocr;
                    mot.nbocrfin = caracts[match.Index + match.Length - 1].nbocr;
                    completePosition(mot, pageEnCours.caracteres);
                    emails.Add(mot);
                }
            }
        }
        /// <summary>
        /// Scores every known supplier against the text and returns the highest scorer. It returns
        /// null when no supplier scores above zero, because the default pair from FirstOrDefault
        /// has a null Key.
        /// </summary>
        public Tiers RecoTiers()
        {
            // Words that are invoice labels or common terms. A supplier whose free zone or name
            // equals one of them (case-insensitive via ToUpper) is not scored on that field, since
            // such words would match on most invoices.
            SortedSet<string> motsAExclure = new SortedSet<string>(MotsTTC);
            motsAExclure.UnionWith(MotsHT);
            motsAExclure.UnionWith(MotsTVA);
            motsAExclure.UnionWith(MotsDate);
            motsAExclure.UnionWith(MotsPiece);
            motsAExclure.UnionWith(MotsAvoir);
            motsAExclure.Add("TOTAL");
            motsAExclure.Add("SIRET");
            motsAExclure.Add("LEGAL");
            motsAExclure.Add("RESTAURANT");
            motsAExclure.Add("PAGE");
            motsAExclure.Add("PAGES");
            motsAExclure.Add("FOLIO");
            motsAExclure.Add("PARIS");

            Dictionary<Tiers, int> tiersReconnus = new Dictionary<Tiers, int>();
            object lockSync = new object();

            // Suppliers are scored in parallel. Only the dictionary insert is shared, so it is the
            // only step under the lock.
            Parallel.ForEach(tiers, tier =>
            {
                positionMot[] motbons;
                int confiance = 0;
                if (!String.IsNullOrEmpty(tier.siren) && sirens.Count > 0)
                {
                    // Prefers an exact SIREN found by RecoSiren. Otherwise a keyword search is run
                    // over the text.
                    motbons = sirens.Where(x => x.text.Equals(tier.siren)).ToArray();
                    if (motbons.Length < 1)
                    {
                        motbons = RechMotCle(tier.siren, false);
                    }
                    if (motbons.Length != 0)
                    {
                        // Each matched field adds a fixed weight from NiveauConfianceTiers. It
                        // also adds bonuses from GetConfiancePosHauteur and GetConfianceCount,
                        // which take the positions and number of the matches.
                        confiance += (int)NiveauConfianceTiers.NoSiren + GetConfiancePosHauteur(motbons) + GetConfianceCount(motbons);
                    }
                }
                bool bTelTrouve = false;
                if (!String.IsNullOrEmpty(tier.telephoneCorrige) && telephones.Count > 0)
                {
                    motbons = telephones.Where(T => T.text.Equals(tier.telephoneCorrige)).ToArray();

                    if (motbons.Length < 1)
                    {
                        motbons = RechMotCle(tier.telephoneCorrige, false);
                    }

                    if (motbons.Length != 0)
                    {
                        confiance += (int)NiveauConfianceTiers.NoTelephoneCorrige + GetConfiancePosHauteur(motbons) + GetConfianceCount(motbons);
                        bTelTrouve = true;
                    }
                }
                // The raw phone number is tried only if the corrected number was not found, so a
                // supplier earns phone points at most once.
                if (!String.IsNullOrEmpty(tier.telephone) && !bTelTrouve)
                {
                    motbons = RechMotCle(tier.telephone, false);

                    if (motbons.Length != 0)
                    {
                        confiance += (int)NiveauConfianceTiers.NoTelephone + GetConfiancePosHauteur(motbons) + GetConfianceCount(motbons);
                    }
                }
                if (!String.IsNullOrEmpty(tier.libre) && tier.libre.Length > 3
                    && !motsAExclure.Contains(tier.libre.ToUpper()))
                {

                    // Matches inside email addresses are discarded first. They are reused only
                    // when nothing else matched.
                    motbons = RechMotCle(tier.libre, false).Where(x => !motisEmail(x)).ToArray();
                    if (motbons.Length < 1)
                    {
                        motbons = RechMotCle(tier.libre, false);
                    }
                    if (motbons.Length != 0)
                    {
                        // Longer free-zone texts score more. The length is added as is.
                        confiance += tier.libre.Length + (int)NiveauConfianceTiers.ZoneLibre + GetConfiancePosHauteur(motbons) + GetConfianceCount(motbons);
                    }
                }
                if (!String.IsNullOrEmpty(tier.libelle) && tier.libelle.Length > 3
                    && !motsAExclure.Contains(tier.libelle.ToUpper()))
                {
                    motbons = RechMotCle(tier.libelle, false).Where(x => !motisEmail(x)).ToArray();
                    if (motbons.Length < 1)
                    {
                        motbons = RechMotCle(tier.libelle, false);
                    }
                    if (motbons.Length != 0)
                    {
                        // The name weighs double its length. For example, a 5-letter name adds 10
                        // plus the TiersLibelle weight and the bonuses.
                        confiance += tier.libelle.Length * 2 + (int)NiveauConfianceTiers.TiersLibelle + GetConfiancePosHauteur(motbons) + GetConfianceCount(motbons);
                    }
                }
                if (!String.IsNullOrEmpty(tier.email) && emails.Count > 0)
                {
                    // Email matching is exact against the addresses found by RecoEmail. There is
                    // no keyword search fallback here.
                    motbons = emails.Where(T => T.text.Equals(tier.email)).ToArray();

                    if (motbons.Length != 0)
                    {
                        confiance += (int)NiveauConfianceTiers.AdresseEmail + GetConfiancePosHauteur(motbons) + GetConfianceCount(motbons);
                    }
                }
                if (confiance > 0)
                {
                    // An account code beginning with "F" adds 50. This applies only to suppliers
                    // already matched by some field.
                    if (tier.compte.IndexOf("F") == 0)
                    {
                        confiance += 50;
                    }
                    lock (lockSync)
                    {
                        tiersReconnus.Add(tier, confiance);
                    }
                }
            });

            // The highest total wins. Ties are resolved by dictionary order, which depends on the
            // order in which the parallel workers inserted entries.
            return tiersReconnus.OrderByDescending(x => x.Value).FirstOrDefault().Key;
        }


        #endregion PRIVATE
    }
}

/*
 * Finds candidate amounts and dates in the OCR characters of the current page. It also records an
 * amount the user confirms for the current supplier. For amounts, RechMotCle locates keyword
 * occurrences. RecoMontantParLigne reads the text to the right of or below each occurrence and
 * keeps non-zero, non-duplicate values, tagged with the keyword position and search direction.
 * ChangeTTC, changeHT and changeTVA mark a chosen amount as forced and store its position in
 * tiersencours, creating a placeholder supplier if none is set. Each then either promotes a
 * matching invoice candidate or reruns RecoMontantFacture. RecoDate fills dates and fulldates from
 * numeric and month-name patterns, then filters them with excluded words, phone spans and the
 * supplier's learned date.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BRIDATO.Util;
using static BRIDATO.Util.ACDOCR;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {
        /// <summary>
        /// Returns every distinct amount found next to any of the keywords in mots. With no learned
        /// direction, or with typeRecherche left at Unknow, both directions are searched for each
        /// keyword hit. Any exception ends the search silently and returns the amounts gathered so
        /// far, possibly an empty list.
        /// </summary>
        private List<Montant> RecoMontant(IEnumerable<string> mots, typeMontantRecherche typeRecherche = typeMontantRecherche.Unknow)
        {
            var out_montant = new List<Montant>();
            try
            {
                foreach (var mot in mots)
                {
                    // Null or empty keywords are skipped rather than passed to RechMotCle.
                    if (string.IsNullOrEmpty(mot)) continue;
                    var pos = RechMotCle(mot);
                    // When the current supplier has learned at least one direction and a specific
                    // amount type is asked for, only that type's learned direction is searched. An
                    // unlearned direction for that type (Unknow) falls back to searching below,
                    // not to both directions.
                    if (tiersencours != null && typeRecherche != typeMontantRecherche.Unknow && 
                        (tiersencours.intelligence.directionTTC != directionRecherche.Unknow
                            || tiersencours.intelligence.directionHT != directionRecherche.Unknow
                         || tiersencours.intelligence.directionTVA != directionRecherche.Unknow
                         ))
                    { foreach (var p in pos)
                        {
                            if (typeRecherche == typeMontantRecherche.TTC)
                            {
                                if (tiersencours.intelligence.directionTTC == directionRecherche.Droite)
                                {
                                    RecoMontantParLigne(out_montant, directionRecherche.Droite, p);
                                }
                                else RecoMontantParLigne(out_montant, directionRecherche.Bas, p);
                            }
                            else if (typeRecherche == typeMontantRecherche.HT)
                            {
                                if (tiersencours.intelligence.directionHT == directionRecherche.Droite)
                                {
                                    RecoMontantParLigne(out_montant, directionRecherche.Droite, p);
                                }
                                else RecoMontantParLigne(out_montant, directionRecherche.Bas, p);
                            }
                            else if (typeRecherche == typeMontantRecherche.TVA)
                            {
                                if (tiersencours.intelligence.directionTVA == directionRecherche.Droite)
                                {
                                    RecoMontantParLigne(out_montant, directionRecherche.Droite, p);
                                }
                                else RecoMontantParLigne(out_montant, directionRecherche.Bas, p);
                            }
                        }
                        // Skips the two-direction search below, so a learned supplier never gets
                        // both directions for a typed search.
                        continue;
                    }
                    // Right is searched before below. Since RecoMontantParLigne drops a value
                    // already in the list, an amount found in both places keeps the right-hand
                    // keyword as its motClef.
                    foreach (var p in pos)
                    {
                        RecoMontantParLigne(out_montant, directionRecherche.Droite, p);
                        RecoMontantParLigne(out_montant, directionRecherche.Bas, p);
                    }
                }
            }
            catch { }
            return out_montant;
        }

        /// <summary>
        /// Reads the text chain to the right on the same line (ChaineLigne) or the one below
        /// (ChaineDessous) starting from the keyword mot. It parses amounts from that chain's
        /// characters and appends the new ones to montants. Any direction other than Droite or Bas
        /// leaves end null and adds nothing.
        /// </summary>
        private void RecoMontantParLigne(List<Montant> montants, directionRecherche direction, positionMot mot)
        {
            positionMot end = null;
            switch (direction)
            {
                case directionRecherche.Droite:
                    end = ChaineLigne(mot);
                    break;
                case directionRecherche.Bas:
                    end = ChaineDessous(mot);
                    break;
                default:
                    break;
            }
            // Chains mentioning FRANC, FRANCS, FRF or FF are rejected whole, so amounts written in
            // francs never enter the list.
            if (end == null || Regex.IsMatch(end.text, @"FRANCS?|FR?F")) return;
            // Calls the overload that parses a character sequence, not the keyword overload above,
            // so there is no recursion.
            var reco = RecoMontant(end.caracteres);
            if (reco == null) return;
            {
                foreach (var mt in reco)
                {
                    // Zero values are ignored, and a value equal to one already in montants is
                    // dropped even if found from another keyword. For example, 120.00 found right
                    // of two different keywords is kept once.
                    if (mt.value != 0 && !montants.Any(T=>T.value == mt.value))
                    {
                        // The keyword's OCR span, bounding box, text, page and characters are
                        // copied into a positionMotClef along with the direction. The amount's
                        // page is aligned to the keyword's page.
                        var recopos = new positionMotClef(direction, mot.nbocrdebut, mot.nbocrfin, mot.left, mot.right, mot.bottom, mot.top, mot.text, mot.idPage, mot.caracteres);
                        mt.motClef = recopos;
                        mt.position.idPage = recopos.idPage;
                        montants.Add(mt);
                    }

                }
            }
        }
        /// <summary>
        /// Records TTCTrouve as the user-forced total. The amount and every entry in Chiffres at
        /// the same position get bForce. The supplier learns the TTC zone from the position and the
        /// page width and height. If an invoice candidate already has this TTC value, it is pushed
        /// to the top. Otherwise TTC is reset to this single amount and the invoice amounts are
        /// recomputed.
        /// </summary>
        private void ChangeTTC(Montant TTCTrouve)
        {
            TTCTrouve.bForce = true;
            // ToArray only forces the Select to run, so the assignment to bForce happens. The
            // projected array is thrown away.
            Chiffres.Where(T=>T.position == TTCTrouve.position).Select(T => T.bForce = true).ToArray();
            // Without a current supplier, a placeholder Tiers flagged bfake is created, so the
            // learned position has somewhere to live.
            if (tiersencours == null) { tiersencours = new Tiers(); tiersencours.compte = "ACDFAKETIERS"; tiersencours.bfake = true; }
            tiersencours.TTC = new Tiers.positionApprentissage(TTCTrouve.position, this.iLargeur, this.iHauteur);
            tiersencours.TTC.bforce = true;
            MontantFacture montantfactures = null;
            if (montantsFacture != null && montantsFacture.Count > 0)
            {
                montantfactures = montantsFacture.Where(T => T.TTC.value == TTCTrouve.value).FirstOrDefault();
                if (montantfactures != null)
                {
                    // A weight of 9999999 combined with the descending sort puts this candidate
                    // first in montantsFacture.
                    montantfactures.ponderation = 9999999;
                    montantsFacture = montantsFacture.OrderByDescending(T=>T.ponderation).ToList();
                }
            }
            if (montantfactures == null)
            {
                if (TTC == null) TTC = new SortedSet<Montant>();
                
                // Unlike changeHT and changeTVA, TTC is emptied first, so only the forced total
                // remains before RecoMontantFacture runs.
                TTC.Clear();
                TTC.Add(TTCTrouve);
                RecoMontantFacture(false);
            }
        }
        /// <summary>
        /// Records HTTrouve as the forced pre-tax amount for the VAT rate taux. It follows the same
        /// marking and placeholder-supplier steps as ChangeTTC. The supplier keeps at most one
        /// learned HT zone per rate.
        /// </summary>
        private void changeHT(int taux, Montant HTTrouve)
        {
            HTTrouve.bForce = true;
            Chiffres.Where(T => T.position== HTTrouve.position).Select(T => T.bForce = true).ToArray();
            if (tiersencours == null) { tiersencours = new Tiers(); tiersencours.compte = "ACDFAKETIERS"; tiersencours.bfake = true; }
            if (tiersencours.HT == null) tiersencours.HT = new List<Tiers.positionApprentissageHTTVA>();
            // Any earlier zone for the same rate is removed before the new one is added. Zones for
            // other rates are untouched.
            var oldHT = tiersencours.HT.Where(T => T.taux == taux).FirstOrDefault();
            if (oldHT != null) tiersencours.HT.Remove(oldHT);
            oldHT = new Tiers.positionApprentissageHTTVA(new Tiers.positionApprentissage(HTTrouve.position, this.iLargeur, this.iHauteur), taux);
            oldHT.Zone.bforce = true;
            tiersencours.HT.Add(oldHT);
            // The rate is also registered on the supplier as valid from DateTime.MinValue until
            // one hour from now.
            tiersencours.AjouteTauxTVA(DateTime.MinValue, DateTime.Now.AddHours(1), taux);
            MontantHT montants = null;
                // The existing candidates are searched only when this.HT already holds amounts.
                // The first candidate whose HT line has the same value and rate is promoted and
                // the loop stops.
                if (this.HT!=null && this.HT.Count  > 0)
                {
                    foreach (var m in montantsFacture)
                    {
                        montants = m.HT.Where(T => T.HT.value == HTTrouve.value && T.taux == taux).FirstOrDefault();
                        if (montants != null)
                        {
                            m.ponderation = 9999999;
                            montantsFacture = montantsFacture.OrderByDescending(T=>T.ponderation).ToList();
                            break;
                        }
                    }
                }

                // HTTrouve is added to the existing HT set without clearing it. RecoMontantFacture
                // reruns only when no candidate was promoted.
                if (HT == null) HT = new SortedSet<Montant>();
                HT.Add(HTTrouve);
                if (montants == null) RecoMontantFacture(false);
            
        }
        /// <summary>
        /// Records TVATrouve as the forced VAT amount for rate taux, mirroring changeHT. It
        /// replaces the supplier's TVA zone for that rate. It differs from changeHT in that it does
        /// not register the rate on the supplier.
        /// </summary>
        private void changeTVA(int taux, Montant TVATrouve)
        {
            TVATrouve.bForce = true;
            Chiffres.Where(T => T.position == TVATrouve.position).Select(T => T.bForce = true).ToArray();
            if (tiersencours == null) { tiersencours = new Tiers(); tiersencours.compte = "ACDFAKETIERS"; tiersencours.bfake = true; }
            if (tiersencours.TVA == null) tiersencours.TVA = new List<Tiers.positionApprentissageHTTVA>();
            var oldTVA = tiersencours.TVA.Where(T => T.taux == taux).FirstOrDefault();
            if (oldTVA != null) tiersencours.TVA.Remove(oldTVA);
            oldTVA = new Tiers.positionApprentissageHTTVA(new Tiers.positionApprentissage(TVATrouve.position, this.iLargeur, this.iHauteur), taux);
            oldTVA.Zone.bforce = true;
            tiersencours.TVA.Add(oldTVA);
            MontantHT montants = null;
            {
                // A candidate matches when one of its HT lines carries this VAT value at this
                // rate. The first match is weighted to the top of montantsFacture.
                if (TVA != null && TVA.Count > 0)
                {
                    foreach (var m in montantsFacture)
                    {
                        montants = m.HT.Where(T => T.TVA.value == TVATrouve.value && T.taux == taux).FirstOrDefault();
                        if (montants != null)
                        {
                            m.ponderation = 9999999;
                            montantsFacture = montantsFacture.OrderByDescending(T => T.ponderation).ToList();
                            break;
                        }
                    }
                }
                if (TVA == null) TVA = new SortedSet<Montant>();
                TVA.Add(TVATrouve);
                if (montants == null) RecoMontantFacture(false);
            }
        }
        
        /// <summary>
        /// Finds dates in the page characters in two passes. First it reads digit groups around
        /// '/', '-' or '.' separators, then month words with digits before and after. Each date
        /// bounded by spaces or text ends goes to fulldates, and those that pass isDateValide also
        /// go to dates. When isMultiPage is true the earlier lists are kept, so pages accumulate.
        /// </summary>
        private void RecoDate(bool isMultiPage = false)
        {
            if (!isMultiPage)
            {
                dates = new List<positionMotDate>();
                fulldates = new List<positionMotDate>();
            }
            StringBuilder builder = new StringBuilder();
            foreach (var c in caracts)
            {
                // Separators at index 10 or less are skipped. This keeps both reading windows,
                // which start 2 and 4 characters before the separator, at index 7 or more.
                if (c.nbocr <= 10) continue;
                if (c.text != '/' && c.text != '-' && c.text != '.') continue;
                builder.Clear();
                {
                    // The window covers 10 characters, and each space inside it extends the window
                    // by one while being skipped. It stops at the first character that is neither
                    // a digit, the same separator, nor a space.
                    int zero = 10; int j = 0;
                    for (int i = c.nbocr - 2; i < c.nbocr - 2 + zero; i++)
                    {
                        if (i >= caracts.Count ||
                            (!isDecimal(caracts[i].text) && caracts[i].text != c.text && caracts[i].text != ' ')) break;
                        else if (caracts[i].text == ' ') zero++;
                        else if (caracts[i].text == c.text) j++;
                        else
                        {
                            builder.Append(caracts[i].text);
                        }
                    }
                    // A date must use exactly two identical separators. One separator, or more
                    // than two, empties the digits so no parse length matches.
                    if (j > 2 || j == 1)
                    {
                        builder.Clear();// ce n'est pas une date
                    }
                    string str = builder.ToString().Replace(c.text.ToString(), "");
                    positionMotDate datefr = null;
                    positionMotDate dateus = null;
                    positionMotDate date = null;
                    DateTime? dat = null;
                    try
                    {
                        // Example: "12/03/2024" with the separator at k reads from k-2 as
                        // 12032024, with j=2. That is 8 digits parsed day-first, and nbocrfin =
                        // k-2+8+2-1 = k+7, the final '4'.
                        if (str.Length == 8)
                        {
                            dat = BRIDATODate.DateChaineVersDateTime(str, BRIDATODate.Format.ddMMyyyy);
                            datefr = new positionMotDate(dat.Value);
                            datefr.idPage = IdPageEnCour;
                            datefr.nbocrdebut = c.nbocr - 2;
                            datefr.nbocrfin = datefr.nbocrdebut + str.Length + j - 1;
                            completePosition(datefr, pageEnCours.caracteres);
                            datefr.text = str;
                        }
                        else if (str.Length == 6)
                        {
                            // Six digits such as 120324 are parsed as ddMMyy. This sets only the
                            // candidate built below, never datefr.
                            dat = BRIDATODate.DateChaineVersDateTime(str, BRIDATODate.Format.ddMMyy);
                        }
                        // Any successful parse, of either length, yields this candidate spanning
                        // the same characters.
                        if (dat != null)
                        {
                            dateus = new positionMotDate(dat.Value);
                            dateus.idPage = IdPageEnCour;
                            dateus.nbocrdebut = c.nbocr - 2;
                            dateus.nbocrfin = dateus.nbocrdebut + str.Length + j - 1;
                            completePosition(dateus, pageEnCours.caracteres);
                            dateus.text = str;
                        }
                    }
                    catch (Exception e) { }

                    // When no 8-digit day-first date was read, the window is restarted 4
                    // characters before the separator to catch year-first forms such as
                    // 2024/03/12.
                    if (datefr == null)
                    {
                        builder.Clear();
                        j = 0; zero = 10;
                        for (int i = c.nbocr - 4; i < c.nbocr - 4 + zero; i++)
                        {
                            if (i >= caracts.Count ||
                                (!isDecimal(caracts[i].text) && caracts[i].text != c.text && caracts[i].text != ' ')) break;
                            else if (caracts[i].text == ' ') zero++;
                            else if (caracts[i].text == c.text) j++;
                            else
                            {
                                builder.Append(caracts[i].text);
                            }
                        }
                        if (j > 2 || j == 1)
                        {
                            builder.Clear();// ce n'est pas une date
                        }
                        str = builder.ToString().Replace(c.text.ToString(), "");
                        dat = null;
                        try
                        {
                            if (str.Length == 8)
                            {
                                // Eight digits here use the year-first format, and a success
                                // becomes datefr directly.
                                dat = BRIDATODate.DateChaineVersDateTime(str, BRIDATODate.Format.ssAAMMJJ);
                                datefr = new positionMotDate(dat.Value);
                                datefr.idPage = IdPageEnCour;
                                datefr.nbocrdebut = c.nbocr - 4;
                                datefr.nbocrfin = datefr.nbocrdebut + str.Length + j - 1;
                                completePosition(datefr, pageEnCours.caracteres);
                                datefr.text = str;
                            }
                            else if (str.Length == 6)
                            {
                                // Six digits are parsed as AAMMJJ. That candidate records
                                // nbocrdebut at separator minus 2.
                                dat = BRIDATODate.DateChaineVersDateTime(str, BRIDATODate.Format.AAMMJJ);
                            }
                            if (dat != null)
                            {
                                date = new positionMotDate(dat.Value);
                                date.idPage = IdPageEnCour;
                                date.nbocrdebut = c.nbocr - 2;
                                date.nbocrfin = date.nbocrdebut + str.Length + j - 1;
                                completePosition(date, pageEnCours.caracteres);
                                date.text = str;
                            }
                        }
                        catch { }
                    }
                    // Without an 8-digit match, the day-first 6-digit candidate is preferred when
                    // valid. The year-first one is used only when it is valid and the day-first
                    // one is not.
                    if (datefr == null)
                    {
                        if (!isDateValide(dateus) && isDateValide(date))
                            datefr = date;
                        else if (isDateValide(dateus))
                            datefr = dateus;
                    }
                    if (datefr != null)
                    {
                        // The date must be preceded by a space or start the text, and followed by
                        // a space or end it. This rejects digits that are part of a longer token.
                        if (datefr.nbocrdebut == 0 || isEspace(caracts[datefr.nbocrdebut - 1]))
                        {
                            if (datefr.nbocrfin >= caracts.Count - 1 || isEspace(caracts[datefr.nbocrfin + 1]))
                            {
                                fulldates.Add(datefr);
                                // Dates outside isDateValide's range stay in fulldates. Valid ones
                                // get their text rewritten to the short date form before entering
                                // dates.
                                if (isDateValide(datefr.value))
                                {
                                    datefr.text = datefr.value.ToShortDateString();
                                    dates.Add(datefr);
                                }

                            }
                        }
                    }
                }
            }
            // Three lists of twelve month words. numeroMois cycles 1 to 12 through each list, so
            // every word maps to its month number.
            var nomsMois = new string[] { "JAN", "FEV", "MAR", "AVR", "MAI", "JUIN", "JUIL", "AOU", "SEP", "OCT", "NOV", "DEC", "JANVIER", "FEVRIER", "MARS", "AVRIL", "MAI", "JUIN", "JUILLET", "AOUT", "SEPTEMBRE", "OCTOBRE", "NOVEMBRE", "DECEMBRE", "JAN.", "FEV.", "MAR.", "AVR.", "MAI.", "JUIN.", "JUIL.", "AOU.", "SEP.", "OCT.", "NOV.", "DEC." };
            // Month words are matched against the filtered characters (caractfiltre), so
            // neighbours are read in that list rather than in caracts.
            var carnCorrige = caractfiltre.ToList();
            int numeroMois = 0;
            foreach (var mot in nomsMois)
            {
                // The modulo and increment run before the search, giving 1 for JAN, 12 for DEC,
                // then 1 again for JANVIER and JAN.
                numeroMois %= 12;
                numeroMois++;
                foreach (var pos in RechMotCle(mot))
                {
                    // Both the first and last characters of the hit must also exist in the
                    // filtered list. Otherwise the hit is ignored.
                    int indexOfD = carnCorrige.IndexOf(caracts[pos.nbocrdebut]);
                    int indexOfF = carnCorrige.IndexOf(caracts[pos.nbocrfin]);
                    if (indexOfD >= 0 && indexOfF >= 0)
                    {
                        builder.Clear();
                        // These bounds leave room for the two characters read before the word and
                        // the four after it.
                        if (pos.nbocrdebut > 3 && pos.nbocrfin < carnCorrige.Count - 6)
                        {
                            // Two digits before the month become the day. A single digit is padded
                            // with a leading 0, and the start index moves back over the digits
                            // read.
                            if (isDecimal(carnCorrige[indexOfD - 1].text))
                            {
                                if (isDecimal(carnCorrige[indexOfD - 2].text))
                                {
                                    builder.Append($"{carnCorrige[indexOfD-2].text}{carnCorrige[indexOfD-1].text}");
                                    indexOfD += -2;
                                }
                                else
                                {
                                    builder.Append($"0{carnCorrige[indexOfD-1].text}");
                                    indexOfD += -1;
                                }

                            }
                            builder.Append(numeroMois.ToString().PadLeft(2, '0'));
                            {
                                // Four digits after the word form the year. Two digits are
                                // prefixed with 20. For example, 5MARS24 becomes 05032024 and is
                                // parsed day-first.
                                if (isDecimal(carnCorrige[indexOfF + 1].text) && isDecimal(carnCorrige[indexOfF + 2].text))
                                {
                                    if (isDecimal(carnCorrige[indexOfF + 3].text) && isDecimal(carnCorrige[indexOfF + 4].text))
                                    {
                                        builder.Append($"{carnCorrige[indexOfF + 1].text}{carnCorrige[indexOfF + 2].text}{carnCorrige[indexOfF + 3].text}{carnCorrige[indexOfF + 4].text}");
                                        indexOfF += 4;
                                    }
                                    else
                                    {
                                        builder.Append($"20{carnCorrige[indexOfF + 1].text}{carnCorrige[indexOfF + 2].text}");
                                        indexOfF += 2;
                                    }

                                }
                            }

                            DateTime? dat = null;
                            string str = builder.ToString();
                            try
                            {
                                // Only 8- or 6-character strings are parsed. Parse failures are
                                // swallowed, leaving dat null.
                                if (str.Length == 8)
                                {
                                    dat = BRIDATODate.DateChaineVersDateTime(str, BRIDATODate.Format.ddMMyyyy);

                                }
                                if (str.Length == 6)
                                {
                                    dat = BRIDATODate.DateChaineVersDateTime(str, BRIDATODate.Format.ddMMyy);
                                }

                            }
                            catch { }
                            if (dat != null)
                            {
                                var datefr = new positionMotDate(dat.Value);
                                datefr.idPage = IdPageEnCour;
                                datefr.nbocrdebut = carnCorrige[indexOfD].nbocr;
                                datefr.nbocrfin = carnCorrige[indexOfF].nbocr;
                                completePosition(datefr, pageEnCours.caracteres);
                                datefr.text = str;
                                // The same space boundary test as the numeric pass is applied,
                                // using the caracts indices stored on the date.
                                if (datefr.nbocrdebut == 0 || isEspace(caracts[datefr.nbocrdebut - 1]))
                                {
                                    if (datefr.nbocrfin == carnCorrige.Count || isEspace(caracts[datefr.nbocrfin + 1]))
                                    {
                                        fulldates.Add(datefr);
                                        if (isDateValide(datefr.value))
                                        {
                                            datefr.text = datefr.value.ToShortDateString();
                                            dates.Add(datefr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // When the supplier has a learned date zone, its text is read and cleaned by
            // epureDate. The result acts both as a match target and as a fallback date.
            positionMotDate dateAppriseepurée = null;
            if (tiersencours != null && tiersencours.Date != null)
            {
                var texteDateApprise = getTexte(tiersencours.Date);
                if (texteDateApprise != null) { dateAppriseepurée = epureDate(texteDateApprise); }
            }
            if (dates.Count > 0)
            {


                try
                {
                    // The filtering below runs only when MotsDate has entries. Otherwise dates is
                    // left as found.
                    var nonValide = this.MotsDate.ToArray();
                    if (nonValide.Length > 0)
                    {
                        var datesf = new List<positionMotDate>();

                        foreach (var date in dates)
                        {
                            bool b = true;
                            // Element 0 is the text before the date on its line and element 1 the
                            // text above it. Both are compared in upper case without accents.
                            var prec = chaineAvantchaineDessus(date);
                            string avant = prec[0];
                            if (!string.IsNullOrEmpty(avant))
                                avant = BRIDATOChaine.SansAccent(avant.ToUpper());
                            string dessus = prec[1];
                            if(!string.IsNullOrEmpty(dessus.ToUpper()))
                                dessus = BRIDATOChaine.SansAccent(dessus);
                            foreach (var mot in nonValide)
                            {
                                if (!string.IsNullOrEmpty(avant) && avant.IndexOf(mot.ToUpper()) > -1)
                                {
                                    b = false;
                                    break;
                                }
                                if (!string.IsNullOrEmpty(dessus) && dessus.ToUpper().IndexOf(mot.ToUpper()) > -1)
                                {
                                    b = false;
                                    break;
                                }
                            }
                            // A date lying entirely inside a detected telephone number's span is
                            // rejected.
                            if (telephones.Any(T => T.nbocrdebut <= date.nbocrdebut && T.nbocrfin >= date.nbocrfin)) b = false;
                            // A rejected date is still kept when its text equals the learned date.
                            // Duplicate texts are kept once.
                            if (b || (dateAppriseepurée != null && date.text == dateAppriseepurée.text))
                            {
                                if (!datesf.Any(T => T.text == date.text)) datesf.Add(date);
                            }
                        }
                        // Dates are sorted from top to bottom of the page.
                        dates = datesf.OrderBy(T => T.top).ToList();
                        if (dateAppriseepurée != null)
                        {
                            // With a learned date, only dates whose text equals it remain, and
                            // that may leave the list empty.
                            dates = datesf.Where(T=>T.text == dateAppriseepurée.text).ToList();
                        }
                        if (dates == null) dates = datesf.OrderBy(T => T.top).ToList();
                    }
                }
                catch { }
            }
            // If nothing survived, the supplier's learned date, when present, becomes the only
            // date.
            if (dates == null || dates.Count == 0)
            {
                if (dateAppriseepurée != null) dates.Add(dateAppriseepurée);
            }

        }
        /// <summary>
        /// Accepts a date with a year from 1980 to 2030. Outside debug mode, it must also lie
        /// strictly in the past and fewer than 730 days before now, so tomorrow or three years ago
        /// is rejected.
        /// </summary>
        private bool isDateValide(DateTime? date)
        {
            if (date == null) return false;
            if (date.Value.Year < 1980 || date.Value.Year > 2030) return false;
            // In debug mode any date in the year range passes, including future ones.
            if (this.bdebug || ((System.DateTime.Now - date.Value).TotalDays < 730 && (System.DateTime.Now - date.Value).TotalDays > 0)) return true;
            return false;

        }

        /// <summary>
        /// Null is rejected. Otherwise the check applies to the date's value.
        /// </summary>
        private bool isDateValide(positionMotDate date)
        {
            if (date == null) return false;
            return isDateValide(date.value);
        }
    }
}

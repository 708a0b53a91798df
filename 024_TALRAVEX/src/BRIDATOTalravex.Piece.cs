/*
 * Finds dates, reference candidates and SIREN numbers in the OCR characters of the current page,
 * and stores them in shared lists. epureDate adds every date it reads to fulldates. pieceisDate
 * and isRegExDate then reject candidates that overlap those dates, so dates read earlier narrow
 * later searches. RecoPiece finds keywords and reads a value to their right or below through
 * RecoPieceVersDirection and traitementPiece. It merges duplicates in Pieces and ranks them,
 * giving precedence to a value stored in tiersencours. RecoPieceRegex reranks Pieces with the
 * pattern from tiersencours and the keywords RecoPiece gathered, changePiece forces one value, and
 * RecoSiren scans for SIREN numbers.
 */
using BRIDATO.Util;
using static BRIDATO.Util.ACDOCR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {
        /// <summary>
        /// Reads a date from the word's characters in two passes: first numeric dates built around
        /// a separator, then dates written with a French month name. Every date parsed is added to
        /// fulldates. Outside debug mode, a date less than two years before now, or any later date,
        /// is not returned and the search goes on. The first other date is returned with its text
        /// set to a short date string. Null input, no usable date or any exception gives null.
        /// </summary>
        private positionMotDate epureDate(positionMot Date)
        {


            if (Date == null)
                return null;
            try
            {
                List<OCRCaractere> caracteres = Date.caracteres;
                StringBuilder strtemp = new StringBuilder();
                List<string> split = new List<string>() { "/", "-", "." };
                #region Phase 1
                foreach (OCRCaractere separateur in caracteres)
                {
                    if (split.Contains(separateur.text.ToString()))
                    {
                        strtemp.Clear();
                        int tailleFenetre = 10;
                        int nbdash = 0;
                        // The window starts two characters before the separator, or at the word's
                        // start, and ends ten after it; each space met widens it by one, so
                        // "12 / 03 / 2021" is still read in full.
                        for (int iBoucleBase = caracteres.IndexOf(separateur) - 2; iBoucleBase < caracteres.IndexOf(separateur) + tailleFenetre; iBoucleBase++)
                        {
                            if (iBoucleBase >= 0 && iBoucleBase < caracteres.Count)
                            {
                                // Inside the window, digits are kept and the separator in hand is
                                // counted. Any other character, including the other two
                                // separators, is skipped without ending the window.
                                if (isDecimal(caracteres[iBoucleBase].text) || caracteres[iBoucleBase].text == separateur.text || caracteres[iBoucleBase].text == ' ')
                                {
                                    if (caracteres[iBoucleBase].text == ' ')
                                        tailleFenetre++;
                                    else if (caracteres[iBoucleBase].text == separateur.text)
                                        nbdash++;
                                    else
                                        strtemp.Append(caracteres[iBoucleBase].text);
                                }
                            }
                        }
                        if (nbdash > 2)
                            strtemp.Clear();
                        string sDT = strtemp.ToString().Replace(separateur.text.ToString(), "");
                        DateTime? d = null;
                        try
                        {
                            // Only eight or six digits are parsed, as day, month and a four- or
                            // two-digit year: '12/03/2021' gives '12032021'. A stray digit caught
                            // by the widened window, as in '12/03/2021 5', makes nine digits and
                            // yields nothing. Parse errors are swallowed.
                            if (sDT.Length == 8)
                                d = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(sDT, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA);
                            if (sDT.Length == 6)
                                d = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(sDT, BRIDATO.Util.BRIDATODate.Format.JJMMAA);
                        }
                        catch
                        {

                        }
                        // Years outside 1980 to 2030 are ignored and the next separator is tried.
                        if (d != null && d.Value.Year >= 1980 && d.Value.Year <= 2030)
                        {
                            positionMotDate positionMotDate = new positionMotDate(d.Value);
                            // The start is taken as two characters before the separator, and the
                            // span covers the digits plus the separators. For '12/03/2021' with
                            // the first '/' at nbocr 102, nbocrdebut is 100 and nbocrfin is 100 +
                            // 8 + 2 - 1 = 109.
                            positionMotDate.nbocrdebut = separateur.nbocr - 2;
                            positionMotDate.nbocrfin = positionMotDate.nbocrdebut + sDT.Length + nbdash - 1;
                            completePosition(positionMotDate, pageEnCours.caracteres);
                            positionMotDate.text = sDT;
                            fulldates.Add(positionMotDate);
                            // TotalDays is negative for a future date, so future dates also take
                            // this branch; the date stays in fulldates for the date checks used by
                            // the candidate search.
                            if (!bdebug && (DateTime.Now - d.Value).TotalDays < (365 * 2))
                                continue;
                            positionMotDate.text = d.Value.ToShortDateString();
                            return positionMotDate;
                        }

                    }

                }
                #endregion
                #region Phase 2
                // Three groups of twelve (short forms, full names, and short forms with a trailing
                // dot), each in calendar order, so an entry's index modulo 12 plus one is its
                // month.
                string[] mois = new string[]{                    "JAN","FEV","MAR","AVR","MAI","JUIN","JUIL","AOU","SEP","OCT","NOV","DEC",
                    "JANVIER","FEVRIER","MARS","AVRIL","MAI","JUIN","JUILLET","AOUT","SEPTEMBRE","OCTOBRE","NOVEMBRE","DECEMBRE",
                    "JAN.","FEV.","MAR.","AVR.","MAI.","JUIN.","JUIL.","AOU.","SEP.","OCT.","NOV.","DEC."
                                                };

                // From here the list holds only characters that pass isCar after SansAccent, and
                // both the month search and the digit lookups around it run over this filtered
                // list.
                caracteres = Date.caracteres.Where(T => isCar(SansAccent(T.text))).ToList();
                int NumeroMois = 0;
                foreach (string sMois in mois)
                {
                    // The counter runs from 1 to 12 and starts again for each group: 'MARS', the
                    // fifteenth entry, gives 3.
                    NumeroMois = NumeroMois % 12;
                    NumeroMois++;
                    foreach (positionMot motM in RechMotCle(sMois, caracteres.ToArray()))
                    {
                        // The hit's character numbers are used as indexes into caracts, and those
                        // characters are then found again in the filtered list; a first character
                        // missing from it gives -1, which the test below rejects.
                        int id = caracteres.IndexOf(caracts[motM.nbocrdebut]);
                        int idf = caracteres.IndexOf(caracts[motM.nbocrfin]);
                        strtemp.Clear();
                        // A month needs at least one character before it and two after, which also
                        // keeps idf + 1 and idf + 2 in range for the year test.
                        if (id > 0 && idf < caracteres.Count - 2)
                        {
                            // One or two digits before the month form the day, and a single digit
                            // is padded with '0'; with no digit before the month, no day is added.
                            if (isDecimal(caracteres[id - 1].text))
                            {
                                if (id > 1 && isDecimal(caracteres[id - 2].text))
                                    strtemp.Append(caracteres[id - 2].text.ToString() + caracteres[id - 1].text);
                                else
                                    strtemp.Append("0" + caracteres[id - 1].text);
                            }
                        
                            strtemp.Append(NumeroMois.ToString().PadLeft( 2,'0'));
                            // Two digits after the month start the year. Four digits are used as
                            // they are, and only idf + 3 and idf + 4 need the bound check. Two
                            // digits get '20' in front, so '5MARS21' becomes '05' + '03' + '2021'.
                            if (isDecimal(caracteres[idf + 1].text) && isDecimal(caracteres[idf + 2].text))
                            {
                                if (idf + 4 < caracteres.Count && isDecimal(caracteres[idf + 3].text) && isDecimal(caracteres[idf + 4].text))
                                    strtemp.Append(caracteres[idf + 1].text.ToString() + caracteres[idf + 2].text + caracteres[idf + 3].text + caracteres[idf + 4].text);
                                else
                                    strtemp.Append("20" + caracteres[idf + 1].text + caracteres[idf + 2].text);
                            }


                            DateTime? d = null;
                            string sDT = strtemp.ToString();
                            try
                            {
                                if (sDT.Length == 8)
                                    d = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(sDT, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA);
                                if (sDT.Length == 6)
                                    d = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(sDT, BRIDATO.Util.BRIDATODate.Format.JJMMAA);
                            }
                            catch
                            {

                            }
                            // Unlike the numeric pass, no year range is checked here.
                            if (d != null)
                            {
                                positionMotDate positionMotDate = new positionMotDate(d.Value);
                                // The date's position is that of the month word only, not of the
                                // day and year around it.
                                positionMotDate.nbocrdebut = motM.nbocrdebut;
                                positionMotDate.nbocrfin = motM.nbocrfin;
                                completePosition(positionMotDate, pageEnCours.caracteres);
                                positionMotDate.text = sDT;
                                fulldates.Add(positionMotDate);
                                if (!bdebug && (DateTime.Now - d.Value).TotalDays < (365 * 2))
                                    continue;
                                positionMotDate.text = d.Value.ToShortDateString();
                                return positionMotDate;
                            }

                        }
                    }
                }
                #endregion
            }
            catch (Exception)
            {
            }
            // Reached when neither pass returns a date or any step throws.
            return null;
        }


       
        /// <summary>
        /// Collects reference candidates into Pieces by finding each keyword of MotsPiece and
        /// reading the value next to it, then ranks them. With isMultiPage, the list from earlier
        /// pages is kept and extended. A value stored in tiersencours is added or tagged
        /// APPRENTISSAGEMIRF. If a tagged candidate is not a date, it alone stays in Pieces and the
        /// full list goes to PiecesSave.
        /// </summary>
        private void RecoPiece(bool isMultiPage = false)
        {
            if (!isMultiPage)
                Pieces = new List<positionMotPiece>();
            if (SeparateurFact == null)
                SeparateurFact = new SortedSet<string>();
            // traitementPiece keeps a separator only if it is in SeparateurFact, so a hyphen is
            // the default when none is set.
            if (SeparateurFact.Count == 0)
                SeparateurFact.Add("-");

            List<string> listExcule = null;
            try
            {
                foreach (string piece in MotsPiece)
                {
                    if (!string.IsNullOrWhiteSpace(piece))
                    {
                        var tmpPieceFind = RechMotCle(piece, false).ToList();

                        if (tmpPieceFind.Count >= 1)
                        {
                            if (piece.Equals("NUMERO"))
                            {
                                // The hits are walked from the end, so removing one does not shift
                                // those not yet checked. The text compared is what ChaineLigne
                                // returns, without accents, and it must start with the listed
                                // phrase, leading space included.
                                for(int x = tmpPieceFind.Count - 1; x >= 0; x--)
                                {
                                    // The exclusion list is built on the first NUMERO hit and
                                    // reused for the rest.
                                    if (listExcule == null)
                                    {
                                        listExcule = new List<string>();
                                        listExcule.Add(" DE TVA");
                                        listExcule.Add(" CLIENT");
                                        listExcule.Add(" DE CLIENT");
                                        listExcule.Add(" AGREMENT");
                                        listExcule.Add(" CERTIFICAT");
                                        listExcule.Add(" D'IDENTIFICATION");
                                        listExcule.Add(" DE LIGNE");
                                    }
                                    var t = ChaineLigne(tmpPieceFind[x], false, false);
                                    if(t != null)
                                    {
                                        string tex = SansAccent(t.text);
                                        foreach(string exc in listExcule)
                                        {
                                            if(tex.StartsWith(exc))
                                            {
                                                tmpPieceFind.Remove(tmpPieceFind[x]);
                                            }
                                        }
                                    }
                                }//Pour ne pas prendre comme motclé d'ancrage le NUMERO DE TVA, DE CLIENT, etc.
                            }
                            if (tmpPieceFind.Count >= 1)
                            {
                                // Every remaining hit is recorded in motPieceReconnus, which
                                // RecoPieceRegex uses to find the reference keyword line.
                                motPieceReconnus.AddRange(tmpPieceFind);
                                foreach (positionMot motTrouve in tmpPieceFind)
                                {
                                    // With a learned direction, only that direction is searched
                                    // and new candidates are flagged as learned; otherwise both
                                    // right and below are tried.
                                    if (tiersencours != null && tiersencours.intelligence != null && tiersencours.intelligence.directionPiece != directionRecherche.Unknow)
                                        RecoPieceVersDirection(motTrouve, piece, tiersencours.intelligence.directionPiece, true);
                                    else
                                    {
                                        // Comparing the count before and after tells whether the
                                        // normal search added a candidate; if it did not, the
                                        // aggressive variant is tried. A value that merges into an
                                        // existing candidate adds nothing, so it also triggers the
                                        // retry.
                                        int ipiecetmp = Pieces.Count;
                                        RecoPieceVersDirection(motTrouve, piece, directionRecherche.Droite);
                                        if (ipiecetmp == Pieces.Count)
                                            RecoPieceVersDirection(motTrouve, piece, directionRecherche.Droite, false, true);
                                        int ipiecetmp2 = Pieces.Count;
                                        RecoPieceVersDirection(motTrouve, piece, directionRecherche.Bas);
                                        if (ipiecetmp2 == Pieces.Count)
                                            RecoPieceVersDirection(motTrouve, piece, directionRecherche.Bas, false, true);
                                    }

                                }
                            }

                        }
                    }
                }
            }
            catch
            {
            }



            Pieces.Sort(new SortPiecesByDistance());
            if (tiersencours != null && tiersencours.Piece != null)
            {
                // The stored value is used when no direction was learned, or when the keyword
                // search found nothing.
                if (tiersencours.intelligence.directionPiece == directionRecherche.Unknow || Pieces.Count <= 0)
                {
                    // getTexte locates the stored value on the page. Its coordinates and
                    // characters are copied into a new candidate, which getPieceComplete then
                    // completes.
                    positionMot pieceTrouvee = getTexte(tiersencours.Piece);
                    if (pieceTrouvee != null)
                    {
                        positionMotPiece pieceForce = new positionMotPiece();
                        pieceForce.idPage = IdPageEnCour;
                        pieceForce.bottom = pieceTrouvee.bottom;
                        pieceForce.top = pieceTrouvee.top;
                        pieceForce.left = pieceTrouvee.left;
                        pieceForce.right = pieceTrouvee.right;
                        pieceForce.text = pieceTrouvee.text;
                        pieceForce.nbocrdebut = pieceTrouvee.nbocrdebut;
                        pieceForce.nbocrfin = pieceTrouvee.nbocrfin;
                        pieceForce.caracteres = pieceTrouvee.caracteres;
                        pieceForce = getPieceComplete(pieceForce);
                        if (Pieces.Count > 0)
                        {
                            // Among candidates starting at the same character, the one with the
                            // longest keyword lends its keyword record to the stored value.
                            List<positionMotPiece> liste = Pieces.Where(X => X.nbocrdebut == pieceForce.nbocrdebut).OrderByDescending(X => X.motcle.Length).ToList();
                            if (liste.Count > 0)
                                pieceForce.motClef = liste[0].motClef;
                        }
                        if (pieceForce != null)
                        {
                            // A candidate with the same text is tagged instead of adding a
                            // duplicate.
                            positionMotPiece tmpPiece = Pieces.Where(T => T.text == pieceForce.text).FirstOrDefault();
                            if (tmpPiece != null)
                            {
                                tmpPiece.motcle = "APPRENTISSAGEMIRF";
                            }
                            else
                            {
                                pieceForce.motcle = "APPRENTISSAGEMIRF";
                                Pieces.Add(pieceForce);
                            }
                        }
                    }
                }
            }
            // A tagged candidate that is not a date ends the ranking: Pieces becomes that single
            // value, and the full list stays in PiecesSave for RecoPieceRegex.
            positionMotPiece trouvepiece = Pieces.Where(X => X.motcle == "APPRENTISSAGEMIRF" && !isRegExDate(X)).FirstOrDefault();
            if (trouvepiece != null)
            {
                trouvepiece.isFromApprentissage = true;
                PiecesSave = Pieces;
                Pieces = new List<positionMotPiece>() { trouvepiece };
                return;
            }

            // For the ascending keys false sorts first, and for the descending ones true sorts
            // first. The order is: non-dates, then keywords without 'acturé', then texts matching
            // five digit groups or an amount such as '1 234,56' or '12.50'. After that come
            // keywords containing FACTUREN, then N°FACTURE, then NUMERODEFACTURE, then FACTURE.
            // Last, more occurrences and then fewer errors.
            Pieces = Pieces.OrderBy(T => isRegExDate(T)).ThenBy(T => !string.IsNullOrEmpty(T.motClef?.text) && T.motClef.text.Contains("acturé")).ThenByDescending(T => Regex.IsMatch(T.text, @"(?:(?:\d{1,2}[ ]){4}\d{2})|(?:(?:\d{1,2}[.]){4}\d{2})|(?:(?:\d{1,2}[-]){4}\d{2})|([-]?\d{1,3}(?:[ \t]\d{3}){1,3}[,.€]\d{2}|[-]?\d{1,3}(?:,\d{3}){1,3}[.€]\d{2}|[-]?\d{1,3}(?:\.\d{3}){1,3}[.€]\d{2}|[-]?\d{1,8}[,.€]\d{2})")).ThenByDescending(T => T.motcle.ToUpper().Contains("FACTUREN")).ThenByDescending(T => T.motcle.ToUpper().Contains("N°FACTURE")).ThenByDescending(T => T.motcle.ToUpper().Contains("NUMERODEFACTURE")).ThenByDescending(T => T.motcle.ToUpper().Contains("FACTURE")).ThenByDescending(T => T.nboccur).ThenBy(T => T.nberreur).ToList();
            // List.Sort is not stable and orders by SortPiecesByDistance, so the keys above can
            // matter only among candidates that this comparer treats as equal.
            Pieces.Sort(new SortPiecesByDistance());

        }
        /// <summary>
        /// Reads the text to the right of the keyword with ChaineLigne, or below it with
        /// ChaineDessousPiece for any other direction. It extracts a candidate with traitementPiece
        /// and merges it into Pieces by text. A new text becomes a candidate carrying the keyword,
        /// a record of the keyword's position and direction, and the apprentissage flag.
        /// </summary>
        private void RecoPieceVersDirection(positionMot motTrouve, string ligneEnCours, directionRecherche direction, bool apprentissage = false, bool agressif = false)
        {
            positionMot chaineTrouvee;
            if (direction == directionRecherche.Droite)
                chaineTrouvee = ChaineLigne(motTrouve, true, agressif);
            else
                chaineTrouvee = ChaineDessousPiece(motTrouve, agressif);
            if (chaineTrouvee == null)
                return;
            positionMotPiece ChainePiece = traitementPiece(chaineTrouvee, (direction != directionRecherche.Droite));
            if (ChainePiece == null)
                return;
            ChainePiece = getPieceComplete(ChainePiece);
            positionMotPiece FindChaine = Pieces.Where(T => T.text.Equals(ChainePiece.text)).FirstOrDefault();
            if (FindChaine != null)
            {
                // An existing candidate keeps the longest keyword that found it. It counts another
                // occurrence only when this hit starts at a different character, so two searches
                // landing on the same spot count once.
                if (FindChaine.motcle.Length < ligneEnCours.Length)
                    FindChaine.motcle = ligneEnCours;
                if (FindChaine.nbocrdebut != ChainePiece.nbocrdebut)
                    FindChaine.nboccur++;
            }
            else
            {
                ChainePiece.motcle = ligneEnCours;
                positionMotClef positionMotClef = new positionMotClef(direction, motTrouve.nbocrdebut, motTrouve.nbocrfin, motTrouve.left, motTrouve.right, motTrouve.bottom, motTrouve.top, motTrouve.text, motTrouve.idPage, motTrouve.caracteres);
                ChainePiece.motClef = positionMotClef;
                ChainePiece.isFromApprentissage = apprentissage;
                Pieces.Add(ChainePiece);
            }
        }
        /// <summary>
        /// Reranks Pieces using the pattern in tiersencours.intelligence.regexNumeroFacture,
        /// matched over fullText. Each match is added as a candidate flagged isSameAsUsual. The
        /// scan stops at the first match equal to the current top candidate, which is flagged
        /// instead of added. Scores then favour candidates whose keyword sits on the line of the
        /// earliest recognised keyword.
        /// </summary>
        private void RecoPieceRegex()
        {
            // Keeps one keyword hit per start character, then takes the earliest on the page as
            // the reference line.
            motPieceReconnus = motPieceReconnus.GroupBy(x => x.nbocrdebut).Select(x => x.First()).ToList();
            var mostLikelyGoodWord = motPieceReconnus.OrderBy(x => x.nbocrdebut).First();
            var reg = new Regex(tiersencours.intelligence.regexNumeroFacture);

            foreach (Match match in reg.Matches(fullText))
            {
                positionMotPiece pos = new positionMotPiece();
                if (Pieces.Count > 0 && match.Value == Pieces[0].text)
                {
                    pos = Pieces[0];
                    pos.isSameAsUsual = true;
                    break;
                }

                pos.idPage = IdPageEnCour;
                pos.text = match.Value;
                // match.Index is used directly as an index into caracts, so fullText must hold one
                // character per entry of caracts, in the same order.
                pos.nbocrdebut = caracts[match.Index].nbocr;
                pos.nbocrfin = caracts[match.Index + match.Length - 1].nbocr;
                completePosition(pos, pageEnCours.caracteres);
                pos.isSameAsUsual = true;
                // The keyword record is borrowed from the list RecoPiece saved, when that list
                // held the same text.
                if (PiecesSave.Any(x => x.text == pos.text))
                {
                    pos.motClef = PiecesSave.First(x => x.text == pos.text).motClef;
                }

                Pieces.Add(pos);
            }



            Pieces = Pieces.Select(piece =>
            {
                // The score is 100 when the keyword's bottom equals the reference keyword's
                // bottom, plus 50 for a pattern match. A match read beside the reference keyword
                // scores 150, and one with no keyword scores 50.
                piece.nboccur = (piece.motClef != null && piece.motClef.bottom == mostLikelyGoodWord.bottom ? 100 : 0) + (piece.isSameAsUsual ? 50 : 0);
                return piece;
            }).ToList();
            // Ties are broken by the vertical gap between the keyword and the value; a value
            // without a keyword comes after those with one.
            Pieces = Pieces.OrderByDescending(x => x.nboccur).ThenBy(x => x.motClef == null ? int.MaxValue : Math.Abs(x.motClef.bottom - x.bottom)).ToList();
        }

        /// <summary>
        /// Scans the characters read beside a keyword and returns the first token that is long
        /// enough and is neither a date nor a phone number, or null. It keeps digits, characters
        /// passing isCar, SeparateurFact characters after the first position, and single spaces
        /// between digit groups, up to 16 characters. nberreur counts the too-short fragments
        /// dropped before the result.
        /// </summary>
        private positionMotPiece traitementPiece(positionMot chaine, bool bdessous = false)
        {
            positionMotPiece retour = null;
            int nbNumeric = 0;
            int nberr = 0;
            int nbsep = 0;
            // nbNumeric counts kept non-digit characters that pass isCar, plus kept separators. A
            // token is long enough once its length reaches nbNumeric + nbsepMax; for example,
            // 'AB123' has 5 ≥ 2 + 3.
            int nbsepMax = 3;
            Boolean spaceBefore = false;
            foreach (OCRCaractere caract in chaine.caracteres)
            {
                if (retour == null)
                {
                    retour = new positionMotPiece();
                    retour.idPage = IdPageEnCour;
                    retour.text = "";
                    nbNumeric = 0;
                    nberr = 0;
                    nbsep = 0;
                    spaceBefore = false;
                }
                // After a space, a digit joins the token with one space when the token already has
                // a character beyond those nbNumeric counts, so '12 345678' is read as one token.
                if (spaceBefore && retour.text.Length > nbNumeric && isDecimal(caract.text))
                {
                    retour.text += " ";
                    spaceBefore = false;
                }
                else if (spaceBefore)
                {
                    // Otherwise the space ends the token. A token that is too short is dropped and
                    // counted as an error. One long enough is returned unless it is a date or
                    // phone number, in which case a fresh token starts with its counters cleared.
                    if (retour.text.Length < nbNumeric + nbsepMax)
                    {
                        if (!string.IsNullOrEmpty(retour.text))
                            nberr++;
                        retour = new positionMotPiece();
                        retour.idPage = IdPageEnCour;
                        retour.text = "";
                        nbNumeric = 0;
                    }
                    else
                    {
                        // Spaces are removed from the token before comparing it with each stored
                        // phone text.
                        if (!pieceisDate(retour) && !telephones.Any(T => T.text == retour.text.Replace(" ", "")))
                            break;
                        retour = new positionMotPiece();
                        retour.idPage = IdPageEnCour;
                        retour.text = "";
                        nbNumeric = 0;
                        nberr = 0;
                        nbsep = 0;
                    }
                    spaceBefore = false;
                }
                // A character is kept when it is a digit, a space, or a SeparateurFact character
                // after the token's first character. A character passing isCar is kept while
                // nbNumeric is at most nbsepMax + nbsep. All of this holds only while the token
                // has at most 15 characters.
                if ((((isCar(caract.text)) && nbNumeric <= nbsepMax + nbsep) || ((isDecimal(caract.text) || (retour.text.Length > 0 && SeparateurFact != null && SeparateurFact.Contains(caract.text.ToString()) || caract.text == ' ')))) && retour.text.Length <= 15)
                {

                    if (caract.text == ' ')
                    {
                        spaceBefore = true;
                        continue;
                    }

                    // A start of 0 is read as unset, so the first kept character fixes the start.
                    if (retour.nbocrdebut == 0)
                        retour.nbocrdebut = caract.nbocr;
                    if (!isDecimal(caract.text) && isCar(caract.text))
                        nbNumeric++;
                    if (SeparateurFact != null && SeparateurFact.Contains(caract.text.ToString()))
                        nbNumeric++;
                    // nbsep grows with every kept non-space character, not only separators, and is
                    // stored on the result.
                    nbsep++;
                    retour.text += caract.text.ToString();
                    retour.nbocrfin = caract.nbocr;


                }
                else
                {
                    // A rejected character ends the token as a space does. The difference is that
                    // a date or phone token sets retour to null, so the next character starts a
                    // fresh token with all counters reset.
                    if (retour.text.Length >= nbNumeric + nbsepMax) //On s'arrete a l'extremité de notre piece Xxxxxx TOTO (Xéex0090)
                    {
                        if (!pieceisDate(retour) && !telephones.Any(T => T.text == retour.text.Replace(" ", "")))
                            break;
                        retour = null;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(retour.text))
                            nberr++;
                        retour = new positionMotPiece();
                        retour.idPage = IdPageEnCour;
                        retour.text = "";
                        nbNumeric = 0;
                    }
                }
            }

            // Null when the scan ended right after a date or phone token was discarded, or when no
            // characters were read.
            if (retour == null)
                return null;
            retour.nberreur = nberr;
            // The last token must pass the same length, date and phone tests; only then is nbsep
            // stored and its position completed.
            if (retour.text.Length >= nbNumeric + nbsepMax && !pieceisDate(retour) && !telephones.Any(T => T.text == retour.text.Replace(" ", "")))
            {
                retour.nbsep = nbsep;
                completePosition(retour, pageEnCours.caracteres);
            }
            else
                retour = null;
            return retour;
        }
        /// <summary>
        /// True when a known email's character range contains the word's range or lies inside it,
        /// or when the texts are equal. Partial overlaps do not count, and a null emails list gives
        /// false.
        /// </summary>
        private bool motisEmail(positionMot retour)
        {
            if (emails != null && emails.Any(T => (T.nbocrdebut <= retour.nbocrdebut && T.nbocrfin >= retour.nbocrfin) || T.text == retour.text || (T.nbocrdebut >= retour.nbocrdebut && T.nbocrfin <= retour.nbocrfin)))
                return true;
            return false;
        }

        /// <summary>
        /// Treats a candidate as a date when it overlaps a date in fulldates the way motisEmail
        /// tests emails, or when its text parses, by length, as a date less than two years before
        /// now.
        /// </summary>
        private bool pieceisDate(positionMot retour)
        {
            //Verif si la candidat piece n'est pas une date 
            if (fulldates.Any(T => (T.nbocrdebut <= retour.nbocrdebut && T.nbocrfin >= retour.nbocrfin) || T.text == retour.text || (T.nbocrdebut >= retour.nbocrdebut && T.nbocrfin <= retour.nbocrfin)))
                return true;
            try
            {
                DateTime? d = null;
                // Length 4 is read as year and month with a two-digit year, 6 as a four-digit year
                // and month, 8 as year, month and day, and 10 as day, month and year at fixed
                // positions. Other lengths leave d null.
                switch (retour.text.Length)
                {
                    case 4:
                        d = BRIDATODate.DateChaineVersDateTime(retour.text, BRIDATODate.Format.AAMM);
                        break;
                    case 5:
                        d = BRIDATODate.DateChaineVersDateTime(retour.text.Substring(0, 4) + retour.text.Substring(5, 2), BRIDATODate.Format.AAAAMM);
                        break;
                    case 6:
                        d = BRIDATODate.DateChaineVersDateTime(retour.text, BRIDATODate.Format.AAAAMM);
                        break;
                    case 8:
                        d = BRIDATODate.DateChaineVersDateTime(retour.text, BRIDATODate.Format.AAAAMMJJ);
                        break;
                    case 10:
                        // '15/03/2023' is rearranged to '20230315'; the characters at positions 2
                        // and 5 are skipped, whatever they are.
                        d = BRIDATODate.DateChaineVersDateTime(retour.text.Substring(6, 4) + retour.text.Substring(3, 2) + retour.text.Substring(0, 2), BRIDATODate.Format.AAAAMMJJ);
                        break;

                }

                // Only past dates within two years count, because a future date gives a negative
                // TotalDays. Parse errors are swallowed, so unparsable text is not a date.
                if (d != null && (DateTime.Now - d.Value).TotalDays < (2 * 365) && (DateTime.Now - d.Value).TotalDays > 0)
                    return true;

            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// Uses the same overlap test against fulldates as pieceisDate. It then checks for two to
        /// four digits, slash, two digits, slash, two to four digits anywhere in the text, as in
        /// 'FAC 01/02/2023'. RecoPiece uses it for ranking and to accept a tagged value.
        /// </summary>
        private bool isRegExDate(positionMot retour)
        {
            //Verif si la candidat piece n'est pas une date 
            if (fulldates.Any(T => (T.nbocrdebut <= retour.nbocrdebut && T.nbocrfin >= retour.nbocrfin) || T.text == retour.text || (T.nbocrdebut >= retour.nbocrdebut && T.nbocrfin <= retour.nbocrfin)))
                return true;

            return Regex.IsMatch(retour.text, "[0-9]{2,4}/[0-9]{2}/[0-9]{2,4}");
        }
        /// <summary>
        /// Forces pieceTrouve as the only candidate. When tiersencours is set, its stored value
        /// becomes this one, saved with the page size iLargeur and iHauteur and with bforce set.
        /// Pieces is then replaced by a copy of the value's position, text and characters.
        /// </summary>
        private void changePiece(positionMot pieceTrouve)
        {
            if (tiersencours != null)
            {
                tiersencours.Piece = new Tiers.positionApprentissage(pieceTrouve, iLargeur, iHauteur);
                tiersencours.Piece.bforce = true;
            }
            positionMotPiece pp = new positionMotPiece();
            pp.bottom = pieceTrouve.bottom;
            pp.top = pieceTrouve.top;
            pp.left = pieceTrouve.left;
            pp.right = pieceTrouve.right;
            pp.text = pieceTrouve.text;
            pp.nbocrdebut = pieceTrouve.nbocrdebut;
            pp.nbocrfin = pieceTrouve.nbocrfin;
            pp.caracteres = pieceTrouve.caracteres;
            Pieces = new List<positionMotPiece>();
            Pieces.Add(pp);
        }
        /// <summary>
        /// Scans caracts for digit runs, ignoring spaces inside them, and adds to sirens each
        /// distinct nine-digit value that passes BRIDATOChaine.isSirenValide. Any character that is
        /// neither a digit nor a space ends a run; a run still open after the last character is not
        /// checked.
        /// </summary>
        private void RecoSiren(bool isMultiPage = false)
        {
            if (!isMultiPage)
                sirens = new List<positionMot>();
            positionMot Siren = null;
            foreach (OCRCaractere caractere in caracts)
            {
                if (isDecimal(caractere.text))
                {
                    if (Siren == null)
                    {
                        Siren = new positionMot();
                        Siren.idPage = IdPageEnCour;
                        Siren.nbocrdebut = caractere.nbocr;
                        Siren.text = "";
                    }
                    Siren.nbocrfin = caractere.nbocr;
                    Siren.text += caractere.text.ToString();
                }
                else if (!caractere.text.Equals(' ') && Siren != null)
                {
                    switch (Siren.text.Length)
                    {
                        // Runs of 11 or 16 digits keep nine digits from the third one on, and runs
                        // of 14 keep the first nine. Runs of 9 are used whole, and any other
                        // length is cleared. For example, '123 456 789 00012' has 14 digits and
                        // gives '123456789'.
                        case 11:
                        case 16:
                            Siren.text = Siren.text.Substring(2, 9);
                            break;
                        case 14:
                            Siren.text = Siren.text.Substring(0, 9);
                            break;
                        case 9:
                            break;
                        default:
                            Siren.text = "";
                            break;
                    }
                    if (!string.IsNullOrEmpty(Siren.text) && BRIDATOChaine.isSirenValide(Siren.text) )
                    {
                        // The text is saved and set back around completePosition, so the stored
                        // value stays the nine digits chosen above.
                        string stext = Siren.text;
                        completePosition(Siren, pageEnCours.caracteres);
                        Siren.text = stext;
                        // A value already found, on this page or on an earlier one in multi-page
                        // mode, is not added again; the first position found is kept.
                        if (!sirens.Any(T => T.text.ToUpper() == stext.ToUpper()))
                            sirens.Add(Siren);
                    }
                    Siren = null;
                }
            }
        }
    }
}

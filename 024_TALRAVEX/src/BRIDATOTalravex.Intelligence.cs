/*
 * Turns OCR characters into positioned words, builds shape regexes from sample text, and gathers
 * the positions, values and keywords of the first detected amounts, date, invoice number and SIREN
 * into InfoStats and IntelligenceTiers records. Characters flow through segmenteCaracteres (split
 * on horizontal gaps), then fromCaractsToWords (each run becomes a positionMot), then
 * getCloserWord (nearest word to a keyword by Manhattan distance). getInfoStats first calls
 * mappageMotclefs, which swaps entries of montantsFacture[0] for matching objects from the TTC, HT
 * and TVA candidate lists, and then reads only the first entry of montantsFacture, sirens, dates
 * and Pieces. The nested types hold this data; several are written and read as XML with
 * XmlSerializer, and DocumentTraite rebuilds an OCR document from saved pages and re-runs the
 * analysis on a BRIDATOTalravex instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static BRIDATO.Util.ACDOCR;
using System.IO;
using System.Collections;
using System.Xml.Serialization;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {

        /// <summary>
        /// Builds a pattern with the same shape as the sample, used as a learned format for invoice
        /// numbers and SIREN. Every letter becomes [a-zA-Z] and every digit [0-9]; any other
        /// character is escaped literally, except word characters such as "_", which are kept as
        /// they are. For example, "FA-12" gives
        /// "[a-zA-Z][a-zA-Z]\-[0-9][0-9]". Letters and digits outside ASCII still match
        /// char.IsLetter and char.IsDigit but are mapped to ASCII classes.
        /// </summary>
        public string reverseRegex(string str)
        {
            // The capacity is only a starting size: each letter or digit expands to several
            // characters, so the builder grows as needed. A null str throws NullReferenceException
            // here.
            StringBuilder sb = new StringBuilder(str.Length * 2);
            foreach (char c in str)
            {
                // The tests run in order (letter, then digit, then \w), so only characters that
                // are neither letters nor digits reach the word-character check.
                if (char.IsLetter(c))
                {
                    sb.Append("[a-zA-Z]");
                }
                else if (char.IsDigit(c))
                {
                    sb.Append("[0-9]");
                }
                else if (Regex.IsMatch(c.ToString(), @"\w"))
                {
                    // A word character such as "_" cannot be escaped, so it is kept literally.
                    sb.Append(c);
                }
                else
                {
                    // Any remaining character gets a leading backslash: "-" becomes "\-", "."
                    // becomes "\." and a space becomes "\ ". Each of these matches that character
                    // literally.
                    sb.Append("\\" + c);
                }

            }
            return sb.ToString();
        }

        public bool isStringRegexMatched(string regexStr, string str)
        {
            // An invalid pattern or a null argument makes Regex throw; the empty catch turns that
            // into false.
            try
            {
                // Only the first, leftmost match is checked. It counts as a full match when its
                // length equals the input length, since a match that long must start at index 0.
                // For "[0-9][0-9]" and "12" this gives true; with "123" the first match is "12" (2
                // ≠ 3), so the result is false.
                if (Regex.Match(str, regexStr).Value.Length == str.Length)
                {
                    return true;
                }


            }
            catch
            {

            }
            return false;
        }

        public string[] getSurroundRegex(string[] SurroundText)
        {
            // The result always has four slots. Slots whose input is null, or that lie beyond the
            // input's length, stay null. An input with more than four entries throws
            // IndexOutOfRangeException at index 4.
            string[] surroundRegex = new string[4];
            for (int i = 0; i < SurroundText.Length; i++)
            {

                if (SurroundText[i] != null)
                {
                    surroundRegex[i] = reverseRegex(SurroundText[i]);
                }
            }
            return surroundRegex;
        }


        public int calculDistance(positionMot mot1, positionMot mot2)// calcule distance entre mot et mot clef
        {
            // Manhattan distance between the top-left corners: for (10, 20) and (40, 5) it is 30 +
            // 15 = 45. Right and bottom edges are ignored.
            return Math.Abs(mot1.left - mot2.left) + Math.Abs(mot1.top - mot2.top);
        }

        public int calculDistanceCarac(OCRCaractere c1, OCRCaractere c2)// calcule distance entre caractère et caractère 
        {
            // Only the gap between left edges counts and tops are ignored, so two characters on
            // different lines with the same left give 0.
            return Math.Abs(c1.left - c2.left);
        }

        public List<List<OCRCaractere>> segmenteCaracteres(List<OCRCaractere> cars, int distance)// segmentation des caractères en mots si la distance ==  distance recherché
        {
            List<List<OCRCaractere>> ListCars = new List<List<OCRCaractere>>();


            List<OCRCaractere> buff = new List<OCRCaractere>();//list temporaire de caractères

            // Walks the characters in the given order. A run continues while the left-to-left gap
            // to the next character is under distance; a gap of distance or more closes it. With
            // lefts 0, 10, 20, 150, 160 and distance 100, the gaps are 10, 10, 130, 10, giving
            // [0,10,20] and [150,160]. An empty list yields an empty result, and each run holds at
            // least one character.
            for (int i = 0, c = cars.Count; i < c; i++)// parcours la liste de caractères
            {
                // The last character has no successor, so it always closes the current run. If the
                // previous gap had split it off, it forms a one-character run.
                if (i == cars.Count - 1)// si c'est la fin de la liste
                {
                    buff.Add(cars[i]);//on ajoute a buff les derniers caractères
                    ListCars.Add(buff);
                    break;
                }


                if (calculDistanceCarac(cars[i], cars[i + 1]) < distance)// si la distance du tick caractère avec le suivant est inférieur a notre distance cible
                {
                    buff.Add(cars[i]);
                }
                else// sinon on ajoute buff a la liste de listes de caractère
                {

                    buff.Add(cars[i]);
                    ListCars.Add(buff);
                    buff = new List<OCRCaractere>();
                }



            }
            // OrderByDescending is stable, so runs with equal counts keep their input order.
            ListCars = ListCars.OrderByDescending(X => X.Count).ToList();//cette fonction ordonne la liste par le nombre de caractère sur leur position (i.e. la position 0 de notre liste sera la liste ayant le plus grand nombre de caractère

            return ListCars;
        }

        /// <summary>
        /// Groups the characters returned by CaractsDessous(motClef, 4) into words with a gap of
        /// 100, then keeps the word whose top-left corner is nearest to the keyword's. Ties go to
        /// the earlier word, which after segmenteCaracteres is the one with more characters. With
        /// no candidate word, the result is a fresh positionMot with null text and zero
        /// coordinates, not null.
        /// </summary>
        public positionMot getCloserWord(positionMot motClef)
        {
            positionMot result = new positionMot();
            List<positionMot> motsDessous = this.fromCaractsToWords(this.segmenteCaracteres(this.CaractsDessous(motClef, 4), 100), motClef.idPage);
            // Starting value for the search: a word at 99999 or more from the keyword is never
            // chosen.
            int smallestdistance = 99999;


            foreach (var item in motsDessous)
            {

                int distance = calculDistance(item, motClef);
                if (distance < smallestdistance)
                {
                    result = item;
                    smallestdistance = distance;
                }

            }




            return result;

        }

        /// <summary>
        /// Turns each run into one positionMot on page numPage. The text is the characters' text
        /// joined with no separator. left, top and bottom come from the first character and right
        /// from the last; nbocrdebut and nbocrfin are the first and last nbocr. An empty inner list
        /// would throw at item[0], but runs from segmenteCaracteres are never empty.
        /// </summary>
        public List<positionMot> fromCaractsToWords(List<List<OCRCaractere>> lesListeDeCaracts, int numPage)
        {
            List<positionMot> liste = new List<positionMot>();

            foreach (List<OCRCaractere> item in lesListeDeCaracts)
            {
                positionMot leMot = new positionMot();
                StringBuilder sb = new StringBuilder();
                foreach (OCRCaractere car in item)
                {
                    sb.Append(car.text);
                }
                leMot.text = sb.ToString();

                leMot.left = item[0].left;
                leMot.top = item[0].top;
                leMot.bottom = item[0].bottom;
                leMot.right = item.Last().right;
                leMot.idPage = numPage;
                // The word keeps a reference to the same list, so later changes to that list show
                // in the word.
                leMot.caracteres = item;
                leMot.nbocrdebut = item[0].nbocr;
                leMot.nbocrfin = item.Last().nbocr;
                liste.Add(leMot);
            }

            return liste;
        }

        public bool isRecognizeByML()
        {
            return this.isTierRecoML;
        }

        /// <summary>
        /// Works only on montantsFacture[0]. Its TTC and each HT and TVA entry are replaced by the
        /// first object in this.TTC, this.HT or this.TVA that has the same value and the same
        /// nbocrdebut. Entries with no such match stay as they were, and with no amounts nothing
        /// happens. getInfoStats calls this first, so the motClef it reads belongs to the matched
        /// candidate object.
        /// </summary>
        public void mappageMotclefs()
        {
            if (montantsFacture.Count > 0)
            {
                if (this.TTC.Any(X => X.value == this.montantsFacture[0].TTC.value && X.position.nbocrdebut == this.montantsFacture[0].TTC.position.nbocrdebut))
                {
                    this.montantsFacture[0].TTC = this.TTC.Where(X => X.value == this.montantsFacture[0].TTC.value && X.position.nbocrdebut == this.montantsFacture[0].TTC.position.nbocrdebut).FirstOrDefault();
                }
                // Each HT element holds an HT amount and a TVA amount; both are matched separately
                // at the same index i.
                for (int i = 0; i < montantsFacture[0].HT.Length; i++)
                {
                    if (this.HT.Any(X => X.value == this.montantsFacture[0].HT[i].HT.value && X.position.nbocrdebut == this.montantsFacture[0].HT[i].HT.position.nbocrdebut))
                    {
                        this.montantsFacture[0].HT[i].HT = this.HT.Where(X => X.value == this.montantsFacture[0].HT[i].HT.value && X.position.nbocrdebut == this.montantsFacture[0].HT[i].HT.position.nbocrdebut).FirstOrDefault();
                    }
                    if (this.TVA.Any(X => X.value == this.montantsFacture[0].HT[i].TVA.value && X.position.nbocrdebut == this.montantsFacture[0].HT[i].TVA.position.nbocrdebut))
                    {
                        this.montantsFacture[0].HT[i].TVA = this.TVA.Where(X => X.value == this.montantsFacture[0].HT[i].TVA.value && X.position.nbocrdebut == this.montantsFacture[0].HT[i].TVA.position.nbocrdebut).FirstOrDefault();
                    }
                }
            }

        }

        /// <summary>
        /// Fills InfoStats from the first amount set, the first SIREN, the first date and the first
        /// invoice number. Sections with no data keep the defaults: null, 0, or the empty lists
        /// made by the InfoStats constructor. Positions become percentages of iLargeur and iHauteur
        /// through zoneRelative, and each surrounding text becomes four shape regexes through
        /// getSurroundRegex.
        /// </summary>
        public InfoStats getInfoStats()
        {
            InfoStats infoStats = new InfoStats();

            mappageMotclefs();
            //position + valeur + surround TTC
            if (montantsFacture.Count > 0)
            {
                infoStats.ValeurTTC = this.montantsFacture[0].TTC.value;
                infoStats.SurroundTTC = surroundingTexteToString(getSurroundingTexte(montantsFacture[0].TTC.position));
                infoStats.SurroundTTCRegex = getSurroundRegex(infoStats.SurroundTTC);
                infoStats.PositionTTC = new zoneRelative(montantsFacture[0].TTC.position, iLargeur, iHauteur);
                //position + valeur + surround HT, TVA
                if (montantsFacture[0].HT[0].HT.value != 0)
                {
                    // This loop runs only when the first HT amount is non-zero, and that test
                    // reads HT[0], so the HT array must have at least one element. Keyword lists
                    // grow only for entries that have a keyword, so clefHT can be shorter than
                    // PositionHT.
                    foreach (MontantHT item in montantsFacture[0].HT)
                    {
                        infoStats.PositionHT.Add(new zoneRelative(item.HT.position, iLargeur, iHauteur));
                        if (item.HT.motClef != null)
                        {
                            infoStats.clefHT.Add(item.HT.motClef.text);
                            infoStats.clefHTpos.Add(item.HT.motClef);
                        }
                        if (item.TVA.motClef != null)
                        {
                            infoStats.clefTVA.Add(item.TVA.motClef.text);
                            infoStats.clefTVApos.Add(item.TVA.motClef);
                        }
                        infoStats.PositionTVA.Add(new zoneRelative(item.TVA.position, iLargeur, iHauteur));
                    }

                }
                if (montantsFacture[0].TTC.motClef != null)
                {
                    infoStats.clefTTC = montantsFacture[0].TTC.motClef.text;
                    infoStats.clefTTCpos = montantsFacture[0].TTC.motClef;
                }
            }
            //Le siren + regex
            if (sirens.Distinct().Count() > 0)
            {
                // Distinct keeps at least one element of a non-empty list, so this branch runs
                // exactly when sirens is non-empty. RegexPiece is built from the SIREN text; for
                // example, "123" gives "[0-9][0-9][0-9]".
                infoStats.Siren = sirens[0].text;
                infoStats.RegexPiece = reverseRegex(sirens[0].text);
            }
            // position + surround dates
            if (dates != null && dates.Count > 0)
            {
                // dates may be null; the null test comes first, so Count is never read on null.
                infoStats.PositionDate = new zoneRelative(dates[0], iLargeur, iHauteur);
                infoStats.SurroundDate = surroundingTexteToString(getSurroundingTexte(dates[0]));
                infoStats.SurroundDateRegex = getSurroundRegex(infoStats.SurroundDate);
            }

            //position + valeur + surround Piece (numéro facture)
            if (Pieces.Count > 0)
            {
                infoStats.PositionPiece = new zoneRelative(Pieces[0], iLargeur, iHauteur);
                infoStats.ValeurPiece = Pieces[0].text;
                infoStats.SurroundPiece = surroundingTexteToString(getSurroundingTexte(Pieces[0]));
                infoStats.SurroundPieceRegex = getSurroundRegex(infoStats.SurroundPiece);
                if (Pieces[0].motClef != null)
                {
                    infoStats.clefPiece = Pieces[0].motClef.text;
                    infoStats.clefPiecepos = Pieces[0].motClef;
                }
            }

            return infoStats;
        }

        /// <summary>
        /// Returns two records. Index 0 copies the stored keywords, directions and regex of
        /// tiersencours, and stays empty when tiersencours is null. Index 1 is learned from the
        /// invoice that getInfoFacture(false) returns now. Both take tiersencours.siren when it
        /// exists.
        /// </summary>
        public IntelligenceTiers[] getLigneIntelligence()
        {
            IntelligenceTiers[] returnTiers = new IntelligenceTiers[2];
            IntelligenceTiers intelliTierFacture = new IntelligenceTiers(); //intelligence du tiers stocker en bdd
            IntelligenceTiers tierNewIntelli = new IntelligenceTiers();//nouvelle intelligence certains items sont conservés de base

            Facture facture = getInfoFacture(false);//recupérer les infos d'une facture passée en param
            #region recuperer ce qui est à copié depuis l'intelli du tiers

            if (tiersencours != null)// tiers par défaut
            {
                intelliTierFacture.motClefPiece = tiersencours.intelligence.motClefPiece;
                intelliTierFacture.motClefTTC = tiersencours.intelligence.motClefTTC;
                intelliTierFacture.motClefHT = tiersencours.intelligence.motClefHT;
                intelliTierFacture.motClefTVA = tiersencours.intelligence.motClefTVA;
                intelliTierFacture.motClefDate = tiersencours.intelligence.motClefDate;
                intelliTierFacture.regexNumFacture = tiersencours.intelligence.regexNumeroFacture;
                intelliTierFacture.directionPiece = tiersencours.intelligence.directionPiece;
                intelliTierFacture.directionTTC = tiersencours.intelligence.directionTTC;
                intelliTierFacture.directionHT = tiersencours.intelligence.directionHT;
                intelliTierFacture.directionTVA = tiersencours.intelligence.directionTVA;
                intelliTierFacture.directionDate = tiersencours.intelligence.directionDate;
                intelliTierFacture.sirenTiers = tiersencours.siren;
                tierNewIntelli.sirenTiers = tiersencours.siren;

            }
            #endregion
            #region recuperation informations pour nouveau tiers
            if (facture.Piece != null)
            {
                if (facture.MetaPiece.motClef != null)
                {
                    // Question marks in keyword text are replaced by spaces before being stored;
                    // the same is done for the TTC, HT and TVA keywords below.
                    tierNewIntelli.motClefPiece = facture.MetaPiece.motClef.text.Replace("?", " ");
                }

                if (facture.MetaPiece.motClef != null)
                {
                    tierNewIntelli.directionPiece = facture.MetaPiece.motClef.direction;
                }

                // This is the shape regex of the invoice number, after which every "?" becomes a
                // space. Since reverseRegex escapes "?" as "\?", "A?1" gives "[a-zA-Z]\?[0-9]" and
                // then "[a-zA-Z]\ [0-9]".
                tierNewIntelli.regexNumFacture = reverseRegex(facture.Piece.text).Replace("?", " ");

            }
            // The direction is copied even when the keyword text is empty; only the text copy
            // needs non-empty text.
            if (facture.Montant != null && facture.Montant.TTC != null && facture.Montant.TTC.motClef != null)
            {
                if (!string.IsNullOrEmpty(facture.Montant.TTC.motClef.text))
                {
                    tierNewIntelli.motClefTTC = facture.Montant.TTC.motClef.text.Replace("?", " ");
                }
                tierNewIntelli.directionTTC = facture.Montant.TTC.motClef.direction;
            }
            // This reads index 0, so a non-null but empty HT array throws
            // IndexOutOfRangeException. Only the first HT/TVA pair is learned, and only when its
            // value is non-zero.
            if (facture.Montant != null && facture.Montant.HT != null && facture.Montant.HT[0].HT.value != 0 && facture.Montant.HT[0].HT.motClef != null)
            {
                if (!string.IsNullOrEmpty(facture.Montant.HT[0].HT.motClef.text))
                {
                    tierNewIntelli.motClefHT = facture.Montant.HT[0].HT.motClef.text.Replace("?", " ");
                }
                tierNewIntelli.directionHT = facture.Montant.HT[0].HT.motClef.direction;
            }
            if (facture.Montant != null && facture.Montant.HT != null && facture.Montant.HT[0].TVA.value != 0 && facture.Montant.HT[0].TVA.motClef != null)
            {
                if (!string.IsNullOrEmpty(facture.Montant.HT[0].TVA.motClef.text))
                {
                    tierNewIntelli.motClefTVA = facture.Montant.HT[0].TVA.motClef.text.Replace("?", " ");
                }
                tierNewIntelli.directionTVA = facture.Montant.HT[0].TVA.motClef.direction;
            }
            // When a date was found, no date keyword is learned: the keyword is cleared and the
            // direction set to Unknow.
            if (facture.date != null)
            {
                tierNewIntelli.motClefDate = null;
                tierNewIntelli.directionDate = directionRecherche.Unknow;
            }
            // The SIREN of the current supplier takes priority. The invoice's first SIREN is used
            // only when none was copied above.
            if (string.IsNullOrEmpty(tierNewIntelli.sirenTiers))
            {
                if (facture.Sirens != null && facture.Sirens.Length > 0)// pour un nouveau tiers on recupère le siren
                {
                    tierNewIntelli.sirenTiers = facture.Sirens[0].text;
                }

            }
            #endregion
            returnTiers[0] = intelliTierFacture;
            returnTiers[1] = tierNewIntelli;
            return returnTiers;
        }

        public class Jointer
        {
            public positionMot leMot;
            public string leCheminDuMir;
            public OCRCaractere[] lesCaracteres;
            public string uniqueId;
            public string leCheminDuPDF;
            public int leNumDePage;
            public int idDeDecoupage;
            public string classe = "null";
            public int classeConfidence;
            public Facture facture;
            /// <summary>
            /// Concatenates left, top, right, bottom and text with no separator: left 10, top 20,
            /// right 50, bottom 30 and "Total" give "10205030Total". leMot must be set first, or
            /// this throws NullReferenceException.
            /// </summary>
            public void FillUniqueId()
            {
                uniqueId = leMot.left.ToString() +
                    leMot.top.ToString() +
                    leMot.right.ToString() +
                    leMot.bottom.ToString() +
                    leMot.text;
            }
        }

        //Les types ci-après doivent être sérialisables


        public class PageAnalysee
        {
            public int idPage { get; set; }
            public OCRPage ocrPage { get; set; }
            public Facture facture { get; set; }
            public positionMot motInformationNumeroPage { get; set; }
            public int pageMax { get; set; }
            /// <summary>
            /// XmlSerializer needs a public parameterless constructor to rebuild this type when a
            /// DocumentAnalyse is loaded.
            /// </summary>
            public PageAnalysee()
            {

            }
            /// <summary>
            /// The page and the invoice are stored by reference.
            /// </summary>
            public PageAnalysee(int id, OCRPage page, Facture fact)
            {
                this.idPage = id;
                this.ocrPage = page;
                this.facture = fact;
            }

        }
        public class DocumentAnalyse
        {
            public List<PageAnalysee> pagesAnalysees { get; set; }
            public bool isRegroupe { get; set; }
            /// <summary>
            /// Starts with an empty page list, so Add and GetIdPages work on a new instance without
            /// a null check.
            /// </summary>
            public DocumentAnalyse()
            {
                pagesAnalysees = new List<PageAnalysee>();
            }
            /// <summary>
            /// Keeps the caller's list itself, so later changes by the caller are seen here; a null
            /// argument leaves pagesAnalysees null.
            /// </summary>
            public DocumentAnalyse(List<PageAnalysee> lesPagesAnalysee)
            {
                pagesAnalysees = lesPagesAnalysee;
            }

            /// <summary>
            /// Always writes the fixed file name BRIDATODocumentAnalyse.xml in dirPath, replacing
            /// any earlier file. Any failure returns false, and the exception is not passed on.
            /// </summary>
            public bool SauvegardeDocumentAnalyse(string dirPath)
            {
                try
                {
                    XmlSerializer xml = new XmlSerializer(typeof(DocumentAnalyse));
                    using (StreamWriter wr = new StreamWriter(Path.Combine(dirPath, "BRIDATODocumentAnalyse.xml")))
                    {
                        xml.Serialize(wr, this);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Returns null when filesXml is null, does not exist, cannot be read or does not hold
            /// a DocumentAnalyse; every exception is swallowed.
            /// </summary>
            public static DocumentAnalyse ChargeDocumentAnalyse(FileInfo filesXml)
            {
                try
                {
                    if (filesXml.Exists)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(DocumentAnalyse));

                        using (StreamReader reader = new StreamReader(filesXml.FullName))
                        {

                            return serializer.Deserialize(reader) as DocumentAnalyse;

                        }
                    }
                }
                catch
                {
                }
                return null;
            }

            /// <summary>
            /// Page ids come out in list order, with duplicates kept.
            /// </summary>
            public int[] GetIdPages()
            {
                return this.pagesAnalysees.Select(T => T.idPage).ToArray();
            }

        }
        public class DocumentTraite
        {
            public OCRDocument ocrDocument { get; set; }
            public Facture facture { get; set; }
            /// <summary>
            /// Both properties start as empty objects rather than null.
            /// </summary>
            public DocumentTraite()
            {
                ocrDocument = new OCRDocument();
                facture = new Facture();
            }

            /// <summary>
            /// Rebuilds the OCR document from the pages saved in order and re-runs the full
            /// analysis on talravex. This changes talravex's state. Any error is rethrown as
            /// BRIDATOException with only the message kept.
            /// </summary>
            public void ChargeDocumentTraitee(BRIDATOTalravex talravex, DocumentAnalyse documentAnalyse)
            {
                try
                {
                    List<OCRPage> pagesOCR = new List<OCRPage>();
                    // Pages are added in saved order, which becomes the page order of the rebuilt
                    // document.
                    foreach (PageAnalysee page in documentAnalyse.pagesAnalysees)
                    {
                        pagesOCR.Add(page.ocrPage);

                    }

                    this.ocrDocument.pages = pagesOCR.ToArray();
                    talravex.AnalyseMir(this.ocrDocument);
                    // The invoice is read only after AnalyseMir has run on this document, and it
                    // replaces the empty Facture set by the constructor.
                    this.facture = talravex.getInfoFacture(false);
                }
                catch (Exception ex) { throw new BRIDATO.Util.BRIDATOException(ex.Message); }
            }
        }

        /// <summary>
        /// Stocker la facture après traitements
        /// </summary>
        public class FactureTraitee
        {
            public OCRDocument ocrDocument { get; set; }
            public Facture facture { get; set; }
            public bool isFactureX { get; set; }
            public bool isComplete { get; set; } //facture traité et suffisament complete pour aller directe en vérification sinon apprentissage

            /// <summary>
            /// Parameterless constructor for XmlSerializer; isComplete stays false.
            /// </summary>
            public FactureTraitee()
            {
            }
            public FactureTraitee(OCRDocument ocrDoc, Facture fact, bool factureX = false)
            {
                this.ocrDocument = ocrDoc;
                this.facture = fact;
                this.isFactureX = factureX;
                // The invoice counts as complete only when it, its date and its Emails are
                // non-null and the date text is non-empty; Emails may be an empty collection. Any
                // missing piece gives false.
                if (fact != null && fact.date != null && fact.Emails != null && !string.IsNullOrEmpty(fact.date.text))
                {
                    this.isComplete = true;
                }
                else
                {
                    this.isComplete = false;
                }


            }

            /// <summary>
            /// Same contract as SauvegardeDocumentAnalyse, using the file name
            /// BRIDATOFactureTraitee.xml.
            /// </summary>
            public bool SauvegardeFactureTraitee(string dirPath)
            {
                try
                {
                    XmlSerializer xml = new XmlSerializer(typeof(FactureTraitee));
                    using (StreamWriter wr = new StreamWriter(Path.Combine(dirPath, "BRIDATOFactureTraitee.xml")))
                    {
                        xml.Serialize(wr, this);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Same contract as ChargeDocumentAnalyse: null on a missing file or on any error.
            /// </summary>
            public static FactureTraitee ChargeFactureTraitee(FileInfo filesXml)
            {
                try
                {
                    if (filesXml.Exists)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(FactureTraitee));

                        using (StreamReader reader = new StreamReader(filesXml.FullName))
                        {

                            return serializer.Deserialize(reader) as FactureTraitee;

                        }
                    }
                }
                catch
                {
                }
                return null;
            }
        }
        public class InfoStats
        {
            public string Siren { get; set; }
            public zoneRelative PositionTTC { get; set; }
            public List<zoneRelative> PositionHT { get; set; }
            public List<zoneRelative> PositionTVA { get; set; }
            public zoneRelative PositionDate { get; set; }
            public zoneRelative PositionPiece { get; set; }
            public int ValeurTTC { get; set; }
            public string ValeurPiece { get; set; }
            public string RegexPiece { get; set; }
            public string clefTTC { get; set; }
            public positionMot clefTTCpos { get; set; }
            public List<string> clefHT { get; set; }
            public List<positionMot> clefHTpos { get; set; }
            public List<string> clefTVA { get; set; }
            public List<positionMot> clefTVApos { get; set; }
            public string clefPiece { get; set; }
            public positionMot clefPiecepos { get; set; }

            /// <summary>
            /// Each Surround array comes from surroundingTexteToString. Each matching Regex array
            /// has four slots built from that text array by getSurroundRegex, with null slots where
            /// the text is null.
            /// </summary>
            public string[] SurroundTTC { get; set; }
            public string[] SurroundTTCRegex { get; set; }
            public string[] SurroundDate { get; set; }
            public string[] SurroundDateRegex { get; set; }
            public string[] SurroundPiece { get; set; }
            public string[] SurroundPieceRegex { get; set; }
            /// <summary>
            /// Only the six lists are created. Positions, surround arrays and strings stay null
            /// until getInfoStats fills them, which lets it call Add without null checks.
            /// </summary>
            public InfoStats()
            {
                this.PositionHT = new List<zoneRelative>();
                this.PositionTVA = new List<zoneRelative>();
                this.clefHT = new List<string>();
                this.clefHTpos = new List<positionMot>();
                this.clefTVA = new List<string>();
                this.clefTVApos = new List<positionMot>();
            }
        }
        public class TauxTVA : IComparable<TauxTVA>
        {
            public DateTime datefinvalidité;
            public DateTime datedebutvalidité;
            public int taux;

            public TauxTVA()
            {

            }
            public TauxTVA(DateTime debut, DateTime fin, int taux)
            {
                this.datefinvalidité = fin;
                this.datedebutvalidité = debut;
                this.taux = taux;
            }

            /// <summary>
            /// Sorts by rate descending, then start date descending, then end date descending: 20
            /// comes before 10, and for equal rates the later start comes first. It returns 0 only
            /// when all three are equal, which is how the SortedSet in Tiers detects a duplicate. A
            /// null other throws NullReferenceException.
            /// </summary>
            public int CompareTo(TauxTVA other)
            {
                if (this.taux < other.taux)
                    return 1;
                if (this.taux > other.taux)
                    return -1;
                {
                    if (this.datedebutvalidité < other.datedebutvalidité)
                        return 1;
                    if (this.datedebutvalidité > other.datedebutvalidité)
                        return -1;
                    if (this.datefinvalidité < other.datefinvalidité)
                        return 1;
                    if (this.datefinvalidité > other.datefinvalidité)
                        return -1;
                    return 0;
                }
            }
            public override string ToString()
            {
                return taux.ToString();
            }
        }



        /// <summary>
        /// Two words are equal when their text is equal, whatever their position or page, so
        /// deduplicating with this comparer keeps one word per text. A null text throws in
        /// GetHashCode, and a null word throws in either method.
        /// </summary>
        public class PositionMotComparer : IEqualityComparer<positionMot>
        {
            public bool Equals(positionMot x, positionMot y)
            {
                return x.text == y.text;
            }

            public int GetHashCode(positionMot obj)
            {
                return obj.text.GetHashCode();

            }
        }

        public class positionMotDate : positionMot
        {
            /// <summary>
            /// Stays DateTime.MinValue when the parameterless constructor is used.
            /// </summary>
            public DateTime value;
            public positionMot motClef;

            public positionMotDate(DateTime value)
            {
                this.value = value;
            }
            public positionMotDate()
            {

            }
        }

        public class PositionMotPage : positionMot
        {

            public int noPage;
            public int nbPagesMax;

            public PositionMotPage(int noPage, int nbPagesMax)
            {
                this.noPage = noPage;
                this.nbPagesMax = nbPagesMax;
            }
            public PositionMotPage()
            {

            }
        }
        public class positionMot
        {
            /// <summary>
            /// nbocrdebut and nbocrfin are the nbocr of the first and last character, as set by
            /// fromCaractsToWords.
            /// </summary>
            public int nbocrdebut;
            public int nbocrfin;
            public List<OCRCaractere> caracteres;
            /// <summary>
            /// zoneRelative divides left and right by the page width, and top and bottom by the
            /// page height.
            /// </summary>
            public int left;
            public int right;
            public int top;
            public int bottom;
            public string text;
            public int idPage;
            public positionMot()
            {
                // Starts with an empty character list, so words built this way never have a null
                // list.
                caracteres = new List<OCRCaractere>();
            }
            /// <summary>
            /// The parameter order is left, right, bottom, top, unlike the field order. Swapping
            /// bot and tp compiles without warning because both are int. The character list is
            /// stored by reference.
            /// </summary>
            public positionMot(int nbOcrDeb, int nbOcrFin, int lft, int rgt, int bot, int tp, string txt, int idPg, List<OCRCaractere> caracts)
            {
                this.nbocrdebut = nbOcrDeb;
                this.nbocrfin = nbOcrFin;
                this.left = lft;
                this.top = tp;
                this.right = rgt;
                this.bottom = bot;
                this.text = txt;
                this.idPage = idPg;
                this.caracteres = caracts;
            }
        }

        public class positionMotClef : positionMot
        {
            public positionMotClef() { }
            public directionRecherche direction { get; set; }


            /// <summary>
            /// Uses the same left, right, bottom, top argument order as the positionMot
            /// constructor.
            /// </summary>
            public positionMotClef(directionRecherche direction, int nbOcrDeb, int nbOcrFin, int lft, int rgt, int bot, int tp, string txt, int idPg, List<OCRCaractere> caracts) : base(nbOcrDeb, nbOcrFin, lft, rgt, bot, tp, txt, idPg, caracts)
            {
                this.direction = direction;
            }




        }



        public class zoneRelative
        {
            //left, top, right, bottom
            public double left { get; set; }
            public double top { get; set; }
            public double right { get; set; }
            public double bot { get; set; }

            public zoneRelative(positionMot mot, int ilargeur, int ihauteur)
            {

                // Each edge becomes a percentage of the page size: left 300 on a width of 1200
                // gives 25.0. The 1.00 factor forces floating-point division, so a width or height
                // of 0 gives Infinity or NaN rather than an exception.
                left = ((1.00 * (mot.left)) / ilargeur) * 100;
                top = ((1.00 * (mot.top)) / ihauteur) * 100;
                right = ((1.00 * (mot.right)) / ilargeur) * 100;
                bot = ((1.00 * (mot.bottom)) / ihauteur) * 100;


            }



        }
        public class IntelligenceTiers
        {
            /// <summary>
            /// Filled by getLigneIntelligence. Properties it does not set stay null, or keep the
            /// default value of directionRecherche.
            /// </summary>
            public string sirenTiers { get; set; }
            //TTC
            public string motClefTTC { get; set; }
            public directionRecherche directionTTC { get; set; }

            //HT
            public string motClefHT { get; set; }
            public directionRecherche directionHT { get; set; }
            //Piece
            public string motClefPiece { get; set; }
            public directionRecherche directionPiece { get; set; }
            //date
            public string motClefDate { get; set; }
            public directionRecherche directionDate { get; set; }

            //TVA
            public string motClefTVA { get; set; }
            public directionRecherche directionTVA { get; set; }

            public string regexNumFacture { get; set; }
            public IntelligenceTiers()
            {
            }

        }
        public partial class Tiers
        {
            internal bool bfake;
            /// <summary>
            /// String fields start as empty strings, not null.
            /// </summary>
            public string compte = "";
            public string libelle = "";
            public string siren = "";
            public string telephoneCorrige = "";
            public string telephone = "";
            public string libre = "";
            public string email = "";
            /// <summary>SIRET, code postal, ville et n° de TVA du tiers d'une facture Factur-X.</summary>
            public string siret = "";
            public string CodePostal = "";
            public string Ville = "";
            public string tvaIntracomm = "";
            /// <summary>
            /// Of type intelligenceTiers, not the IntelligenceTiers class above.
            /// getLigneIntelligence copies from it, including regexNumeroFacture into
            /// regexNumFacture.
            /// </summary>
            public intelligenceTiers intelligence;
            public int diagnostic;
            public positionMot position;
            /// <summary>
            /// Created on the first AjouteTauxTVA call and ordered by TauxTVA.CompareTo; it stays
            /// null until then.
            /// </summary>
            internal SortedSet<BRIDATOTalravex.TauxTVA> tauxTVA;
            //nous envoie les données nécessaires pour le recognition machine learning
            public List<positionApprentissageHTTVA> HT;//positionApprentissageHTTVA
            public List<positionApprentissageHTTVA> TVA;
            public positionApprentissage Date;
            public positionApprentissage Piece;
            public positionApprentissage TTC;


            public Tiers()
            {
                // Only intelligence is created here. HT, TVA, Date, Piece, TTC and tauxTVA stay
                // null until an add method sets them.
                this.intelligence = new intelligenceTiers();
            }
            public override string ToString()
            {
                return this.compte;
            }

            public void AjouteTauxTVA(DateTime debut, DateTime fin, int taux)
            {
                // The set is created lazily and is null until the first rate. Adding a rate with
                // the same value and dates as one already held does nothing, because CompareTo
                // returns 0.
                if (this.tauxTVA == null)
                    tauxTVA = new SortedSet<BRIDATOTalravex.TauxTVA>();
                tauxTVA.Add(new TauxTVA(debut, fin, taux));

            }


            /// <summary>
            /// Each Date, Piece or TTC call replaces the previous position. The overload that takes
            /// page also passes the page number.
            /// </summary>
            public void ajouteRecoDate(double left, double top, double right, double bottom)
            {
                Date = new positionApprentissage(left, top, right, bottom);
            }
            public void ajouteRecoDate(double left, double top, double right, double bottom, int page)
            {
                Date = new positionApprentissage(left, top, right, bottom, page);
            }

            public void ajouteRecoPiece(double left, double top, double right, double bottom)
            {
                Piece = new positionApprentissage(left, top, right, bottom);
            }
            public void ajouteRecoPiece(double left, double top, double right, double bottom, int page)
            {
                Piece = new positionApprentissage(left, top, right, bottom, page);
            }

            public void ajouteRecoTTC(double left, double top, double right, double bottom)
            {
                TTC = new positionApprentissage(left, top, right, bottom);
            }
            public void ajouteRecoTTC(double left, double top, double right, double bottom, int page)
            {
                TTC = new positionApprentissage(left, top, right, bottom, page);
            }

            public void ajouteRecoHT(int taux, double left, double top, double right, double bottom)
            {
                // HT and TVA are lists created on first use. Each call appends one position paired
                // with its rate, so repeated calls accumulate.
                HT = HT ?? new List<positionApprentissageHTTVA>();
                HT.Add(new positionApprentissageHTTVA(new positionApprentissage(left, top, right, bottom), taux));
            }

            public void ajouteRecoHT(int taux, double left, double top, double right, double bottom, int page)
            {
                HT = HT ?? new List<positionApprentissageHTTVA>();
                HT.Add(new positionApprentissageHTTVA(new positionApprentissage(left, top, right, bottom, page), taux));
            }

            public void ajouteRecoTVA(int taux, double left, double top, double right, double bottom)
            {
                TVA = TVA ?? new List<positionApprentissageHTTVA>();
                TVA.Add(new positionApprentissageHTTVA(new positionApprentissage(left, top, right, bottom), taux));
            }
            public void ajouteRecoTVA(int taux, double left, double top, double right, double bottom, int page)
            {
                TVA = TVA ?? new List<positionApprentissageHTTVA>();
                TVA.Add(new positionApprentissageHTTVA(new positionApprentissage(left, top, right, bottom, page), taux));
            }

            public partial class positionApprentissage
            {
                public double left;
                public double right;
                public double top;
                public double bottom;
                public int idPage;
                public bool bforce;

                /// <summary>
                /// Parameterless constructor: the coordinates and idPage stay 0 and bforce stays
                /// false.
                /// </summary>
                public positionApprentissage()
                {

                }
            }
        }

    }
}

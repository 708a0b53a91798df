/*
 * Holds the state of one invoice-recognition pass over an OCR document, together with the public
 * calls that drive it. Callers first register keyword sets, VAT rates and tiers through the Ajout*
 * methods. AnalyseMir or analyseTiers then empty every per-document list and set before scanning.
 * The page being read lives in pageEnCours, and the character views derived from it are built
 * lazily per page. The Defini* methods let a caller impose a total, tax base, tax, piece number or
 * date, from a rectangle on a page or from a value, and several of them run Reco again.
 */
using static BRIDATO.Util.ACDOCR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TALRAVEX
{
    /// <summary>
    /// The BRIDATOTalravex class
    /// </summary>
    public partial class BRIDATOTalravex
    {
        private List<positionMotDate> fulldates;
        private List<positionMot> telephones;
        private List<PositionMotPage> motsPages;
        private List<positionMot> emails;
        private List<positionMotDate> dates;
        private List<positionMot> sirens;
        private List<positionMot> motPieceReconnus;
        private List<MontantFacture> montantsFacture;
        private SortedSet<Montant> TTC;
        private SortedSet<Montant> HT;
        private SortedSet<Montant> TVA;
        private SortedSet<Montant> Chiffres;
        private Tiers tiersencours;
        private DateTime dateencours;

        private bool isTierRecoML;

        private OCRDocument ocrDoc;

        /// <summary>
        /// Built on first read from caractfiltre with accents removed, and reset to null whenever
        /// pageEnCours is assigned.
        /// </summary>
        private char[] _car = null;
        private char[] car
        {
            get
            {
                if (_car == null)
                {
                    // Both arrays come from the same ordered projection, so index i of car is the
                    // character at index i of caractfiltre.
                    _car = caractfiltre.Select(T => SansAccent(T.text)).ToArray();
                }
                return _car;
            }
        }

        private List<OCRCaractere> _caracts = null;
        private List<OCRCaractere> caracts
        {
            get
            {
                if (_caracts == null)
                {
                    // Copies the current page's characters once per page; reading this before any
                    // page is assigned throws on the null pageEnCours.
                    _caracts = pageEnCours.caracteres.ToList();
                }
                return _caracts;
            }
        }

        private OCRCaractere[] _caractfiltre = null;
        private OCRCaractere[] caractfiltre
        {
            get
            {
                if (_caractfiltre == null)
                {
                    // Each character is judged by isCar on its unaccented form, so an accented
                    // letter is kept or dropped as its base letter would be.
                    _caractfiltre = caracts.Where(T => isCar(SansAccent(T.text))).ToArray();
                }
                return _caractfiltre;
            }
        }


        private string _fullText;
        private string fullText
        {
            get
            {
                if (_fullText == null)
                {
                    // Each OCR character gives exactly one char, with '?' turned into a space, so
                    // position k in fullText is position k in caracts.
                    _fullText = string.Concat(caracts.Select(T => T.text == '?' ? ' ' : T.text));
                }
                return _fullText;
            }
        }

        /// <summary>
        /// These read live from the current page and throw if no page has been assigned yet.
        /// </summary>
        private int iHauteur => pageEnCours.height;

        private int iLargeur => pageEnCours.width;

        private int IdPageEnCour => pageEnCours.numeroPage;

        private bool bdebug;

        private OCRPage _pageEnCours;

        private OCRPage pageEnCours
        {
            get { return _pageEnCours; }
            // Assigning a page clears all four caches; without this, car, caracts, caractfiltre
            // and fullText would keep describing the previous page.
            set
            {
                _pageEnCours = value;
                this._car = null;
                this._caractfiltre = null;
                this._caracts = null;
                this._fullText = null;
            }
        }



        /// <summary>
        /// Constructeur
        /// Création objet MIR REcognition
        /// </summary>
        public BRIDATOTalravex()
        {
        }
        /// <summary>
        /// A call written as new BRIDATOTalravex() resolves to the parameterless constructor, and
        /// bdebug stays false either way.
        /// </summary>
        public BRIDATOTalravex(bool bdebug=false)
        {
            this.bdebug = bdebug;
        }

        private SortedSet<TauxTVA> tauxTVA;

        /// <summary>
        /// Empties the registered tiers in place and does nothing if none was ever added.
        /// </summary>
        public void RazTiers()
        {
            if (tiers != null)
            {
                tiers.Clear();
            }
        }

        private SortedSet<string> MotsTTC;
        private SortedSet<string> MotsHT;
        private SortedSet<string> MotsTVA;
        private SortedSet<string> MotsDate;
        private SortedSet<string> MotsPiece;
        private SortedSet<string> MotsAvoir;
        private SortedSet<string> SeparateurFact;
        /// <summary>
        /// Empties the keyword sets but keeps the set objects; tauxTVA and tiers are left
        /// untouched, so VAT rates and tiers survive this reset.
        /// </summary>
        public void RazConfigReconnaisance()
        {
            if (MotsTTC != null) { MotsTTC.Clear(); }
            if (MotsHT != null) { MotsHT.Clear(); }
            if (MotsTVA != null) { MotsTVA.Clear(); }
            if (MotsDate != null) { MotsDate.Clear(); }
            if (MotsPiece != null) { MotsPiece.Clear(); }
            if (MotsAvoir != null) { MotsAvoir.Clear(); }
            if (SeparateurFact != null) { SeparateurFact.Clear(); }
        }

        private List<Tiers> tiers;

        private List<positionMotPiece> Pieces;
        private List<positionMotPiece> PiecesSave;

        /// <summary>
        /// Normalises the phone number before storing the tiers. A blank phone becomes an empty
        /// string. If a ten-digit number starting with 0 and a non-zero digit is found, the first
        /// match is kept with separators stripped: "Tel 01.23.45.67.89 fax" gives "0123456789".
        /// Otherwise the whole string loses its dashes, dots and spaces, so "+33 1 23" gives
        /// "+33123". A null tier throws.
        /// </summary>
        public void AjouteTiers(Tiers tier)
        {
            if (tiers == null) { tiers = new List<Tiers>(); }
            if (string.IsNullOrWhiteSpace(tier.telephone))
            {
                tier.telephone = "";
            }
            var telautotrouve = Regex.Matches(tier.telephone, "0[1-9]([-. ]?[0-9]{2}){4}", RegexOptions.IgnoreCase);
            if (telautotrouve.Count > 0)
            {
                tier.telephoneCorrige = Regex.Replace(telautotrouve[0].Value, "[- .]", "");
            }
            else
            {
                tier.telephoneCorrige = Regex.Replace(tier.telephone, "[- .]", "");
            }
            tiers.Add(tier);
        }

        /// <summary>
        /// Each keyword adder ignores blank words, creates its set on first use and stores the
        /// unaccented form. Two words that are equal once accents are removed therefore keep a
        /// single entry.
        /// </summary>
        public void AjouteRecoTTC(string mot)
        {
            if (string.IsNullOrWhiteSpace(mot)) { return; }
            if (MotsTTC == null) { MotsTTC = new SortedSet<string>(); }
            MotsTTC.Add(SansAccent(mot));
        }
        public void AjouteRecoHT(string mot)
        {
            if (string.IsNullOrWhiteSpace(mot)) { return; }
            if (MotsHT == null) { MotsHT = new SortedSet<string>(); }
            MotsHT.Add(SansAccent(mot));
        }
        public void AjouteRecoTVA(string mot)
        {
            if (string.IsNullOrWhiteSpace(mot)) { return; }
            if (MotsTVA == null) { MotsTVA = new SortedSet<string>(); }
            MotsTVA.Add(SansAccent(mot));
        }

        /// <summary>
        /// Ordering and duplicate handling of rates come from how TauxTVA compares itself inside
        /// the SortedSet.
        /// </summary>
        public void AjouteTauxTVA(DateTime debut, DateTime fin, int taux)
        {
            if (tauxTVA == null)
            {
                tauxTVA = new SortedSet<TauxTVA>();
            }
            tauxTVA.Add(new TauxTVA(debut, fin, taux));
        }

        public void AjoutRecoDate(string mot)
        {
            if (string.IsNullOrWhiteSpace(mot)) { return; }
            if (MotsDate == null) { MotsDate = new SortedSet<string>(); }
            MotsDate.Add(SansAccent(mot));
        }
        public void AjoutRecoPiece(string mot)
        {
            if (string.IsNullOrWhiteSpace(mot)) { return; }
            if (MotsPiece == null) { MotsPiece = new SortedSet<string>(); }
            MotsPiece.Add(SansAccent(mot));
        }
        public void AjoutRecoAvoir(string mot)
        {
            if (string.IsNullOrWhiteSpace(mot)) { return; }
            if (MotsAvoir == null) { MotsAvoir = new SortedSet<string>(); }
            MotsAvoir.Add(SansAccent(mot));
        }
        public void AjoutSeparateurFacture(string mot)
        {
            if (string.IsNullOrWhiteSpace(mot)) { return; }
            if (SeparateurFact == null) { SeparateurFact = new SortedSet<string>(); }
            SeparateurFact.Add(SansAccent(mot));
        }

        /// <summary>
        /// Every result collection is created or emptied so nothing from a previous document
        /// remains. Each registered tiers then has its diagnostic and position cleared before Reco
        /// runs on the whole document.
        /// </summary>
        public void AnalyseMir(OCRDocument myOCRDoc)
        {
            this.ocrDoc = myOCRDoc;
            if (fulldates == null)
            {
                fulldates = new List<positionMotDate>();
            }
            else
            {
                fulldates.Clear();
            }
            if (telephones == null) { telephones = new List<positionMot>(); } else { telephones.Clear(); }
            if (emails == null) { emails = new List<positionMot>(); } else { emails.Clear(); }
            if (montantsFacture == null) { montantsFacture = new List<MontantFacture>(); } else { montantsFacture.Clear(); }
            if (dates == null) { dates = new List<positionMotDate>(); } else { dates.Clear(); }
            if (sirens == null) { sirens = new List<positionMot>(); } else { sirens.Clear(); }
            if (motPieceReconnus == null) { motPieceReconnus = new List<positionMot>(); } else { motPieceReconnus.Clear(); }
            if (TTC == null) { TTC = new SortedSet<Montant>(); } else { TTC.Clear(); }
            if (HT == null) { HT = new SortedSet<Montant>(); } else { HT.Clear(); }
            if (TVA == null) { TVA = new SortedSet<Montant>(); } else { TVA.Clear(); }
            if (Chiffres == null) { Chiffres = new SortedSet<Montant>(); } else { Chiffres.Clear(); }
            if (Pieces == null) { Pieces = new List<positionMotPiece>(); } else { Pieces.Clear(); }
            if (PiecesSave == null) { PiecesSave = new List<positionMotPiece>(); } else { PiecesSave.Clear(); }
            if (motsPages == null) { motsPages = new List<PositionMotPage>(); } else { motsPages.Clear(); }
            if (tiers == null)
            { tiers = new List<Tiers>(); }
            else
            {
                // The lambda mutates the existing Tiers objects in place; ToList only rebuilds the
                // list around the same objects.
                tiers = tiers.Select(T => {
                    T.diagnostic = 0;
                    T.position = null;
                    return T;
                }).ToList();
            }

            // The ML-recognition flag restarts at false for each analysis, so a confident SIREN
            // from an earlier document has no effect.
            isTierRecoML = false;
            Reco(ocrDoc);
        }

        /// <summary>
        /// Resets the same state as AnalyseMir, then scans each page for emails, phones and SIRENs.
        /// When a page carries a SIREN with confidence above 90, the tiers with that SIREN is
        /// chosen. If no page gave such a SIREN, or tiersencours is null, RecoTiers supplies the
        /// result instead.
        /// </summary>
        public Tiers analyseTiers(OCRDocument myOCRDoc)
        {
            Tiers aRetourner = null;
            this.ocrDoc = myOCRDoc;
            if (fulldates == null)
            {
                fulldates = new List<positionMotDate>();
            }
            else
            {
                fulldates.Clear();
            }
            if (telephones == null) { telephones = new List<positionMot>(); } else { telephones.Clear(); }
            if (emails == null) { emails = new List<positionMot>(); } else { emails.Clear(); }
            if (montantsFacture == null) { montantsFacture = new List<MontantFacture>(); } else { montantsFacture.Clear(); }
            if (dates == null) { dates = new List<positionMotDate>(); } else { dates.Clear(); }
            if (sirens == null) { sirens = new List<positionMot>(); } else { sirens.Clear(); }
            if (motPieceReconnus == null) { motPieceReconnus = new List<positionMot>(); } else { motPieceReconnus.Clear(); }
            if (TTC == null) { TTC = new SortedSet<Montant>(); } else { TTC.Clear(); }
            if (HT == null) { HT = new SortedSet<Montant>(); } else { HT.Clear(); }
            if (TVA == null) { TVA = new SortedSet<Montant>(); } else { TVA.Clear(); }
            if (Chiffres == null) { Chiffres = new SortedSet<Montant>(); } else { Chiffres.Clear(); }
            if (Pieces == null) { Pieces = new List<positionMotPiece>(); } else { Pieces.Clear(); }
            if (PiecesSave == null) { PiecesSave = new List<positionMotPiece>(); } else { PiecesSave.Clear(); }
            if (motsPages == null) { motsPages = new List<PositionMotPage>(); } else { motsPages.Clear(); }
            if (tiers == null)
            { tiers = new List<Tiers>(); }
            else
            {
                tiers = tiers.Select(T => {
                    T.diagnostic = 0;
                    T.position = null;
                    return T;
                }).ToList();
            }

            isTierRecoML = false;
            // ICI chercher le siren sur les pages
            // si trouvé = unique alors déclarer le tiers
            positionMot sirenReconuML = new positionMot();

            for (int i = 0; i < myOCRDoc.pages.Length; i++)
            {
                pageEnCours = myOCRDoc.pages[i];
                // Page numbers are 1-based and are written onto the page object itself.
                pageEnCours.numeroPage = i + 1;
                RecoEmail(true);
                RecoTelephone(true);
                RecoSiren(true);
                // Only a confidence strictly above 90 counts; 90 itself is ignored, as is a page
                // without informationsFacture.
                if (pageEnCours.informationsFacture != null && pageEnCours.informationsFacture.confidenceSiren > 90)
                {
                    sirenReconuML.text = pageEnCours.informationsFacture.siren;
                    this.isTierRecoML = true;
                    // When OCR also read the confident SIREN, every other candidate is dropped:
                    // found {A, B} with a confident A leaves {A}. If OCR never read it, the
                    // candidates stay as they are.
                    if (this.sirens.Any(x => x.text == pageEnCours.informationsFacture.siren))
                    {
                        this.sirens.RemoveAll(x => x.text != pageEnCours.informationsFacture.siren);//Suprime tous les autres siren que le reconnu
                    }
                    // When no SIREN was collected, the confident one is added with zero
                    // coordinates and a single blank character as its only caracteres entry.
                    if (this.sirens == null || this.sirens.Count == 0)
                    {
                        sirenReconuML.right = 0; sirenReconuML.left = 0; sirenReconuML.top = 0; sirenReconuML.bottom = 0; sirenReconuML.nbocrdebut = 0; sirenReconuML.nbocrfin = 0;
                        List<OCRCaractere> listCars = new List<OCRCaractere>();
                        OCRCaractere FakeCar = new OCRCaractere();
                        FakeCar.bottom = 0; FakeCar.left = 0; FakeCar.nbocr = 0; FakeCar.text = ' '; FakeCar.top = 0; FakeCar.right = 0;
                        listCars.Add(FakeCar);
                        this.sirens.Add(sirenReconuML);
                        sirenReconuML.caracteres = listCars;
                    }
                    // Takes the first registered tiers with that SIREN, or null if none matches.
                    aRetourner = tiers.Where(x => x.siren == sirenReconuML.text).FirstOrDefault();
                }
            }
            if (!this.isTierRecoML || this.tiersencours == null)
            {
                aRetourner = RecoTiers();
            }
            return aRetourner;
        }

        /// <summary>
        /// Converts the file at path with pathMirToOCRDocument and then runs the full analysis on
        /// the result.
        /// </summary>
        public void AnalyseMir(string path)
        {
            AnalyseMir(pathMirToOCRDocument(path));
        }

        public void setTiers(string numCompte)
        {
            // The account match ignores case through ToUpper. A tiers whose compte is null makes
            // this comparison throw, and an unknown account throws BRIDATOException before any
            // recognition runs.
            tiersencours = tiers.Where(T => T.compte.ToUpper() == numCompte.ToUpper()).FirstOrDefault();
            if (tiersencours == null)
            {
                throw new BRIDATO.Util.BRIDATOException("Le tiers " + numCompte + " est inconnu !");
            }
            RecoInfosFacture(true);
        }

        /// <summary>
        /// desactiveApprenti is passed straight to construitRetour, which builds the invoice from
        /// the current state.
        /// </summary>
        public Facture getInfoFacture(bool desactiveApprenti = false)
        {
            return construitRetour(desactiveApprenti);
        }

       

        /// <summary>
        /// idPage is 1-based, so 0 or a number past the last page throws. The chosen page stays
        /// current after the call. The first amount read inside the rectangle becomes the total and
        /// recognition reruns; a zone with no amount leaves everything unchanged.
        /// </summary>
        public void DefiniTTC(int left, int top, int right, int bottom, int idPage = 1)
        {
            pageEnCours = ocrDoc.pages[idPage - 1];
            positionMot texteZone = GetTexte(left, top, right, bottom);
            List<Montant> montantsDetectes = RecoMontant(texteZone.caracteres, false);
            if (montantsDetectes == null || montantsDetectes.Count == 0)
            {
                return;
            }
            ChangeTTC(montantsDetectes[0]);//le 1er 
            Reco(ocrDoc);
        }

        /// <summary>
        /// Prefers an already-recognised amount with this value, taking the one ending latest in
        /// OCR order (highest nbocrfin). If none exists, the digits are searched in the text. When
        /// exactly one TTC keyword is configured, the occurrence nearest to it is used: 120 found
        /// twice picks the one closer to the keyword.
        /// </summary>
        public void DefiniTTC(int montant)
        {

            positionMot positionMontant = Chiffres.Where(T => T.value == montant)
                .OrderByDescending(T => T.position.nbocrfin)
                .Select(T => T.position)
                .FirstOrDefault();

            if (positionMontant == null)
            {
                var possi = RechMotCle(montant.ToString());
                // The position stays null when the digits are absent or the TTC keyword count is
                // not exactly one, and the amount is then stored without a position.
                if (possi != null && possi.Length > 0 && MotsTTC.Count == 1)
                {
                    var motcle = RechMotCle(MotsTTC.First());
                    if (motcle.Length > 0 && motcle[0] != null)
                    {
                        positionMontant = possi.OrderBy(X => calculDistance(X, motcle[0])).First();
                    }
                }

                // An amount that had no prior recognition is added to Chiffres, set as the total
                // and followed by a rerun. An amount that was already known is set without
                // rerunning Reco.
                var nouveauMontant = new Montant(montant, positionMontant);
                Chiffres.Add(nouveauMontant);
                ChangeTTC(nouveauMontant);
                Reco(ocrDoc);
                return;
            }
            ChangeTTC(new Montant(montant, positionMontant));
        }

        /// <summary>
        /// Same flow as the zone form of DefiniTTC, with taux passed along so changeHT knows which
        /// rate the base belongs to.
        /// </summary>
        public void DefiniHT(int taux, int Left, int Top, int Right, int Bottom, int idPage = 1)
        {
            pageEnCours = ocrDoc.pages[idPage - 1];
            positionMot texteZone = GetTexte(Left, Top, Right, Bottom);
            List<Montant> montantsDetectes = RecoMontant(texteZone.caracteres, false);
            if (montantsDetectes == null || montantsDetectes.Count == 0)
            {
                return;
            }
            changeHT(taux, montantsDetectes[0]);//le 1er 
            Reco(ocrDoc);
        }
        /// <summary>
        /// Uses the same lookup by value as DefiniTTC but performs no text search: an unknown
        /// amount is stored without a position. Recognition reruns in both cases.
        /// </summary>
        public void DefiniHT(int taux, int montant)
        {
            positionMot positionMontant = Chiffres.Where(T => T.value == montant)
                .OrderByDescending(T => T.position.nbocrfin)
                .Select(T => T.position)
                .FirstOrDefault();

            if (positionMontant == null)
            {
                Montant nouveauMontant = new Montant(montant);
                Chiffres.Add(nouveauMontant);
                changeHT(taux, nouveauMontant);
            }
            else
            {
                changeHT(taux, new Montant(montant, positionMontant));
            }
            Reco(ocrDoc);
        }
        public void DefiniTVA(int taux, int Left, int Top, int Right, int Bottom, int idPage = 1)
        {
            pageEnCours = ocrDoc.pages[idPage - 1];
            positionMot texteZone = GetTexte(Left, Top, Right, Bottom);
            List<Montant> montantsDetectes = RecoMontant(texteZone.caracteres, false);
            if (montantsDetectes == null || montantsDetectes.Count == 0)
            {
                return;
            }
            changeTVA(taux, montantsDetectes[0]);//le 1er 
            Reco(ocrDoc);
        }

        /// <summary>
        /// Mirrors DefiniHT for the tax amount: a known position is reused, otherwise the value is
        /// added without one, then Reco reruns.
        /// </summary>
        public void DefiniTVA(int taux, int montant)
        {
            positionMot positionMontant = Chiffres.Where(T => T.value == montant)
                .OrderByDescending(T => T.position.nbocrfin)
                .Select(T => T.position)
                .FirstOrDefault();

            if (positionMontant == null)
            {
                Montant nouveauMontant = new Montant(montant);
                Chiffres.Add(nouveauMontant);
                changeTVA(taux, nouveauMontant);
            }
            else
            {
                changeTVA(taux, new Montant(montant, positionMontant));
            }
            Reco(ocrDoc);
        }

        /// <summary>
        /// The whole text of the zone becomes the piece number, and no recognition rerun follows.
        /// </summary>
        public void DefiniPiece(int Left, int Top, int Right, int Bottom, int idPage = 1)
        {
            pageEnCours = ocrDoc.pages[idPage - 1];
            positionMot texteZone = GetTexte(Left, Top, Right, Bottom);
            if (texteZone == null)
            {
                return;
            }

            changePiece(texteZone);
        }

        /// <summary>
        /// When the number appears several times, the earliest in OCR order (lowest nbocrdebut) is
        /// taken. If it is not found, nothing changes.
        /// </summary>
        public void DefiniPiece(string numeroPiece)
        {
            positionMot positionPiece = null;
            positionMot[] occurrences = RechMotCle(numeroPiece);
            if (occurrences != null && occurrences.Length > 0)
            {
                positionPiece = occurrences.OrderBy(T => T.nbocrdebut).FirstOrDefault();
            }
            if (positionPiece == null)
            {
                return;
            }

            changePiece(positionPiece);

        }

        /// <summary>
        /// epureDate parses the zone, and a zone giving no date is ignored. The date is recorded in
        /// fulldates unless one with the same text is already there, then applied through
        /// DefiniDate(DateTime).
        /// </summary>
        public void DefiniDate(int Left, int Top, int Right, int Bottom, int idPage = 1)
        {
            pageEnCours = ocrDoc.pages[idPage - 1];
            positionMot texteZone = GetTexte(Left, Top, Right, Bottom);
            positionMotDate tmpDate = epureDate(texteZone);
            if (tmpDate == null)
            {
                return;
            }

            tmpDate.idPage = idPage;
            bool estDejaPresent = false;
            if (fulldates != null && fulldates.Count > 0)
            {
                estDejaPresent = fulldates.Any(T => T.text == tmpDate.text);
            }
            if (!estDejaPresent)
            {
                fulldates.Add(tmpDate);
            }
            DefiniDate(tmpDate.value);


        }

        /// <summary>
        /// Sets the current date. A recognised date with exactly the same Ticks becomes the only
        /// candidate in dates, in a fresh list. A current tiers gets the date as a forced learning
        /// position, even when no recognised date matched. Amounts are then recognised again.
        /// </summary>
        public void DefiniDate(DateTime Date)
        {
            dateencours = Date;
            positionMotDate tmpDateMir = fulldates.Where(T => T.value.Ticks == Date.Ticks).FirstOrDefault();
            if (tmpDateMir != null)
            {
                dates = new List<positionMotDate>();
                dates.Add(tmpDateMir);
            }
            if (tiersencours != null)
            {
                tiersencours.Date = new Tiers.positionApprentissage(tmpDateMir, iLargeur, iHauteur);
                tiersencours.Date.bforce = true;
            }

            RecoMontantFacture(false);
        }
    }
}

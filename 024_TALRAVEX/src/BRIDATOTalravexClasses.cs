using static BRIDATO.Util.ACDOCR;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace TALRAVEX
{
    /// <summary>
    /// Classe principale du moteur TALRAVEX.
    /// Il s'agit d'une classe technique
    /// </summary>
    public partial class BRIDATOTalravex
    {
        /// <summary>
        /// Classe permettant de stoquer la liste des tiers
        /// Cette classe est encapsulée dans les classes BRIDATOTalravex du document core
        /// </summary>
        public partial class Tiers
        {
            /// <summary>
            /// Classe Sauvegarde la position d'un apprentissage 
            /// </summary>
            public partial class positionApprentissage
            {
                /// <summary>
                /// Zone given directly in percentages, taken to lie on the first page.
                /// </summary>
                public positionApprentissage(double l,double t,double r,double b)
                {
                    left = l; top = t; right = r; bottom = b;
                    idPage = 1;
                }
                public positionApprentissage(double l, double t, double r, double b, int page)
                {
                    left = l; top = t; right = r; bottom = b; idPage = page;
                }
                /// <summary>
                /// Converts pixel coordinates into percentages of the image so a zone learned on
                /// one scan resolution can be reused on another. Example: left 300 on an image 1200
                /// wide gives 25.0. When mot is null every field stays 0. idPage is not set here
                /// and keeps its default 0, unlike the numeric constructor, which sets it to 1.
                /// </summary>
                public positionApprentissage(BRIDATOTalravex.positionMot mot,int ilargeur,int ihauteur)
                {
                    if (mot != null)
                    {
                        left = 100.0 * mot.left/ilargeur;
                        top = 100.0 * mot.top/ihauteur;
                        right = 100.0 * mot.right/ilargeur;
                        bottom = 100.0 * mot.bottom/ihauteur;
                    }
                }
                /// <param name="mot"> mot de la position</param>
                /// <param name="ilargeur"> image largeur en pixels</param>
                /// <param name="ihauteur"> image hauteur en pixels</param>
                /// <param name="page"> id page</param>
                public positionApprentissage(BRIDATOTalravex.positionMot mot, int ilargeur, int ihauteur,int page)
                {
                    if (mot != null)
                    {
                        left = 100.0 * mot.left / ilargeur;
                        top = 100.0 * mot.top / ihauteur;
                        right = 100.0 * mot.right / ilargeur;
                        bottom = 100.0 * mot.bottom / ihauteur;
                        idPage = page;
                    }
                }
            }
            /// <summary>
            /// Classe contenant la position d'un apprentissage mais aussi le taux de TVA que l'on a rencontré
            /// </summary>
            public class positionApprentissageHTTVA
            {
                public BRIDATOTalravex.Tiers.positionApprentissage Zone;
                public int taux;
                public positionApprentissageHTTVA() { }
                public positionApprentissageHTTVA(BRIDATOTalravex.Tiers.positionApprentissage Z, int t)
                {
                    Zone = Z; taux = t;
                }
                /// <summary>
                /// Writes page into the zone object passed in, so the caller's
                /// positionApprentissage is changed too.
                /// </summary>
                public positionApprentissageHTTVA(BRIDATOTalravex.Tiers.positionApprentissage Z, int t,int page)
                {
                    Zone = Z;
                    Zone.idPage = page;
                    taux = t;
                }
            }
            /// <summary>
            /// Classe contenant quelques paramètres spécifiques pour l'analyse
            /// </summary>
            public class intelligenceTiers
            {
                /// <summary>
                /// Expression régulière permettant trouver le N° de la facture
                /// </summary>
                public string regexNumeroFacture { get; set; }
                /// <summary>
                /// Dernier N° de facture connu du tiers (modèle de numéro, renseigné par la comptabilité)
                /// </summary>
                public string ModeleNumeroPiece { get; set; }
                /// <summary>
                /// Direction ou chercher le montant TTC
                /// </summary>
                public BRIDATOTalravex.directionRecherche directionTTC { get; set; }
                /// <summary>
                /// Mot clef pour le montant TTC
                /// </summary>
                public string motClefTTC { get; set; }
                /// <summary>
                /// Direction ou chercher le montant Piece
                /// </summary>
                public BRIDATOTalravex.directionRecherche directionPiece { get; set; }
                /// <summary>
                /// Mot clef pour le montant Piece
                /// </summary>
                public string motClefPiece { get; set; }
                /// <summary>
                /// Direction ou chercher le montant HT
                /// </summary>
                public BRIDATOTalravex.directionRecherche directionHT { get; set; }
                /// <summary>
                /// Mot clef pour le montant HT
                /// </summary>
                public string motClefHT { get; set; }
                /// <summary>
                /// Direction ou chercher le montant TVA
                /// </summary>
                public BRIDATOTalravex.directionRecherche directionTVA { get; set; }
                /// <summary>
                /// Mot clef pour le montant TVA
                /// </summary>
                public string motClefTVA { get; set; }
                /// <summary>
                /// Direction ou chercher la date
                /// </summary>
                public BRIDATOTalravex.directionRecherche directionDate { get; set; }
                /// <summary>
                /// Mot clef pour le montant date
                /// </summary>
                public string motClefDate { get; set; }
            }
        }
        
        /// <summary>
        /// Classe de calcul des montant. Il s'agit d'une partie de la facture dans laquelle on va calculer la position (position)
        /// de la valeur value
        /// </summary>
        public class Montant:IComparable<Montant>
        {
            /// <summary>
            /// valeur du montant à calculer
            /// </summary>
            public int value;
            /// <summary>
            /// position dans la facture où l'on a trouvé la valeur
            /// </summary>
            public BRIDATOTalravex.positionMot position;
            /// <summary>
            /// position dans la facture où l'on a trouvé le mot clé correspondant au montant
            /// </summary>
            public BRIDATOTalravex.positionMotClef motClef;
            /// <summary>
            /// Booléen indiquant que le montant est forcé. Dans ce cas, le montant est plus fort que
            /// si il est calculé
            /// </summary>
            public bool bForce;
            public Montant() { }
            /// <summary>
            /// A null position is replaced by an empty positionMot so that CompareTo can always
            /// read position.nbocrdebut. motClef may stay null, and CompareTo ranks that case below
            /// a keyworded amount.
            /// </summary>
            public Montant(int value,BRIDATOTalravex.positionMot position=null,BRIDATOTalravex.positionMotClef motClef=null,bool bForce=false)
            {
                this.value = value;
                this.position = position == null ? new positionMot() : position;
                this.motClef = motClef;
                this.bForce = bForce;
            }
            /// <summary>
            /// Sorting with this comparer puts the strongest candidate first. Forced amounts always
            /// come before computed ones, then the larger value, then the one found later in the
            /// OCR stream (higher nbocrdebut), then one that has a keyword over one without, then
            /// the one whose keyword is later. position must not be null here; the parameterised
            /// constructor guarantees that, the empty one does not.
            /// </summary>
            public int CompareTo(Montant other)
            {
                if (this.bForce && !other.bForce)
                    return -1;
                if (!this.bForce && other.bForce)
                    return 1;
                if (this.value < other.value)
                    return 1;
                if (this.value > other.value)
                    return -1;
                if (this.position.nbocrdebut < other.position.nbocrdebut)
                    return 1;
                if (this.position.nbocrdebut > other.position.nbocrdebut)
                    return -1;
                if (this.motClef == null && other.motClef == null)
                    return 0;
                if (this.motClef == null && other.motClef != null)
                    return 1;
                if (this.motClef != null && other.motClef == null)
                    return -1;
                if (this.motClef.nbocrdebut < other.motClef.nbocrdebut)
                    return 1;
                if (this.motClef.nbocrdebut > other.motClef.nbocrdebut)
                    return -1;
                return 0;
            }
            public override string ToString()
            {
                return string.Format("Valeur : {0}", value);
            }

        }
        /// <summary>
        /// Un montant HT correspond à un montant hors taxe donc il n'existe pas sans
        /// TVA associée. la TVA étant etant exprimée avec un taux associé par exemple
        /// (19,6%, 5,5%, 10%, ...)
        /// </summary>
        public class MontantHT
        {
            /// <summary>
            /// le montant HT de la facture
            /// </summary>
            public Montant HT;
            /// <summary>
            /// le montant de la TVA associée au montant HT, correspond au taux 
            /// </summary>
            public Montant TVA;
            /// <summary>
            /// le taux de la TVA correspondant au montant HT
            /// </summary>
            public int taux;
            public MontantHT() { }
            public MontantHT(Montant HT, Montant TVA, int taux)
            {
                this.HT = HT;
                this.TVA = TVA;
                this.taux = taux;
            }
            /// <summary>
            /// Two MontantHT are equal when their HT value, TVA value and rate hash the same, so
            /// positions and keywords play no part. HT and TVA must be non-null.
            /// </summary>
            public override bool Equals(object obj)
            {
                return GetHashCode() == obj.GetHashCode();
            }
            public override int GetHashCode()
            {
                return Tuple.Create<int, int, int>(HT.value, TVA.value, taux).GetHashCode();
            }
            public override string ToString()
            {
                return string.Format("HT: {0} /TVA:{1} /TAUX:{2}", HT.value, TVA.value, taux);
            }
        }
        /// <summary>
        /// Le montant HT total est une collection de montants HT et TVA assiciés pour différents taux
        /// En général la collection correspond réellement à une facture mais bien sur il peut aussi
        /// s'agir d'un bon de commande mal interprété
        /// </summary>
        public class MontantFacture:IComparable<MontantFacture>
        {
            /// <summary>
            /// Montant total de la facture en euros
            /// </summary>
            public Montant TTC;
            /// <summary>
            /// Liste des montants HT associés à chaque montant TVA et taux de TVA;
            /// </summary>
            public BRIDATOTalravex.MontantHT[] HT;
            /// <summary>
            /// Poids moyen calculé pour chaque composant du montant total HT
            /// </summary>
            public int ponderation=0;
            /// <summary>
            /// Indicateur que le montant HT additionné aux parties TVA est bien égal au montant total
            /// </summary>
            public bool bdiagnostic
            {
                // True when the HT and TVA values of every line add up exactly to TTC. With an
                // empty HT array it is true only when TTC is 0. TTC and every HT and TVA entry
                // must be set.
                get
                {
                    int total = 0;
                    foreach (MontantHT mtht in HT)
                    {
                        total += mtht.HT.value+mtht.TVA.value;
                    }
                    return TTC.value == total;
                }
            }

            /// <summary>
            /// Sorting puts the invoice with more HT/TVA lines first. Between candidates that are
            /// not ranked that way, the higher ponderation wins, and when ponderation ties, the
            /// larger TTC wins. Both differences are plain int subtractions, so their sign alone
            /// carries the order.
            /// </summary>
            public int CompareTo(MontantFacture other)
            {
                if (this.HT.Length > other.HT.Length)
                {
                    return -1;
                }
                if (this.HT.Length < other.HT.Length)
                {
                    return 1;
                }
                if (this.ponderation == other.ponderation)
                    return other.TTC.value - this.TTC.value;
                else return other.ponderation - this.ponderation;
            }
        }
        public class positionMotPiece : BRIDATOTalravex.positionMot
        {
            public int nboccur = 1;
            public int nberreur = 0;
            public int nbsep = 0;
            public string motcle = "";
            public BRIDATOTalravex.positionMotClef motClef = null;
            public bool isSameAsUsual=false;
            public bool isFromApprentissage = false;
            public positionMotPiece()
            {
                nberreur = 0;
                nboccur = 1;
                nbsep = 0;
                motcle = "";
                motClef = null;
                isSameAsUsual = false;
            }
            /// <summary>
            /// Copies every position field from an OCR word and resets isSameAsUsual. The keyword
            /// link, counters and learning flag are kept as they were.
            /// </summary>
            public void chargePositionMot(BRIDATOTalravex.positionMot mot)
            {
                this.bottom = mot.bottom;
                this.left = mot.left;
                this.right = mot.right;
                this.top = mot.top;
                this.text = mot.text;
                this.nbocrdebut = mot.nbocrdebut;
                this.nbocrfin = mot.nbocrfin;
                this.caracteres = mot.caracteres;
                this.idPage = mot.idPage;
                this.isSameAsUsual = false;
            }
            
            
        }
        /// <summary>
        /// Classe qui stocke le résultat d'un OCR document
        /// Il s'agit d'une classe intermédiaire qui est utilisée par la classe PageAnalysee
        /// </summary>
        public class Facture
        {
            /// <summary>
            /// Tiers associé à la facture
            /// </summary>
            public BRIDATOTalravex.Tiers tiers;
            /// <summary>
            /// Montant total de la facture (en euros)
            /// </summary>
            public BRIDATOTalravex.MontantFacture Montant;
            /// <summary>
            /// La date d'émission de la facture
            /// </summary>
            public BRIDATOTalravex.positionMotDate date;
            /// <summary>
            /// Le numéro de pièce, on le rencontre aussi sous le terme de numéro de facture, de référence, ...
            /// </summary>
            public BRIDATOTalravex.positionMot Piece;
            /// <summary>
            /// Piece candidate together with its keyword, counts and learning flags, alongside the
            /// plain Piece position.
            /// </summary>
            public BRIDATOTalravex.positionMotPiece MetaPiece;
            /// <summary>
            /// Liste des numéros de Siren rencontrés dans le document
            /// </summary>
            public BRIDATOTalravex.positionMot[] Sirens;
            /// <summary>
            /// Liste des emails rencontrés dans le document
            /// </summary>
            public BRIDATOTalravex.positionMot[] Emails;
            /// <summary>
            /// Liste des numéros de téléphone renocontrés dans le document
            /// </summary>
            public BRIDATOTalravex.positionMot[] Telephones;
            /// <summary>
            /// Indicateur comme quoi on est en présence d'un avoir.
            /// </summary>
            public bool bavoir;
            /// <summary>
            /// Champs des factures Factur-X (BRIDATOFacturX) : type de document (nom de
            /// BRIDATOTypeFacturX), bon de commande, factures référencées, autofacturation,
            /// exigibilité de la TVA (DueDateTypeCode), moyen de paiement, lignes et échéances.
            /// </summary>
            public string typeFacture;
            public string NumeroBonCommande;
            public List<string> NumerosFacturesLiees;
            public bool AutoFacturation;
            public string CodeRegimeTVA;
            public string CodeMethodePaiement;
            public string LibelleMethodePaiement;
            public List<BRIDATOTalravex.Article> ListArticle;
            public List<BRIDATOTalravex.EcheanceFactureXML> EcheancesXML;
            public Facture()
            {
                
            }
        }

        /// <summary>
        /// Ligne d'une facture Factur-X : Prix est le montant net de la ligne, TVA son taux en
        /// pourcentage.
        /// </summary>
        public class Article
        {
            public string LigneFact;
            public string Nom;
            public string Description;
            public double Quantite;
            public string Unite;
            public double Prix;
            public double TVA;
        }

        /// <summary>
        /// Échéance d'une facture Factur-X, avec le moyen de paiement de la facture.
        /// </summary>
        public class EcheanceFactureXML
        {
            public DateTime DateEcheance;
            public string CodeMethodePaiement;
            public string LibelleMethodePaiement;
            public double Montant;
        }

        public  class SortPiecesByDistance : IComparer<BRIDATOTalravex.positionMotPiece>
        {
            /// <summary>
            /// Returns the gap between the candidate's box and its keyword's box, zero when they
            /// overlap. Side by side the gap is horizontal, stacked it is vertical, and diagonal it
            /// is the Euclidean distance truncated to int. Example: candidate x 100..140 and
            /// keyword x 10..60 on the same row give centres 120 and 35, dx0 = 85 and half-width
            /// sum (40+50)/2 = 45, so the distance is 40. Rectangle uses ints, so the halves are
            /// integer divisions. mot.motClef must be set.
            /// </summary>
            public double TrouvePlusProche(BRIDATOTalravex.positionMotPiece mot)
            {
                double distance;
                Rectangle rectangle1 = new Rectangle(mot.left, mot.top, mot.right - mot.left, mot.bottom - mot.top);
                Rectangle rectangle2 = new Rectangle(mot.motClef.left, mot.motClef.top, mot.motClef.right - mot.motClef.left, mot.motClef.bottom - mot.motClef.top);

                var dx0 = Math.Abs(rectangle2.X + rectangle2.Width / 2 - (rectangle1.X + rectangle1.Width / 2));
                var dy0 = Math.Abs(rectangle2.Y + rectangle2.Height / 2 - (rectangle1.Y + rectangle1.Height / 2));
                if (dx0 < (rectangle1.Width + rectangle2.Width) / 2 && dy0 >= (rectangle1.Height + rectangle2.Height) / 2)
                {
                    distance = dy0 - (rectangle1.Height + rectangle2.Height) / 2;
                }
                else if (dx0 >= (rectangle1.Width + rectangle2.Width) / 2 && dy0 < (rectangle1.Height + rectangle2.Height) / 2)
                {
                    distance = dx0 - (rectangle1.Width + rectangle2.Width) / 2;
                }
                else if (dx0 >= (rectangle1.Width + rectangle2.Width) / 2 && dy0 >= (rectangle1.Height + rectangle2.Height) / 2)
                {
                    var dxx = dx0 - (rectangle1.Width + rectangle2.Width) / 2;
                    var dyy = dy0 - (rectangle1.Height + rectangle2.Height) / 2;
                    distance = (int)Math.Sqrt(dxx * dxx + dyy * dyy);
                }
                else
                {
                    distance = 0;
                }
                // A keyword that does not point right costs six times its distance, so a candidate
                // to the right of its keyword wins over an equally close one below, above or to
                // the left.
                if (mot.motClef.direction != BRIDATOTalravex.directionRecherche.Droite)
                    distance *= 6;
                return distance;
            }

            /// <summary>
            /// Only candidates tied to the same keyword occurrence (same nbocrdebut) are ordered,
            /// nearest first. Any pair where a keyword is missing or the keywords differ compares
            /// as equal, so the sort leaves them unranked against each other.
            /// </summary>
            public int Compare(positionMotPiece x, positionMotPiece y)
            {
                if (x.motClef == null || y.motClef == null)
                    return 0;
                if (x.motClef.nbocrdebut != y.motClef.nbocrdebut)
                    return 0;
                double dis1 = TrouvePlusProche(x);
                double dis2 = TrouvePlusProche(y);
                if (dis1 > dis2)
                {
                    return 1;
                }
                else if (dis1 < dis2)
                {
                    return -1;
                }
                else { return 0; }
            }
        }
        /// <summary>
        /// Several names share a value: ZoneLibre equals MotTresHaut (40), and NoTelephone equals
        /// NoTelephoneCorrige (100). Converting such a number back to the enum therefore cannot
        /// tell them apart. Impossible is strongly negative so that any score it adds to cannot
        /// compete with valid ones.
        /// </summary>
        private enum NiveauConfianceTiers
        {
            Impossible = -1000,
            MotTresBas = 20,
            MotBas = 10,
            MotCentre = 0,
            MotHaut = 30,
            MotTresHaut = 40,

            ZoneLibre = 40,
            

            NoTelephone = 100,
            NoTelephoneCorrige = 100,
            AdresseEmail = 100,
            NoSiren=150,
            TiersLibelle =70,


        }

        public enum typeMontantRecherche
        {
            Unknow = 0,
            TTC = 1,
            HT = 2,
            TVA = 3
        }
        /// <summary>
        /// Tells which side of the keyword the value is searched on. Droite is the only direction
        /// without a distance penalty in SortPiecesByDistance.
        /// </summary>
        public enum directionRecherche
        {
            Unknow,
            Droite,
            Bas,
            Haut,
            Gauche
        }

        /// <summary>
        /// The middle of the page scores 0, while the top and the bottom get a bonus.
        /// </summary>
        private enum NiveauConfiancePage
        {
            PageHaut = 10,
            PageBas = 20,
            PageMilieu = 0,
        }



    }
}

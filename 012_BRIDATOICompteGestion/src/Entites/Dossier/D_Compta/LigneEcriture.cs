/*
 * Represents one line as a wide serializable record of dates, amounts, flags, codes and free text,
 * with over forty properties and no computation. Every property follows the same pattern: a
 * private field and a setter that returns when the value is unchanged. Reads and writes are
 * therefore independent, and no property updates another. Amounts appear as two Deb/Cre pairs
 * (DebOrg/CreOrg, DebPiv/CrePiv) and quantities as Qte and Qte2, and keeping these consistent is
 * left to the code that builds the line. Serialized data is matched on each camel-case DataMember
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LigneEcriture : ILigneEcriture
    {
        #region PropertyMembers
        int _Id;
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;
                _Id = value;
            }
        }
        /// <summary>
        /// Jour is a byte, so it holds only 0 to 255, and the class does not check it against any
        /// calendar. Assigning an int such as 300 needs an explicit cast, which wraps it to 44 in
        /// unchecked code.
        /// </summary>
        byte _Jour;
        [DataMember(Name = "jour")]
        public byte Jour
        {
            get { return _Jour; }
            set
            {
                if (_Jour == value) return;
                _Jour = value;
            }
        }
        /// <summary>
        /// Ordre is a short (-32768 to 32767), while LigneRepartition declares its Ordre as int, so
        /// copying between them needs a cast.
        /// </summary>
        short _Ordre;
        [DataMember(Name = "ordre")]
        public short Ordre
        {
            get { return _Ordre; }
            set
            {
                if (_Ordre == value) return;
                _Ordre = value;
            }
        }
        string _Piece;
        [DataMember(Name = "piece")]
        public string Piece
        {
            get { return _Piece; }
            set
            {
                if (_Piece == value) return;
                _Piece = value;
            }
        }
        string _Lib;
        [DataMember(Name = "lib")]
        public string Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value) return;
                _Lib = value;
            }
        }
        /// <summary>
        /// The four amounts are independent doubles. Nothing here forces one of DebOrg or CreOrg to
        /// be zero or ties the Org values to the Piv values. The guard treats -0.0 as equal to 0.0
        /// and stores NaN every time.
        /// </summary>
        double _DebOrg;
        [DataMember(Name = "debOrg")]
        public double DebOrg
        {
            get { return _DebOrg; }
            set
            {
                if (_DebOrg == value) return;
                _DebOrg = value;
            }
        }
        double _CreOrg;
        [DataMember(Name = "creOrg")]
        public double CreOrg
        {
            get { return _CreOrg; }
            set
            {
                if (_CreOrg == value) return;
                _CreOrg = value;
            }
        }
        double _DebPiv;
        [DataMember(Name = "debPiv")]
        public double DebPiv
        {
            get { return _DebPiv; }
            set
            {
                if (_DebPiv == value) return;
                _DebPiv = value;
            }
        }
        double _CrePiv;
        [DataMember(Name = "crePiv")]
        public double CrePiv
        {
            get { return _CrePiv; }
            set
            {
                if (_CrePiv == value) return;
                _CrePiv = value;
            }
        }
        /// <summary>
        /// Conv is stored apart from the amounts, and setting it does not recalculate DebPiv or
        /// CrePiv.
        /// </summary>
        bool _Conv;
        [DataMember(Name = "conv")]
        public bool Conv
        {
            get { return _Conv; }
            set
            {
                if (_Conv == value) return;
                _Conv = value;
            }
        }
        /// <summary>
        /// Let is a string, while Letp1 and LetPartiel are separate bools. No code here keeps them
        /// consistent, so a line can carry a Let value with both flags false, or the reverse.
        /// </summary>
        string _Let;
        [DataMember(Name = "let")]
        public string Let
        {
            get { return _Let; }
            set
            {
                if (_Let == value) return;
                _Let = value;
            }
        }
        bool _Letp1;
        [DataMember(Name = "letp1")]
        public bool Letp1
        {
            get { return _Letp1; }
            set
            {
                if (_Letp1 == value) return;
                _Letp1 = value;
            }
        }
        /// <summary>
        /// Anc, Rapp and DateTva are non-nullable DateTime values that default to DateTime.MinValue
        /// when never set or absent from input. The guard compares ticks only and ignores Kind.
        /// Assigning a Utc value with the same ticks as a stored Local one therefore leaves the
        /// stored Kind unchanged.
        /// </summary>
        DateTime _Anc;
        [DataMember(Name = "anc")]
        public DateTime Anc
        {
            get { return _Anc; }
            set
            {
                if (_Anc == value) return;
                _Anc = value;
            }
        }
        DateTime _Rapp;
        [DataMember(Name = "rapp")]
        public DateTime Rapp
        {
            get { return _Rapp; }
            set
            {
                if (_Rapp == value) return;
                _Rapp = value;
            }
        }
        int _Folio;
        [DataMember(Name = "folio")]
        public int Folio
        {
            get { return _Folio; }
            set
            {
                if (_Folio == value) return;
                _Folio = value;
            }
        }
        /// <summary>
        /// Val is a bool while ValEcr further down is an int; they are separate members with
        /// separate wire names and are not kept in sync.
        /// </summary>
        bool _Val;
        [DataMember(Name = "val")]
        public bool Val
        {
            get { return _Val; }
            set
            {
                if (_Val == value) return;
                _Val = value;
            }
        }
        string _Regl;
        [DataMember(Name = "regl")]
        public string Regl
        {
            get { return _Regl; }
            set
            {
                if (_Regl == value) return;
                _Regl = value;
            }
        }
        /// <summary>
        /// BqeDossier, BqeTiers, RbqCode and CodeMdb are ints defaulting to 0, which is also what a
        /// missing value deserializes to. After loading, a stored 0 cannot be told apart from an
        /// absent one.
        /// </summary>
        int _BqeDossier;
        [DataMember(Name = "bqeDossier")]
        public int BqeDossier
        {
            get { return _BqeDossier; }
            set
            {
                if (_BqeDossier == value) return;
                _BqeDossier = value;
            }
        }
        int _BqeTiers;
        [DataMember(Name = "bqeTiers")]
        public int BqeTiers
        {
            get { return _BqeTiers; }
            set
            {
                if (_BqeTiers == value) return;
                _BqeTiers = value;
            }
        }
        bool _Ext;
        [DataMember(Name = "ext")]
        public bool Ext
        {
            get { return _Ext; }
            set
            {
                if (_Ext == value) return;
                _Ext = value;
            }
        }
        string _InfosEic;
        [DataMember(Name = "infosEic")]
        public string InfosEic
        {
            get { return _InfosEic; }
            set
            {
                if (_InfosEic == value) return;
                _InfosEic = value;
            }
        }
        /// <summary>
        /// Qte, Unite and UnCode are stored independently. The class does not check that Unite and
        /// UnCode agree, or that either is set when Qte is non-zero.
        /// </summary>
        double _Qte;
        [DataMember(Name = "qte")]
        public double Qte
        {
            get { return _Qte; }
            set
            {
                if (_Qte == value) return;
                _Qte = value;
            }
        }
        string _Unite;
        [DataMember(Name = "unite")]
        public string Unite
        {
            get { return _Unite; }
            set
            {
                if (_Unite == value) return;
                _Unite = value;
            }
        }
        bool _Comptage;
        [DataMember(Name = "comptage")]
        public bool Comptage
        {
            get { return _Comptage; }
            set
            {
                if (_Comptage == value) return;
                _Comptage = value;
            }
        }
        /// <summary>
        /// EcrCode is an int while CptCode, TvaCode and CptTrf are strings. Lookups that join this
        /// line to other records must compare values of the matching type, for example CptCode
        /// "401" as text rather than the number 401.
        /// </summary>
        int _EcrCode;
        [DataMember(Name = "ecrCode")]
        public int EcrCode
        {
            get { return _EcrCode; }
            set
            {
                if (_EcrCode == value) return;
                _EcrCode = value;
            }
        }
        string _CptCode;
        [DataMember(Name = "cptCode")]
        public string CptCode
        {
            get { return _CptCode; }
            set
            {
                if (_CptCode == value) return;
                _CptCode = value;
            }
        }
        string _TvaCode;
        [DataMember(Name = "tvaCode")]
        public string TvaCode
        {
            get { return _TvaCode; }
            set
            {
                if (_TvaCode == value) return;
                _TvaCode = value;
            }
        }
        string _CptTrf;
        [DataMember(Name = "cptTrf")]
        public string CptTrf
        {
            get { return _CptTrf; }
            set
            {
                if (_CptTrf == value) return;
                _CptTrf = value;
            }
        }
        /// <summary>
        /// Ged, Url and Note are unchecked strings. Url is not parsed as a Uri, so any text,
        /// including null or empty, is kept as given.
        /// </summary>
        string _Ged;
        [DataMember(Name = "ged")]
        public string Ged
        {
            get { return _Ged; }
            set
            {
                if (_Ged == value) return;
                _Ged = value;
            }
        }
        int _RbqCode;
        [DataMember(Name = "rbqCode")]
        public int RbqCode
        {
            get { return _RbqCode; }
            set
            {
                if (_RbqCode == value) return;
                _RbqCode = value;
            }
        }
        int _CodeMdb;
        [DataMember(Name = "codeMdb")]
        public int CodeMdb
        {
            get { return _CodeMdb; }
            set
            {
                if (_CodeMdb == value) return;
                _CodeMdb = value;
            }
        }
        DateTime _DateTva;
        [DataMember(Name = "dateTva")]
        public DateTime DateTva
        {
            get { return _DateTva; }
            set
            {
                if (_DateTva == value) return;
                _DateTva = value;
            }
        }
        int _ValEcr;
        [DataMember(Name = "valEcr")]
        public int ValEcr
        {
            get { return _ValEcr; }
            set
            {
                if (_ValEcr == value) return;
                _ValEcr = value;
            }
        }
        string _UnCode;
        [DataMember(Name = "unCode")]
        public string UnCode
        {
            get { return _UnCode; }
            set
            {
                if (_UnCode == value) return;
                _UnCode = value;
            }
        }
        string _Url;
        [DataMember(Name = "url")]
        public string Url
        {
            get { return _Url; }
            set
            {
                if (_Url == value) return;
                _Url = value;
            }
        }
        string _Note;
        [DataMember(Name = "note")]
        public string Note
        {
            get { return _Note; }
            set
            {
                if (_Note == value) return;
                _Note = value;
            }
        }
        /// <summary>
        /// Taux is a double stored as given with no range check, and the class never applies it to
        /// the amounts above.
        /// </summary>
        double _Taux;
        [DataMember(Name = "taux")]
        public double Taux
        {
            get { return _Taux; }
            set
            {
                if (_Taux == value) return;
                _Taux = value;
            }
        }
        bool _LetPartiel;
        [DataMember(Name = "letPartiel")]
        public bool LetPartiel
        {
            get { return _LetPartiel; }
            set
            {
                if (_LetPartiel == value) return;
                _LetPartiel = value;
            }
        }
        /// <summary>
        /// Facture is free text kept separate from Piece; nothing here checks that the two agree.
        /// </summary>
        string _Facture;
        [DataMember(Name = "facture")]
        public string Facture
        {
            get { return _Facture; }
            set
            {
                if (_Facture == value) return;
                _Facture = value;
            }
        }
        /// <summary>
        /// Qte2 and UnCode2 form a second pair independent of Qte and UnCode; setting one pair
        /// never changes the other.
        /// </summary>
        double _Qte2;
        [DataMember(Name = "qte2")]
        public double Qte2
        {
            get { return _Qte2; }
            set
            {
                if (_Qte2 == value) return;
                _Qte2 = value;
            }
        }
        string _UnCode2;
        [DataMember(Name = "unCode2")]
        public string UnCode2
        {
            get { return _UnCode2; }
            set
            {
                if (_UnCode2 == value) return;
                _UnCode2 = value;
            }
        }
        #endregion PropertyMembers
    }
}

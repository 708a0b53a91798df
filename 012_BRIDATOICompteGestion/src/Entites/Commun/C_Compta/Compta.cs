/*
 * Declares six serializable holders for accounting settings and lines, each implementing an
 * I-prefixed interface of the same name and carrying only properties backed by private fields.
 * None of the classes calls another or contains logic. Values enter through property setters or a
 * DataContractSerializer, and leave through getters or serialization under the fixed names in the
 * DataMember attributes. Every setter compares the incoming value with the stored one and assigns
 * only when they differ, with no event or side effect, so instances share no state and need no
 * call order.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta {
    #region Ée╬Û╬╪▀├░.  Compta_InterfaceEcr╔╬Åè╚╬╩╠╚╬Û╬╪

    /// <summary>
    /// The wire identity is the contract Name plus Namespace, not the CLR type name, so changing
    /// either breaks exchange with peers that still use the old pair. ClassInterfaceType.None stops
    /// COM from generating a class interface, so COM clients reach instances only through
    /// IInterfaceEcriture. Most members are int properties in Pos/Lg pairs, mixed with a few
    /// strings and two bools.
    /// </summary>
    [DataContract(Name = "InterfaceEcriture", Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class InterfaceEcriture : IInterfaceEcriture
    {
        /// <summary>
        /// No DataMember sets an Order, so DataContractSerializer writes members in ordinal
        /// alphabetical order of these wire names, not in declaration order. For example, "id" is
        /// written after "formatDateEch" and before "intLg", because 'd' sorts before 'n'.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id {
            get { return _Id; }
            set {
                // For an int this is a plain value comparison, and nothing else hangs on the
                // result. Assigning the current value therefore leaves the object in the same
                // state as an unconditional store would. The same holds for every setter below.
                if (_Id != value){
                    _Id = value;
                }
            }
        }
        /// <summary>
        /// Starts at 0. DataContractSerializer does not run constructors, and IsRequired is left
        /// false, so an incoming payload without "id" also leaves 0 here.
        /// </summary>
        private int _Id;

        /// <summary>
        /// Read together with JnlLg. This class accepts any int for either, including zero or
        /// negatives, and never checks how the two relate.
        /// </summary>
        [DataMember(Name = "jnlPos")]
        public int JnlPos {
            get { return _JnlPos; }
            set {
                if (_JnlPos != value){
                    _JnlPos = value;
                }
            }
        }
        private int _JnlPos;
        /// <summary>
        /// Setting this alone does not touch JnlPos; a caller that changes the pair must set both.
        /// </summary>
        [DataMember(Name = "jnlLg")]
        public int JnlLg {
            get { return _JnlLg; }
            set {
                if (_JnlLg != value){
                    _JnlLg = value;
                }
            }
        }
        private int _JnlLg;
        /// <summary>
        /// Same Pos/Lg pattern as the Jnl pair. Each member is stored on its own, with no
        /// cross-checks.
        /// </summary>
        [DataMember(Name = "cptPos")]
        public int CptPos {
            get { return _CptPos; }
            set {
                if (_CptPos != value){
                    _CptPos = value;
                }
            }
        }
        private int _CptPos;
        [DataMember(Name = "cptLg")]
        public int CptLg {
            get { return _CptLg; }
            set {
                if (_CptLg != value){
                    _CptLg = value;
                }
            }
        }
        private int _CptLg;
        /// <summary>
        /// Another unchecked Pos/Lg pair; an out-of-order pair such as Pos 10 with Lg -3 is stored
        /// as given.
        /// </summary>
        [DataMember(Name = "intPos")]
        public int IntPos {
            get { return _IntPos; }
            set {
                if (_IntPos != value){
                    _IntPos = value;
                }
            }
        }
        private int _IntPos;
        [DataMember(Name = "intLg")]
        public int IntLg {
            get { return _IntLg; }
            set {
                if (_IntLg != value){
                    _IntLg = value;
                }
            }
        }
        private int _IntLg;
        /// <summary>
        /// The Annee, Mois and Jour pairs form three independent members. Nothing here combines
        /// them or compares them with FormatDate.
        /// </summary>
        [DataMember(Name = "anneePos")]
        public int AnneePos {
            get { return _AnneePos; }
            set {
                if (_AnneePos != value){
                    _AnneePos = value;
                }
            }
        }
        private int _AnneePos;
        [DataMember(Name = "anneeLg")]
        public int AnneeLg {
            get { return _AnneeLg; }
            set {
                if (_AnneeLg != value){
                    _AnneeLg = value;
                }
            }
        }
        private int _AnneeLg;
        [DataMember(Name = "moisPos")]
        public int MoisPos {
            get { return _MoisPos; }
            set {
                if (_MoisPos != value){
                    _MoisPos = value;
                }
            }
        }
        private int _MoisPos;
        [DataMember(Name = "moisLg")]
        public int MoisLg {
            get { return _MoisLg; }
            set {
                if (_MoisLg != value){
                    _MoisLg = value;
                }
            }
        }
        private int _MoisLg;
        [DataMember(Name = "jourPos")]
        public int JourPos {
            get { return _JourPos; }
            set {
                if (_JourPos != value){
                    _JourPos = value;
                }
            }
        }
        private int _JourPos;
        [DataMember(Name = "jourLg")]
        public int JourLg {
            get { return _JourLg; }
            set {
                if (_JourLg != value){
                    _JourLg = value;
                }
            }
        }
        private int _JourLg;
        /// <summary>
        /// Piece pair, with the same rule: no range check, default 0 for both.
        /// </summary>
        [DataMember(Name = "piecePos")]
        public int PiecePos {
            get { return _PiecePos; }
            set {
                if (_PiecePos != value){
                    _PiecePos = value;
                }
            }
        }
        private int _PiecePos;
        [DataMember(Name = "pieceLg")]
        public int PieceLg {
            get { return _PieceLg; }
            set {
                if (_PieceLg != value){
                    _PieceLg = value;
                }
            }
        }
        private int _PieceLg;
        /// <summary>
        /// Separate Deb and Cre pairs. Both can be set at once; nothing enforces that only one is
        /// used.
        /// </summary>
        [DataMember(Name = "debPos")]
        public int DebPos {
            get { return _DebPos; }
            set {
                if (_DebPos != value){
                    _DebPos = value;
                }
            }
        }
        private int _DebPos;
        [DataMember(Name = "debLg")]
        public int DebLg {
            get { return _DebLg; }
            set {
                if (_DebLg != value){
                    _DebLg = value;
                }
            }
        }
        private int _DebLg;
        [DataMember(Name = "crePos")]
        public int CrePos {
            get { return _CrePos; }
            set {
                if (_CrePos != value){
                    _CrePos = value;
                }
            }
        }
        private int _CrePos;
        [DataMember(Name = "creLg")]
        public int CreLg {
            get { return _CreLg; }
            set {
                if (_CreLg != value){
                    _CreLg = value;
                }
            }
        }
        private int _CreLg;
        /// <summary>
        /// The Dc pair travels with DcVal, the only string in this group.
        /// </summary>
        [DataMember(Name = "dcPos")]
        public int DcPos {
            get { return _DcPos; }
            set {
                if (_DcPos != value){
                    _DcPos = value;
                }
            }
        }
        private int _DcPos;
        [DataMember(Name = "dcLg")]
        public int DcLg {
            get { return _DcLg; }
            set {
                if (_DcLg != value){
                    _DcLg = value;
                }
            }
        }
        private int _DcLg;
        /// <summary>
        /// A string, unlike its int neighbours. The string != operator compares content, so
        /// assigning a different string object with the same characters keeps the existing
        /// reference. When unset it stays null and, because EmitDefaultValue is left true, it is
        /// written as a nil element rather than omitted.
        /// </summary>
        [DataMember(Name = "dcVal")]
        public string DcVal {
            get { return _DcVal; }
            set {
                if (_DcVal != value){
                    _DcVal = value;
                }
            }
        }
        private string _DcVal;
        /// <summary>
        /// Dev pair, another unchecked int pair defaulting to 0.
        /// </summary>
        [DataMember(Name = "devPos")]
        public int DevPos {
            get { return _DevPos; }
            set {
                if (_DevPos != value){
                    _DevPos = value;
                }
            }
        }
        private int _DevPos;
        [DataMember(Name = "devLg")]
        public int DevLg {
            get { return _DevLg; }
            set {
                if (_DevLg != value){
                    _DevLg = value;
                }
            }
        }
        private int _DevLg;
        /// <summary>
        /// Defaults to false both on construction and when "tri" is absent from incoming data.
        /// </summary>
        [DataMember(Name = "tri")]
        public bool Tri {
            get { return _Tri; }
            set {
                if (_Tri != value){
                    _Tri = value;
                }
            }
        }
        private bool _Tri;
        /// <summary>
        /// Stored as raw text. Nothing here parses it or validates it against the Annee/Mois/Jour
        /// positions, so null or empty are accepted.
        /// </summary>
        [DataMember(Name = "formatDate")]
        public string FormatDate {
            get { return _FormatDate; }
            set {
                if (_FormatDate != value){
                    _FormatDate = value;
                }
            }
        }
        private string _FormatDate;
        /// <summary>
        /// Let pair, stored independently like the others.
        /// </summary>
        [DataMember(Name = "letPos")]
        public int LetPos {
            get { return _LetPos; }
            set {
                if (_LetPos != value){
                    _LetPos = value;
                }
            }
        }
        private int _LetPos;
        [DataMember(Name = "letLg")]
        public int LetLg {
            get { return _LetLg; }
            set {
                if (_LetLg != value){
                    _LetLg = value;
                }
            }
        }
        private int _LetLg;
        /// <summary>
        /// A single int with no matching Lg member; it stays 0 unless set or deserialized.
        /// </summary>
        [DataMember(Name = "entete")]
        public int Entete {
            get { return _Entete; }
            set {
                if (_Entete != value){
                    _Entete = value;
                }
            }
        }
        private int _Entete;
        /// <summary>
        /// The echeance date members repeat the Annee/Mois/Jour layout in separate fields. Setting
        /// one set never updates the other.
        /// </summary>
        [DataMember(Name = "anneeEchPos")]
        public int AnneeEchPos {
            get { return _AnneeEchPos; }
            set {
                if (_AnneeEchPos != value){
                    _AnneeEchPos = value;
                }
            }
        }
        private int _AnneeEchPos;
        [DataMember(Name = "anneeEchLg")]
        public int AnneeEchLg {
            get { return _AnneeEchLg; }
            set {
                if (_AnneeEchLg != value){
                    _AnneeEchLg = value;
                }
            }
        }
        private int _AnneeEchLg;
        [DataMember(Name = "moisEchPos")]
        public int MoisEchPos {
            get { return _MoisEchPos; }
            set {
                if (_MoisEchPos != value){
                    _MoisEchPos = value;
                }
            }
        }
        private int _MoisEchPos;
        [DataMember(Name = "moisEchLg")]
        public int MoisEchLg {
            get { return _MoisEchLg; }
            set {
                if (_MoisEchLg != value){
                    _MoisEchLg = value;
                }
            }
        }
        private int _MoisEchLg;
        [DataMember(Name = "jourEchPos")]
        public int JourEchPos {
            get { return _JourEchPos; }
            set {
                if (_JourEchPos != value){
                    _JourEchPos = value;
                }
            }
        }
        private int _JourEchPos;
        [DataMember(Name = "jourEchLg")]
        public int JourEchLg {
            get { return _JourEchLg; }
            set {
                if (_JourEchLg != value){
                    _JourEchLg = value;
                }
            }
        }
        private int _JourEchLg;
        /// <summary>
        /// Kept apart from FormatDate; the two strings may hold different values and nothing
        /// reconciles them.
        /// </summary>
        [DataMember(Name = "formatDateEch")]
        public string FormatDateEch {
            get { return _FormatDateEch; }
            set {
                if (_FormatDateEch != value){
                    _FormatDateEch = value;
                }
            }
        }
        private string _FormatDateEch;
        /// <summary>
        /// Any string, including null, is stored. This class neither splits it into characters nor
        /// applies it.
        /// </summary>
        [DataMember(Name = "carIgnore")]
        public string CarIgnore {
            get { return _CarIgnore; }
            set {
                if (_CarIgnore != value){
                    _CarIgnore = value;
                }
            }
        }
        private string _CarIgnore;
        /// <summary>
        /// Stored verbatim; an empty string and null are different values here and both serialize.
        /// </summary>
        [DataMember(Name = "sepTxt")]
        public string SepTxt {
            get { return _SepTxt; }
            set {
                if (_SepTxt != value){
                    _SepTxt = value;
                }
            }
        }
        private string _SepTxt;
        /// <summary>
        /// A plain flag, false by default.
        /// </summary>
        [DataMember(Name = "rupturePiece")]
        public bool RupturePiece {
            get { return _RupturePiece; }
            set {
                if (_RupturePiece != value){
                    _RupturePiece = value;
                }
            }
        }
        private bool _RupturePiece;
        /// <summary>
        /// Three numbered Sec pairs, each an independent pair of ints with default 0.
        /// </summary>
        [DataMember(Name = "sec1Pos")]
        public int Sec1Pos {
            get { return _Sec1Pos; }
            set {
                if (_Sec1Pos != value){
                    _Sec1Pos = value;
                }
            }
        }
        private int _Sec1Pos;
        [DataMember(Name = "sec1Lg")]
        public int Sec1Lg {
            get { return _Sec1Lg; }
            set {
                if (_Sec1Lg != value){
                    _Sec1Lg = value;
                }
            }
        }
        private int _Sec1Lg;
        [DataMember(Name = "sec2Pos")]
        public int Sec2Pos {
            get { return _Sec2Pos; }
            set {
                if (_Sec2Pos != value){
                    _Sec2Pos = value;
                }
            }
        }
        private int _Sec2Pos;
        [DataMember(Name = "sec2Lg")]
        public int Sec2Lg {
            get { return _Sec2Lg; }
            set {
                if (_Sec2Lg != value){
                    _Sec2Lg = value;
                }
            }
        }
        private int _Sec2Lg;
        [DataMember(Name = "sec3Pos")]
        public int Sec3Pos {
            get { return _Sec3Pos; }
            set {
                if (_Sec3Pos != value){
                    _Sec3Pos = value;
                }
            }
        }
        private int _Sec3Pos;
        [DataMember(Name = "sec3Lg")]
        public int Sec3Lg {
            get { return _Sec3Lg; }
            set {
                if (_Sec3Lg != value){
                    _Sec3Lg = value;
                }
            }
        }
        private int _Sec3Lg;
        /// <summary>
        /// LibAna and LibCpt pairs follow the same unchecked Pos/Lg pattern.
        /// </summary>
        [DataMember(Name = "libAnaPos")]
        public int LibAnaPos {
            get { return _LibAnaPos; }
            set {
                if (_LibAnaPos != value){
                    _LibAnaPos = value;
                }
            }
        }
        private int _LibAnaPos;
        [DataMember(Name = "libAnaLg")]
        public int LibAnaLg {
            get { return _LibAnaLg; }
            set {
                if (_LibAnaLg != value){
                    _LibAnaLg = value;
                }
            }
        }
        private int _LibAnaLg;
        [DataMember(Name = "libCptPos")]
        public int LibCptPos {
            get { return _LibCptPos; }
            set {
                if (_LibCptPos != value){
                    _LibCptPos = value;
                }
            }
        }
        private int _LibCptPos;
        [DataMember(Name = "libCptLg")]
        public int LibCptLg {
            get { return _LibCptLg; }
            set {
                if (_LibCptLg != value){
                    _LibCptLg = value;
                }
            }
        }
        private int _LibCptLg;
        /// <summary>
        /// The wire name "auxClpos" has a lowercase p, unlike "cptPos". DataContract names are
        /// case-sensitive, so incoming data that uses "auxClPos" would not fill this property. In
        /// ordinal order, "auxCliRadical" is written before "auxCllg" and "auxClpos" because 'i'
        /// precedes 'l'.
        /// </summary>
        [DataMember(Name = "auxClpos")]
        public int AuxClpos {
            get { return _AuxClpos; }
            set {
                if (_AuxClpos != value){
                    _AuxClpos = value;
                }
            }
        }
        private int _AuxClpos;
        [DataMember(Name = "auxCllg")]
        public int AuxCllg {
            get { return _AuxCllg; }
            set {
                if (_AuxCllg != value){
                    _AuxCllg = value;
                }
            }
        }
        private int _AuxCllg;
        /// <summary>
        /// A string paired with the AuxCl positions by name only; the code links the two in no way.
        /// </summary>
        [DataMember(Name = "auxCliRadical")]
        public string AuxCliRadical {
            get { return _AuxCliRadical; }
            set {
                if (_AuxCliRadical != value){
                    _AuxCliRadical = value;
                }
            }
        }
        private string _AuxCliRadical;
        /// <summary>
        /// Supplier-side counterpart of the AuxCl members, with the same three-member shape and no
        /// shared state.
        /// </summary>
        [DataMember(Name = "auxFourPos")]
        public int AuxFourPos {
            get { return _AuxFourPos; }
            set {
                if (_AuxFourPos != value){
                    _AuxFourPos = value;
                }
            }
        }
        private int _AuxFourPos;
        [DataMember(Name = "auxFourLg")]
        public int AuxFourLg {
            get { return _AuxFourLg; }
            set {
                if (_AuxFourLg != value){
                    _AuxFourLg = value;
                }
            }
        }
        private int _AuxFourLg;
        [DataMember(Name = "auxFourRadical")]
        public string AuxFourRadical {
            get { return _AuxFourRadical; }
            set {
                if (_AuxFourRadical != value){
                    _AuxFourRadical = value;
                }
            }
        }
        private string _AuxFourRadical;
        /// <summary>
        /// Unite and Qu pairs, unchecked ints defaulting to 0.
        /// </summary>
        [DataMember(Name = "unitePos")]
        public int UnitePos {
            get { return _UnitePos; }
            set {
                if (_UnitePos != value){
                    _UnitePos = value;
                }
            }
        }
        private int _UnitePos;
        [DataMember(Name = "uniteLg")]
        public int UniteLg {
            get { return _UniteLg; }
            set {
                if (_UniteLg != value){
                    _UniteLg = value;
                }
            }
        }
        private int _UniteLg;
        [DataMember(Name = "quPos")]
        public int QuPos {
            get { return _QuPos; }
            set {
                if (_QuPos != value){
                    _QuPos = value;
                }
            }
        }
        private int _QuPos;
        [DataMember(Name = "quLg")]
        public int QuLg {
            get { return _QuLg; }
            set {
                if (_QuLg != value){
                    _QuLg = value;
                }
            }
        }
        private int _QuLg;
        /// <summary>
        /// The Rglt pair comes with RgltTypes, a free string that is stored without any parsing.
        /// </summary>
        [DataMember(Name = "rgltPos")]
        public int RgltPos {
            get { return _RgltPos; }
            set {
                if (_RgltPos != value){
                    _RgltPos = value;
                }
            }
        }
        private int _RgltPos;
        [DataMember(Name = "rgltLg")]
        public int RgltLg {
            get { return _RgltLg; }
            set {
                if (_RgltLg != value){
                    _RgltLg = value;
                }
            }
        }
        private int _RgltLg;
        [DataMember(Name = "rgltTypes")]
        public string RgltTypes {
            get { return _RgltTypes; }
            set {
                if (_RgltTypes != value){
                    _RgltTypes = value;
                }
            }
        }
        /// <summary>
        /// Last field of the class. Adding a member later also needs a DataMember attribute, or the
        /// serializer ignores it.
        /// </summary>
        private string _RgltTypes;
    }
    #endregion

    #region Ée╬Û╬╪▀├░.  Compta_InterfaceEcr╔╬Åè╚╬╩╠╚╬Û╬╪_Quadra

    /// <summary>
    /// Uses the same contract namespace as the other classes, under the contract name
    /// "InterfaceQuadra". All four members are strings, written in the order codeDossierRecep,
    /// colRecup, dosNom, id, because "code" sorts before "colR" at the third character.
    /// </summary>
    [DataContract(Name = "InterfaceQuadra", Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class InterfaceQuadra : IInterfaceQuadra
    {
        /// <summary>
        /// A string here, while the other classes use an int Id. Payloads for this contract carry
        /// text, and an unset Id is null rather than 0.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id {
            get { return _Id; }
            set {
                if (_Id != value){
                    _Id = value;
                }
            }
        }
        private string _Id;
        [DataMember(Name = "dosNom")]
        public string DosNom {
            get { return _DosNom; }
            set {
                if (_DosNom != value){
                    _DosNom = value;
                }
            }
        }
        private string _DosNom;
        /// <summary>
        /// Stored as given; content equality decides whether the setter assigns.
        /// </summary>
        [DataMember(Name = "colRecup")]
        public string ColRecup {
            get { return _ColRecup; }
            set {
                if (_ColRecup != value){
                    _ColRecup = value;
                }
            }
        }
        private string _ColRecup;
        /// <summary>
        /// Null until set. Because EmitDefaultValue is true, an unset value is still written, as a
        /// nil element.
        /// </summary>
        [DataMember(Name = "codeDossierRecep")]
        public string CodeDossierRecep {
            get { return _CodeDossierRecep; }
            set {
                if (_CodeDossierRecep != value){
                    _CodeDossierRecep = value;
                }
            }
        }
        private string _CodeDossierRecep;
    }
    #endregion

    #region Ée╬Û╬╪▀├░.  Compta_InterfaceImmo

    /// <summary>
    /// Mixes flags, a count and free strings for fixed-asset import settings, using the same setter
    /// pattern. The wire order is alphabetical: calcNum, carIgno, deg, duree, formatDates, lib,
    /// lin, modifDatesDeg, na, nbLigIgnore, recalcTxDeg, sep, supprExist, uo.
    /// </summary>
    [DataContract(Name = "IntImmo", Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class IntImmo : IIntImmo
    {
        [DataMember(Name = "id")]
        public int Id {
            get { return _Id; }
            set {
                if (_Id != value){
                    _Id = value;
                }
            }
        }
        private int _Id;
        /// <summary>
        /// Null by default; no length or emptiness check.
        /// </summary>
        [DataMember(Name = "lib")]
        public string Lib {
            get { return _Lib; }
            set {
                if (_Lib != value){
                    _Lib = value;
                }
            }
        }
        private string _Lib;
        /// <summary>
        /// A string, not a char, so multi-character or empty values are accepted as they are.
        /// </summary>
        [DataMember(Name = "sep")]
        public string Sep {
            get { return _Sep; }
            set {
                if (_Sep != value){
                    _Sep = value;
                }
            }
        }
        private string _Sep;
        /// <summary>
        /// False unless set; the class itself performs no deletion.
        /// </summary>
        [DataMember(Name = "supprExist")]
        public bool SupprExist {
            get { return _SupprExist; }
            set {
                if (_SupprExist != value){
                    _SupprExist = value;
                }
            }
        }
        private bool _SupprExist;
        /// <summary>
        /// A stored flag only; nothing here computes anything from it.
        /// </summary>
        [DataMember(Name = "calcNum")]
        public bool CalcNum {
            get { return _CalcNum; }
            set {
                if (_CalcNum != value){
                    _CalcNum = value;
                }
            }
        }
        private bool _CalcNum;
        /// <summary>
        /// Any int is accepted, including negative values; it defaults to 0 when absent.
        /// </summary>
        [DataMember(Name = "nbLigIgnore")]
        public int NbLigIgnore {
            get { return _NbLigIgnore; }
            set {
                if (_NbLigIgnore != value){
                    _NbLigIgnore = value;
                }
            }
        }
        private int _NbLigIgnore;
        /// <summary>
        /// Lin, Deg, Uo, Na and Duree are all held as text. Nothing here parses or range-checks
        /// them, so a numeric-looking value stays a string.
        /// </summary>
        [DataMember(Name = "lin")]
        public string Lin {
            get { return _Lin; }
            set {
                if (_Lin != value){
                    _Lin = value;
                }
            }
        }
        private string _Lin;
        [DataMember(Name = "deg")]
        public string Deg {
            get { return _Deg; }
            set {
                if (_Deg != value){
                    _Deg = value;
                }
            }
        }
        private string _Deg;
        [DataMember(Name = "uo")]
        public string Uo {
            get { return _Uo; }
            set {
                if (_Uo != value){
                    _Uo = value;
                }
            }
        }
        private string _Uo;
        [DataMember(Name = "na")]
        public string Na {
            get { return _Na; }
            set {
                if (_Na != value){
                    _Na = value;
                }
            }
        }
        private string _Na;
        /// <summary>
        /// A string rather than a number; "5" and "05" differ for the setter's content comparison.
        /// </summary>
        [DataMember(Name = "duree")]
        public string Duree {
            get { return _Duree; }
            set {
                if (_Duree != value){
                    _Duree = value;
                }
            }
        }
        private string _Duree;
        /// <summary>
        /// RecalcTxDeg and ModifDatesDeg are separate flags; setting one does not touch the other.
        /// </summary>
        [DataMember(Name = "recalcTxDeg")]
        public bool RecalcTxDeg {
            get { return _RecalcTxDeg; }
            set {
                if (_RecalcTxDeg != value){
                    _RecalcTxDeg = value;
                }
            }
        }
        private bool _RecalcTxDeg;
        [DataMember(Name = "modifDatesDeg")]
        public bool ModifDatesDeg {
            get { return _ModifDatesDeg; }
            set {
                if (_ModifDatesDeg != value){
                    _ModifDatesDeg = value;
                }
            }
        }
        private bool _ModifDatesDeg;
        /// <summary>
        /// Free text with no validation, separate from the similar strings in InterfaceEcriture.
        /// </summary>
        [DataMember(Name = "formatDates")]
        public string FormatDates {
            get { return _FormatDates; }
            set {
                if (_FormatDates != value){
                    _FormatDates = value;
                }
            }
        }
        private string _FormatDates;
        /// <summary>
        /// The wire name is "carIgno", not "carIgnore" as in InterfaceEcriture, so the member does
        /// not map across the two contracts.
        /// </summary>
        [DataMember(Name = "carIgno")]
        public string CarIgno {
            get { return _CarIgno; }
            set {
                if (_CarIgno != value){
                    _CarIgno = value;
                }
            }
        }
        private string _CarIgno;
    }
    #endregion

    #region Ée╬Û╬╪▀├░.  Compta_InterfaceImmo_D╔tail

    /// <summary>
    /// Though Id is declared last, the serializer writes champ, code, id, obligatoire, pos, because
    /// members without an Order are sorted by name.
    /// </summary>
    [DataContract(Name = "IntImmoDetail", Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class IntImmoDetail : IIntImmoDetail
    {
        /// <summary>
        /// An int code, distinct from Id; nothing ties the two or enforces uniqueness.
        /// </summary>
        [DataMember(Name = "code")]
        public int Code {
            get { return _Code; }
            set {
                if (_Code != value){
                    _Code = value;
                }
            }
        }
        private int _Code;
        /// <summary>
        /// Null by default and stored verbatim.
        /// </summary>
        [DataMember(Name = "champ")]
        public string Champ {
            get { return _Champ; }
            set {
                if (_Champ != value){
                    _Champ = value;
                }
            }
        }
        private string _Champ;
        /// <summary>
        /// A single position with no length partner here, unlike the Pos/Lg pairs of
        /// InterfaceEcriture.
        /// </summary>
        [DataMember(Name = "pos")]
        public int Pos {
            get { return _Pos; }
            set {
                if (_Pos != value){
                    _Pos = value;
                }
            }
        }
        private int _Pos;
        /// <summary>
        /// False unless set or received as true. The class enforces nothing itself.
        /// </summary>
        [DataMember(Name = "obligatoire")]
        public bool Obligatoire {
            get { return _Obligatoire; }
            set {
                if (_Obligatoire != value){
                    _Obligatoire = value;
                }
            }
        }
        private bool _Obligatoire;
        /// <summary>
        /// Defaults to 0, like every int member when data omits it.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id {
            get { return _Id; }
            set {
                if (_Id != value){
                    _Id = value;
                }
            }
        }
        private int _Id;
    }
    #endregion

    #region Ée╬Û╬╪▀├░.  LignePlanEcheancier

    /// <summary>
    /// One line of a payment schedule held as plain values, with no date arithmetic in the class.
    /// </summary>
    [DataContract(Name = "LignePlanEcheancier", Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class LignePlanEcheancier : ILignePlanEcheancier
    {
        [DataMember(Name = "id")]
        public int Id {
            get { return _Id; }
            set {
                if (_Id != value){
                    _Id = value;
                }
            }
        }
        private int _Id;
        /// <summary>
        /// Any int, including 0 or negative, is stored unchanged.
        /// </summary>
        [DataMember(Name = "delais")]
        public int Delais {
            get { return _Delais; }
            set {
                if (_Delais != value){
                    _Delais = value;
                }
            }
        }
        private int _Delais;
        /// <summary>
        /// Stored next to Jour without any rule between them; both can be set at once.
        /// </summary>
        [DataMember(Name = "finMois")]
        public bool FinMois {
            get { return _FinMois; }
            set {
                if (_FinMois != value){
                    _FinMois = value;
                }
            }
        }
        private bool _FinMois;
        /// <summary>
        /// No range check: 0 or 40 are stored as readily as 15.
        /// </summary>
        [DataMember(Name = "jour")]
        public int Jour {
            get { return _Jour; }
            set {
                if (_Jour != value){
                    _Jour = value;
                }
            }
        }
        private int _Jour;
        /// <summary>
        /// Compared with double !=. Because NaN != NaN is true, assigning NaN always stores it
        /// again. A computed 0.30000000000000004 counts as different from 0.3 and replaces it.
        /// </summary>
        [DataMember(Name = "taux")]
        public double Taux {
            get { return _Taux; }
            set {
                if (_Taux != value){
                    _Taux = value;
                }
            }
        }
        private double _Taux;
        /// <summary>
        /// Null by default; serialized as nil when unset.
        /// </summary>
        [DataMember(Name = "pecCode")]
        public string PecCode {
            get { return _PecCode; }
            set {
                if (_PecCode != value){
                    _PecCode = value;
                }
            }
        }
        private string _PecCode;
        /// <summary>
        /// An independent flag, false by default.
        /// </summary>
        [DataMember(Name = "decad")]
        public bool Decad {
            get { return _Decad; }
            set {
                if (_Decad != value){
                    _Decad = value;
                }
            }
        }
        private bool _Decad;
    }
    #endregion

    #region Ée╬Û╬╪▀├░.  GestLigneType

    /// <summary>
    /// Serialized under "LigneType" in the shared contract namespace. Like the other classes it
    /// only stores values, with no defaults beyond the CLR zero and null.
    /// </summary>
    [DataContract(Name = "LigneType", Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class LigneType : ILigneType
    {
        [DataMember(Name = "id")]
        public int Id {
            get { return _Id; }
            set {
                if (_Id != value){
                    _Id = value;
                }
            }
        }
        private int _Id;
        /// <summary>
        /// Any text, including null.
        /// </summary>
        [DataMember(Name = "lib")]
        public string Lib {
            get { return _Lib; }
            set {
                if (_Lib != value){
                    _Lib = value;
                }
            }
        }
        private string _Lib;
        /// <summary>
        /// Stored only. Nothing here sorts instances by it or keeps values unique.
        /// </summary>
        [DataMember(Name = "ordre")]
        public int Ordre {
            get { return _Ordre; }
            set {
                if (_Ordre != value){
                    _Ordre = value;
                }
            }
        }
        private int _Ordre;
        /// <summary>
        /// Cpt and Col are independent strings with no format check.
        /// </summary>
        [DataMember(Name = "cpt")]
        public string Cpt {
            get { return _Cpt; }
            set {
                if (_Cpt != value){
                    _Cpt = value;
                }
            }
        }
        private string _Cpt;
        [DataMember(Name = "col")]
        public string Col {
            get { return _Col; }
            set {
                if (_Col != value){
                    _Col = value;
                }
            }
        }
        private string _Col;
        [DataMember(Name = "etCode")]
        public string EtCode {
            get { return _EtCode; }
            set {
                if (_EtCode != value){
                    _EtCode = value;
                }
            }
        }
        private string _EtCode;
        /// <summary>
        /// TvaCode is text, while TvaMontant below is a double. The two are not cross-checked.
        /// </summary>
        [DataMember(Name = "tvaCode")]
        public string TvaCode {
            get { return _TvaCode; }
            set {
                if (_TvaCode != value){
                    _TvaCode = value;
                }
            }
        }
        private string _TvaCode;
        /// <summary>
        /// Uses double equality, so a recomputed value that differs only in the last bits still
        /// replaces the stored one.
        /// </summary>
        [DataMember(Name = "tvaMontant")]
        public double TvaMontant {
            get { return _TvaMontant; }
            set {
                if (_TvaMontant != value){
                    _TvaMontant = value;
                }
            }
        }
        private double _TvaMontant;
        /// <summary>
        /// A double, so fractional quantities such as 2.5 are kept.
        /// </summary>
        [DataMember(Name = "qte")]
        public double Qte {
            get { return _Qte; }
            set {
                if (_Qte != value){
                    _Qte = value;
                }
            }
        }
        private double _Qte;
        [DataMember(Name = "unite")]
        public string Unite {
            get { return _Unite; }
            set {
                if (_Unite != value){
                    _Unite = value;
                }
            }
        }
        private string _Unite;
        /// <summary>
        /// Stored as raw text. This class never evaluates it.
        /// </summary>
        [DataMember(Name = "formule")]
        public string Formule {
            get { return _Formule; }
            set {
                if (_Formule != value){
                    _Formule = value;
                }
            }
        }
        private string _Formule;
        /// <summary>
        /// Held as a string while TvaMontant is a double. Nothing here converts it, so "12,50" and
        /// "12.50" are distinct stored values.
        /// </summary>
        [DataMember(Name = "montant")]
        public string Montant {
            get { return _Montant; }
            set {
                if (_Montant != value){
                    _Montant = value;
                }
            }
        }
        private string _Montant;
    }
    #endregion
}

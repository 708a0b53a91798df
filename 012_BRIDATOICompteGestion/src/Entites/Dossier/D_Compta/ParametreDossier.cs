/*
 * Holds a flat set of per-dossier settings as a data contract. Each value lives in a private field
 * and is read and written through a public property. ChoixSaisie and ChoixSaisieStr are the only
 * properties linked to each other: they share one nullable field. Serializers that honour the
 * contract attributes see only members marked DataMember, under the camelCase names given there,
 * so ChoixSaisie travels as the string choixSaisieStr. Every setter except ChoixSaisieStr's
 * compares the incoming value with the stored one and skips the store when they are equal; nothing
 * else runs, so the order in which properties are assigned does not matter.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Opts the class into data-contract serialization: DataContractSerializer, and Json.NET, which
    /// honours these attributes, include only DataMember members and use each Name given there. The
    /// Namespace becomes the XML namespace of the written elements, so a reader must use the same
    /// string. Because no DataMember sets Order, DataContractSerializer writes and expects members
    /// in alphabetical order of those names, not in the declaration order below.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]

    public class ParametreDossier : IParametreDossier
    {
        #region membres privés
        /// <summary>
        /// Only the accessors below touch these fields. There is no constructor and no initializer,
        /// so each field starts at its type's default until a setter or a deserializer writes it.
        /// </summary>
        private int _Id;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue with Kind Unspecified, so an unset slot
        /// cannot be told apart from one explicitly set to MinValue.
        /// </summary>
        private DateTime _DebEx0;
        private DateTime _FinEx0;
        private DateTime _DebEx1;
        private DateTime _DebEx2;
        private DateTime _DebEx3;
        private DateTime _DebEx4;
        private DateTime _DebEx5;
        private DateTime _DebEx6;
        private DateTime _DebEx7;
        private DateTime _DebEx8;
        private DateTime _DebEx9;
        /// <summary>
        /// FinEx fields for slots 1 to 9 are declared after all the DebEx slots; they pair with the
        /// DebEx field of the same digit by name only.
        /// </summary>
        private DateTime _FinEx1;
        private DateTime _FinEx2;
        private DateTime _FinEx3;
        private DateTime _FinEx4;
        private DateTime _FinEx5;
        private DateTime _FinEx6;
        private DateTime _FinEx7;
        private DateTime _FinEx8;
        private DateTime _FinEx9;
        /// <summary>
        /// MonEx fields exist for slots 1 to 9 only, with no slot 0 beside DebEx0 and FinEx0; like
        /// every string field here they start null.
        /// </summary>
        private string _MonEx1;
        private string _MonEx2;
        private string _MonEx3;
        private string _MonEx4;
        private string _MonEx5;
        private string _MonEx6;
        private string _MonEx7;
        private string _MonEx8;
        private string _MonEx9;
        private DateTime _EdDef;
        /// <summary>
        /// Byte fields hold 0 to 255 and start at 0.
        /// </summary>
        private byte _LongCpt;
        private byte _ArchHisto;
        /// <summary>
        /// Boolean fields start false; a payload that omits one leaves it false on a fresh object.
        /// </summary>
        private Boolean _Qte;
        private string _DupInt;
        private string _RazLib;
        private string _RazNumCpt;
        private int _NbEnregN;
        private DateTime _RevDate;
        private string _CptEcartDeb;
        private string _CptEcartCre;
        private string _RevJnl;
        /// <summary>
        /// Int32 fields start at 0, and nothing below limits their range.
        /// </summary>
        private Int32 _VerCycle;
        private string _Ech;
        private Boolean _RechCpt;
        private Int32 _InfoTrans;
        private Int32 _NivAna;
        private Boolean _Ana6;
        private Boolean _Ana7;
        private Boolean _GestionTva;
        private string _CerfaTva;
        private string _CerfaTvaTm;
        private Boolean _AnnexeTva;
        /// <summary>
        /// Double fields start at 0.0; the setter's == comparison has special cases for NaN and
        /// signed zero, shown at EcartTva.
        /// </summary>
        private double _EcartTva;
        private string _NumOrgEdi;
        private string _MisCode;
        private string _ContrJnl;
        private string _ContrDate;
        private string _IdCdi;
        private string _IdConseil;
        private string _IdOga;
        private Int32 _IdOgaAnnee;
        private string _Numadh;
        private string _IdRdi;
        private DateTime _DerRan;
        private string _VisaDiffCab;
        private Boolean _RetirerCts;
        private Boolean _SaisieEnc;
        /// <summary>
        /// Declared Boolean while its property is typed bool; both spellings name System.Boolean.
        /// </summary>
        private Boolean _CadrerSurExo;
        private string _RappBq;
        private string _NumOrigLiasse;
        private string _PosDebCre;
        private Boolean _AutoVentil;
        /// <summary>
        /// The only nullable field. It starts null and is shared by ChoixSaisie and ChoixSaisieStr,
        /// so a write through either property is seen by both.
        /// </summary>
        private Int32? _ChoixSaisie;
        private Boolean _ChoixTableauDeBord;
        private Boolean _RelAdr;
        private Int32 _SaisieWeb;
        private Boolean _GestionMultiHt;
        private Boolean _AnaNonHierarchique;
        private Boolean _Ana12345;
        private Boolean _RegroupWeb;
        private Boolean _RelDossier;
        private Int32 _ModePublicationIcompte;
        private DateTime _DateValeurIcompte;
        private string _JnxBloq;
        private Boolean _AssocieDia;
        private double _SeuilLet;
        private string _FpTexte;
        private Boolean _MultiDevise;
        private string _AffTabBord;
        private string _ActFamilleOga;
        private string _ActLibreOga;
        private string _OriAff;
        private Boolean _MultiDeviseDiv;
        private Boolean _GroupeTva;
        private string _DosPaie;
        private string _Cabdos;
        private string _AnaLibN1;
        private string _AnaLibN2;
        private string _AnaLibN3;
        private string _CltLib;
        private string _MasqueRum;
        private Int32 _TaillePied;
        private Boolean _RanDupNotes;
        private Boolean _EnvoiEmailCli;
        private Boolean _MailBridatoBanque;
        private Boolean _DaFmSdpbg;
        private Boolean _DaFmDcf;
        private Boolean _DaFmCg;
        private Boolean _DaFmArch;
        private Boolean _DaNcNc;
        private string _TrfJnl;
        private Boolean _InitEcrSimu;
        private string _FourLib;
        private Boolean _PasexprimEuro;
        private Boolean _BridatoBanqueLet;
        private Boolean _UrlPiece;
        private Boolean _DesactiveOcr;
        private Boolean _CptValidation;
        private string _AffDateEdition;
        private Int32 _HistoWeb;
        private string _SituTva;
        private double _CoefDeduc;
        private string _ImportMeg;
        private Boolean _RanSuppLienDa;
        private Boolean _Icompta;
        private DateTime _DateBlocEnt;
        private Boolean _AdherScons;
        private string _Saisie;
        private Boolean _LetPartiel;
        #endregion

        #region membres publics

        /// <summary>
        /// Contract name "id". Any Int32 is accepted, including 0 and negative values; 0 is also
        /// what a never-assigned object reports.
        /// </summary>
        [DataMember(Name = "id")]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // An equal value returns early and a different one is stored. Nothing else runs in
                // either branch, so the only difference is a skipped write; the same holds for
                // every setter below except ChoixSaisieStr's.
                if (_Id == value)
                {
                    return;
                }
                else
                {
                    _Id = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx0". Slot 0 is the only DebEx slot whose FinEx partner is declared
        /// right after it; the other slots follow in separate blocks.
        /// </summary>
        [DataMember(Name = "debEx0")]
        public DateTime DebEx0
        {
            get
            {
                return _DebEx0;
            }
            set
            {
                // DateTime == compares ticks and ignores Kind. A Utc value with the same ticks as
                // a stored Local value counts as equal and is not stored, so the field keeps its
                // earlier Kind; every DateTime setter here behaves this way.
                if (_DebEx0 == value)
                {
                    return;
                }
                else
                {
                    _DebEx0 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx0". Nothing checks it against DebEx0, so a FinEx0 earlier than
        /// DebEx0, or MinValue on one side only, is kept as given.
        /// </summary>
        [DataMember(Name = "finEx0")]
        public DateTime FinEx0
        {
            get
            {
                return _FinEx0;
            }
            set
            {
                if (_FinEx0 == value)
                {
                    return;
                }
                else
                {
                    _FinEx0 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx1". The slots are separate properties, not an array, so code that
        /// walks slots 0 to 9 has to name each one.
        /// </summary>
        [DataMember(Name = "debEx1")]
        public DateTime DebEx1
        {
            get
            {
                return _DebEx1;
            }
            set
            {
                if (_DebEx1 == value)
                {
                    return;
                }
                else
                {
                    _DebEx1 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx2". IsRequired is not set, so a payload without it leaves
        /// DateTime.MinValue on a fresh object instead of failing.
        /// </summary>
        [DataMember(Name = "debEx2")]
        public DateTime DebEx2
        {
            get
            {
                return _DebEx2;
            }
            set
            {
                if (_DebEx2 == value)
                {
                    return;
                }
                else
                {
                    _DebEx2 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx3". The setter stores whatever DateTime arrives, including a
        /// time-of-day part, with no truncation to whole days.
        /// </summary>
        [DataMember(Name = "debEx3")]
        public DateTime DebEx3
        {
            get
            {
                return _DebEx3;
            }
            set
            {
                if (_DebEx3 == value)
                {
                    return;
                }
                else
                {
                    _DebEx3 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx4". EmitDefaultValue is left true, so an unset slot is still written
        /// out, as DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "debEx4")]
        public DateTime DebEx4
        {
            get
            {
                return _DebEx4;
            }
            set
            {
                if (_DebEx4 == value)
                {
                    return;
                }
                else
                {
                    _DebEx4 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx5". No relation to debEx4 or debEx6 is enforced, so slots may be out
        /// of order or repeat a value.
        /// </summary>
        [DataMember(Name = "debEx5")]
        public DateTime DebEx5
        {
            get
            {
                return _DebEx5;
            }
            set
            {
                if (_DebEx5 == value)
                {
                    return;
                }
                else
                {
                    _DebEx5 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx6". Reads and writes go straight to _DebEx6, and no other member
        /// derives anything from it.
        /// </summary>
        [DataMember(Name = "debEx6")]
        public DateTime DebEx6
        {
            get
            {
                return _DebEx6;
            }
            set
            {
                if (_DebEx6 == value)
                {
                    return;
                }
                else
                {
                    _DebEx6 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx7". Deserializers assign data members through their setters, so the
        /// equality check below also runs while reading.
        /// </summary>
        [DataMember(Name = "debEx7")]
        public DateTime DebEx7
        {
            get
            {
                return _DebEx7;
            }
            set
            {
                if (_DebEx7 == value)
                {
                    return;
                }
                else
                {
                    _DebEx7 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx8". With ordering by name, DataContractSerializer places it between
        /// "debEx7" and "debEx9".
        /// </summary>
        [DataMember(Name = "debEx8")]
        public DateTime DebEx8
        {
            get
            {
                return _DebEx8;
            }
            set
            {
                if (_DebEx8 == value)
                {
                    return;
                }
                else
                {
                    _DebEx8 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "debEx9", the highest numbered DebEx slot.
        /// </summary>
        [DataMember(Name = "debEx9")]
        public DateTime DebEx9
        {
            get
            {
                return _DebEx9;
            }
            set
            {
                if (_DebEx9 == value)
                {
                    return;
                }
                else
                {
                    _DebEx9 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx1". It is linked to DebEx1 by its digit only; no check ties the two
        /// values together.
        /// </summary>
        [DataMember(Name = "finEx1")]
        public DateTime FinEx1
        {
            get
            {
                return _FinEx1;
            }
            set
            {
                if (_FinEx1 == value)
                {
                    return;
                }
                else
                {
                    _FinEx1 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx2". In name order, all the finEx members sort after every debEx
        /// member, and after "ecartTva" and "edDef" as well.
        /// </summary>
        [DataMember(Name = "finEx2")]
        public DateTime FinEx2
        {
            get
            {
                return _FinEx2;
            }
            set
            {
                if (_FinEx2 == value)
                {
                    return;
                }
                else
                {
                    _FinEx2 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx3". An omitted value stays at DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "finEx3")]
        public DateTime FinEx3
        {
            get
            {
                return _FinEx3;
            }
            set
            {
                if (_FinEx3 == value)
                {
                    return;
                }
                else
                {
                    _FinEx3 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx4". Assigning default(DateTime) to a slot that was never set is a
        /// no-op, since both sides equal MinValue.
        /// </summary>
        [DataMember(Name = "finEx4")]
        public DateTime FinEx4
        {
            get
            {
                return _FinEx4;
            }
            set
            {
                if (_FinEx4 == value)
                {
                    return;
                }
                else
                {
                    _FinEx4 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx5". Any time-of-day component is kept as given.
        /// </summary>
        [DataMember(Name = "finEx5")]
        public DateTime FinEx5
        {
            get
            {
                return _FinEx5;
            }
            set
            {
                if (_FinEx5 == value)
                {
                    return;
                }
                else
                {
                    _FinEx5 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx6". It is independent of every other slot.
        /// </summary>
        [DataMember(Name = "finEx6")]
        public DateTime FinEx6
        {
            get
            {
                return _FinEx6;
            }
            set
            {
                if (_FinEx6 == value)
                {
                    return;
                }
                else
                {
                    _FinEx6 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx7". Equality is by ticks, so two values with different Kind but the
        /// same ticks trigger the early return.
        /// </summary>
        [DataMember(Name = "finEx7")]
        public DateTime FinEx7
        {
            get
            {
                return _FinEx7;
            }
            set
            {
                if (_FinEx7 == value)
                {
                    return;
                }
                else
                {
                    _FinEx7 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx8". It may be earlier than DebEx8 or later than FinEx9, since
        /// nothing orders the slots.
        /// </summary>
        [DataMember(Name = "finEx8")]
        public DateTime FinEx8
        {
            get
            {
                return _FinEx8;
            }
            set
            {
                if (_FinEx8 == value)
                {
                    return;
                }
                else
                {
                    _FinEx8 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "finEx9", the highest numbered FinEx slot.
        /// </summary>
        [DataMember(Name = "finEx9")]
        public DateTime FinEx9
        {
            get
            {
                return _FinEx9;
            }
            set
            {
                if (_FinEx9 == value)
                {
                    return;
                }
                else
                {
                    _FinEx9 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx1". The string is stored as given, with no trimming, length limit or
        /// format check.
        /// </summary>
        [DataMember(Name = "monEx1")]
        public string MonEx1
        {
            get
            {
                return _MonEx1;
            }
            set
            {
                // String == compares contents ordinally and with case, so "x" replacing "X" is
                // stored while an identical string is skipped. Null equals only null, so null and
                // "" count as different values.
                if (_MonEx1 == value)
                {
                    return;
                }
                else
                {
                    _MonEx1 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx2". It starts null, and with EmitDefaultValue left true a null is
        /// still written: as a nil element in XML or as null in JSON.
        /// </summary>
        [DataMember(Name = "monEx2")]
        public string MonEx2
        {
            get
            {
                return _MonEx2;
            }
            set
            {
                if (_MonEx2 == value)
                {
                    return;
                }
                else
                {
                    _MonEx2 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx3". Its digit matches DebEx3 and FinEx3 by name only.
        /// </summary>
        [DataMember(Name = "monEx3")]
        public string MonEx3
        {
            get
            {
                return _MonEx3;
            }
            set
            {
                if (_MonEx3 == value)
                {
                    return;
                }
                else
                {
                    _MonEx3 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx4". An empty string is kept as empty, not turned into null.
        /// </summary>
        [DataMember(Name = "monEx4")]
        public string MonEx4
        {
            get
            {
                return _MonEx4;
            }
            set
            {
                if (_MonEx4 == value)
                {
                    return;
                }
                else
                {
                    _MonEx4 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx5". A payload that omits it leaves the current value untouched,
        /// which is null on a fresh object.
        /// </summary>
        [DataMember(Name = "monEx5")]
        public string MonEx5
        {
            get
            {
                return _MonEx5;
            }
            set
            {
                if (_MonEx5 == value)
                {
                    return;
                }
                else
                {
                    _MonEx5 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx6". Whitespace-only strings are stored as they are.
        /// </summary>
        [DataMember(Name = "monEx6")]
        public string MonEx6
        {
            get
            {
                return _MonEx6;
            }
            set
            {
                if (_MonEx6 == value)
                {
                    return;
                }
                else
                {
                    _MonEx6 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx7". No other member of this class reads it.
        /// </summary>
        [DataMember(Name = "monEx7")]
        public string MonEx7
        {
            get
            {
                return _MonEx7;
            }
            set
            {
                if (_MonEx7 == value)
                {
                    return;
                }
                else
                {
                    _MonEx7 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx8". Case matters in the setter's comparison, so "a" and "A" are
        /// different values.
        /// </summary>
        [DataMember(Name = "monEx8")]
        public string MonEx8
        {
            get
            {
                return _MonEx8;
            }
            set
            {
                if (_MonEx8 == value)
                {
                    return;
                }
                else
                {
                    _MonEx8 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "monEx9", the highest MonEx slot; there is no "monEx0".
        /// </summary>
        [DataMember(Name = "monEx9")]
        public string MonEx9
        {
            get
            {
                return _MonEx9;
            }
            set
            {
                if (_MonEx9 == value)
                {
                    return;
                }
                else
                {
                    _MonEx9 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "edDef". This DateTime has no link in code to the DebEx or FinEx slots and
        /// defaults to MinValue.
        /// </summary>
        [DataMember(Name = "edDef")]
        public DateTime EdDef
        {
            get
            {
                return _EdDef;
            }
            set
            {
                if (_EdDef == value)
                {
                    return;
                }
                else
                {
                    _EdDef = value;
                }
            }
        }

        /// <summary>
        /// Contract name "longCpt". As a byte it holds 0 to 255. A caller holding an int must cast
        /// it, and an unchecked cast wraps, so (byte)300 stores 44.
        /// </summary>
        [DataMember(Name = "longCpt")]
        public byte LongCpt
        {
            get
            {
                return _LongCpt;
            }
            set
            {
                if (_LongCpt == value)
                {
                    return;
                }
                else
                {
                    _LongCpt = value;
                }
            }
        }

        /// <summary>
        /// Contract name "archHisto". Also a byte, so 255 is its largest value and 0 is both its
        /// default and its smallest.
        /// </summary>
        [DataMember(Name = "archHisto")]
        public byte ArchHisto
        {
            get
            {
                return _ArchHisto;
            }
            set
            {
                if (_ArchHisto == value)
                {
                    return;
                }
                else
                {
                    _ArchHisto = value;
                }
            }
        }

        /// <summary>
        /// Contract name "qte". It is false until set, and stays false when a payload omits it.
        /// </summary>
        [DataMember(Name = "qte")]
        public Boolean Qte
        {
            get
            {
                return _Qte;
            }
            set
            {
                if (_Qte == value)
                {
                    return;
                }
                else
                {
                    _Qte = value;
                }
            }
        }

        /// <summary>
        /// Contract name "dupInt". A free-form string with no check on allowed values.
        /// </summary>
        [DataMember(Name = "dupInt")]
        public string DupInt
        {
            get
            {
                return _DupInt;
            }
            set
            {
                if (_DupInt == value)
                {
                    return;
                }
                else
                {
                    _DupInt = value;
                }
            }
        }

        /// <summary>
        /// Contract name "razLib". A string, null by default, with no check on allowed values.
        /// </summary>
        [DataMember(Name = "razLib")]
        public string RazLib
        {
            get
            {
                return _RazLib;
            }
            set
            {
                if (_RazLib == value)
                {
                    return;
                }
                else
                {
                    _RazLib = value;
                }
            }
        }

        /// <summary>
        /// Contract name "razNumCpt". Like RazLib, it is stored as given.
        /// </summary>
        [DataMember(Name = "razNumCpt")]
        public string RazNumCpt
        {
            get
            {
                return _RazNumCpt;
            }
            set
            {
                if (_RazNumCpt == value)
                {
                    return;
                }
                else
                {
                    _RazNumCpt = value;
                }
            }
        }

        /// <summary>
        /// Contract name "nbEnregN". An Int32 with no lower bound, so negative values are kept.
        /// </summary>
        [DataMember(Name = "nbEnregN")]
        public Int32 NbEnregN
        {
            get
            {
                return _NbEnregN;
            }
            set
            {
                if (_NbEnregN == value)
                {
                    return;
                }
                else
                {
                    _NbEnregN = value;
                }
            }
        }

        /// <summary>
        /// Contract name "revDate". It holds MinValue until set.
        /// </summary>
        [DataMember(Name = "revDate")]
        public DateTime RevDate
        {
            get
            {
                return _RevDate;
            }
            set
            {
                if (_RevDate == value)
                {
                    return;
                }
                else
                {
                    _RevDate = value;
                }
            }
        }

        /// <summary>
        /// Contract name "cptEcartDeb". It is not compared with CptEcartCre, so both may hold the
        /// same string.
        /// </summary>
        [DataMember(Name = "cptEcartDeb")]
        public string CptEcartDeb
        {
            get
            {
                return _CptEcartDeb;
            }
            set
            {
                if (_CptEcartDeb == value)
                {
                    return;
                }
                else
                {
                    _CptEcartDeb = value;
                }
            }
        }

        /// <summary>
        /// Contract name "cptEcartCre". It is set independently of CptEcartDeb.
        /// </summary>
        [DataMember(Name = "cptEcartCre")]
        public string CptEcartCre
        {
            get
            {
                return _CptEcartCre;
            }
            set
            {
                if (_CptEcartCre == value)
                {
                    return;
                }
                else
                {
                    _CptEcartCre = value;
                }
            }
        }

        /// <summary>
        /// Contract name "revJnl". It is stored as given; null and "" stay distinct.
        /// </summary>
        [DataMember(Name = "revJnl")]
        public string RevJnl
        {
            get
            {
                return _RevJnl;
            }
            set
            {
                if (_RevJnl == value)
                {
                    return;
                }
                else
                {
                    _RevJnl = value;
                }
            }
        }

        /// <summary>
        /// Contract name "verCycle". An Int32 starting at 0, with no range check.
        /// </summary>
        [DataMember(Name = "verCycle")]
        public Int32 VerCycle
        {
            get
            {
                return _VerCycle;
            }
            set
            {
                if (_VerCycle == value)
                {
                    return;
                }
                else
                {
                    _VerCycle = value;
                }
            }
        }

        /// <summary>
        /// Contract name "ech". A string, null until set.
        /// </summary>
        [DataMember(Name = "ech")]
        public string Ech
        {
            get
            {
                return _Ech;
            }
            set
            {
                if (_Ech == value)
                {
                    return;
                }
                else
                {
                    _Ech = value;
                }
            }
        }

        /// <summary>
        /// Contract name "rechCpt". A plain bool with no dependent members.
        /// </summary>
        [DataMember(Name = "rechCpt")]
        public Boolean RechCpt
        {
            get
            {
                return _RechCpt;
            }
            set
            {
                if (_RechCpt == value)
                {
                    return;
                }
                else
                {
                    _RechCpt = value;
                }
            }
        }

        /// <summary>
        /// Contract name "infoTrans". Any Int32 value is accepted.
        /// </summary>
        [DataMember(Name = "infoTrans")]
        public Int32 InfoTrans
        {
            get
            {
                return _InfoTrans;
            }
            set
            {
                if (_InfoTrans == value)
                {
                    return;
                }
                else
                {
                    _InfoTrans = value;
                }
            }
        }

        /// <summary>
        /// Contract name "nivAna". Nothing ties this number to Ana6, Ana7 or AnaLibN1 to AnaLibN3;
        /// each member is set on its own.
        /// </summary>
        [DataMember(Name = "nivAna")]
        public Int32 NivAna
        {
            get
            {
                return _NivAna;
            }
            set
            {
                if (_NivAna == value)
                {
                    return;
                }
                else
                {
                    _NivAna = value;
                }
            }
        }

        /// <summary>
        /// Contract name "ana6". It is independent of Ana7 and Ana12345.
        /// </summary>
        [DataMember(Name = "ana6")]
        public Boolean Ana6
        {
            get
            {
                return _Ana6;
            }
            set
            {
                if (_Ana6 == value)
                {
                    return;
                }
                else
                {
                    _Ana6 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "ana7". Changing it leaves Ana6 unchanged.
        /// </summary>
        [DataMember(Name = "ana7")]
        public Boolean Ana7
        {
            get
            {
                return _Ana7;
            }
            set
            {
                if (_Ana7 == value)
                {
                    return;
                }
                else
                {
                    _Ana7 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "gestionTva". Setting it false leaves CerfaTva, AnnexeTva and the other
        /// Tva members as they were, since this class derives nothing from it.
        /// </summary>
        [DataMember(Name = "gestionTva")]
        public Boolean GestionTva
        {
            get
            {
                return _GestionTva;
            }
            set
            {
                if (_GestionTva == value)
                {
                    return;
                }
                else
                {
                    _GestionTva = value;
                }
            }
        }

        /// <summary>
        /// Contract name "cerfaTva". A string, stored without validation.
        /// </summary>
        [DataMember(Name = "cerfaTva")]
        public string CerfaTva
        {
            get
            {
                return _CerfaTva;
            }
            set
            {
                if (_CerfaTva == value)
                {
                    return;
                }
                else
                {
                    _CerfaTva = value;
                }
            }
        }

        /// <summary>
        /// Contract name "cerfaTvaTm". It is kept apart from CerfaTva; either may be null while the
        /// other is set.
        /// </summary>
        [DataMember(Name = "cerfaTvaTm")]
        public string CerfaTvaTm
        {
            get
            {
                return _CerfaTvaTm;
            }
            set
            {
                if (_CerfaTvaTm == value)
                {
                    return;
                }
                else
                {
                    _CerfaTvaTm = value;
                }
            }
        }

        /// <summary>
        /// Contract name "annexeTva". A bool, false by default.
        /// </summary>
        [DataMember(Name = "annexeTva")]
        public Boolean AnnexeTva
        {
            get
            {
                return _AnnexeTva;
            }
            set
            {
                if (_AnnexeTva == value)
                {
                    return;
                }
                else
                {
                    _AnnexeTva = value;
                }
            }
        }

        /// <summary>
        /// Contract name "ecartTva". As a double it carries binary rounding, so 0.1 is stored as
        /// the nearest double, and no range is enforced.
        /// </summary>
        [DataMember(Name = "ecartTva")]
        public double EcartTva
        {
            get
            {
                return _EcartTva;
            }
            set
            {
                // Double == treats 0.0 and -0.0 as equal, so assigning -0.0 over 0.0 is skipped
                // and the sign is lost. NaN never equals itself, so assigning NaN always stores
                // it.
                if (_EcartTva == value)
                {
                    return;
                }
                else
                {
                    _EcartTva = value;
                }
            }
        }

        /// <summary>
        /// Contract name "numOrgEdi". A string, so leading zeros are preserved.
        /// </summary>
        [DataMember(Name = "numOrgEdi")]
        public string NumOrgEdi
        {
            get
            {
                return _NumOrgEdi;
            }
            set
            {
                if (_NumOrgEdi == value)
                {
                    return;
                }
                else
                {
                    _NumOrgEdi = value;
                }
            }
        }

        /// <summary>
        /// Contract name "misCode". A string, null until set.
        /// </summary>
        [DataMember(Name = "misCode")]
        public string MisCode
        {
            get
            {
                return _MisCode;
            }
            set
            {
                if (_MisCode == value)
                {
                    return;
                }
                else
                {
                    _MisCode = value;
                }
            }
        }

        /// <summary>
        /// Contract name "contrJnl". It is stored as given.
        /// </summary>
        [DataMember(Name = "contrJnl")]
        public string ContrJnl
        {
            get
            {
                return _ContrJnl;
            }
            set
            {
                if (_ContrJnl == value)
                {
                    return;
                }
                else
                {
                    _ContrJnl = value;
                }
            }
        }

        /// <summary>
        /// Contract name "contrDate". Despite the name it is a string, so no date parsing or
        /// validation happens here and any text is kept.
        /// </summary>
        [DataMember(Name = "contrDate")]
        public string ContrDate
        {
            get
            {
                return _ContrDate;
            }
            set
            {
                if (_ContrDate == value)
                {
                    return;
                }
                else
                {
                    _ContrDate = value;
                }
            }
        }

        /// <summary>
        /// Contract name "idCdi". A string, so leading zeros and letters survive, unlike the Int32
        /// Id.
        /// </summary>
        [DataMember(Name = "idCdi")]
        public string IdCdi
        {
            get
            {
                return _IdCdi;
            }
            set
            {
                if (_IdCdi == value)
                {
                    return;
                }
                else
                {
                    _IdCdi = value;
                }
            }
        }

        /// <summary>
        /// Contract name "idConseil". A string, null until set.
        /// </summary>
        [DataMember(Name = "idConseil")]
        public string IdConseil
        {
            get
            {
                return _IdConseil;
            }
            set
            {
                if (_IdConseil == value)
                {
                    return;
                }
                else
                {
                    _IdConseil = value;
                }
            }
        }

        /// <summary>
        /// Contract name "idOga". A string, independent of IdOgaAnnee.
        /// </summary>
        [DataMember(Name = "idOga")]
        public string IdOga
        {
            get
            {
                return _IdOga;
            }
            set
            {
                if (_IdOga == value)
                {
                    return;
                }
                else
                {
                    _IdOga = value;
                }
            }
        }

        /// <summary>
        /// Contract name "idOgaAnnee". An Int32 held apart from the string IdOga, with no check
        /// between the two.
        /// </summary>
        [DataMember(Name = "idOgaAnnee")]
        public Int32 IdOgaAnnee
        {
            get
            {
                return _IdOgaAnnee;
            }
            set
            {
                if (_IdOgaAnnee == value)
                {
                    return;
                }
                else
                {
                    _IdOgaAnnee = value;
                }
            }
        }

        /// <summary>
        /// Contract name "numadh". The lowercase spelling in the contract name must match exactly
        /// on the other side.
        /// </summary>
        [DataMember(Name = "numadh")]
        public string Numadh
        {
            get
            {
                return _Numadh;
            }
            set
            {
                if (_Numadh == value)
                {
                    return;
                }
                else
                {
                    _Numadh = value;
                }
            }
        }

        /// <summary>
        /// Contract name "idRdi". A string, stored as given.
        /// </summary>
        [DataMember(Name = "idRdi")]
        public string IdRdi
        {
            get
            {
                return _IdRdi;
            }
            set
            {
                if (_IdRdi == value)
                {
                    return;
                }
                else
                {
                    _IdRdi = value;
                }
            }
        }

        /// <summary>
        /// Contract name "derRan". A DateTime, MinValue until set.
        /// </summary>
        [DataMember(Name = "derRan")]
        public DateTime DerRan
        {
            get
            {
                return _DerRan;
            }
            set
            {
                if (_DerRan == value)
                {
                    return;
                }
                else
                {
                    _DerRan = value;
                }
            }
        }

        /// <summary>
        /// Contract name "visaDiffCab". A string, with no check on allowed values.
        /// </summary>
        [DataMember(Name = "visaDiffCab")]
        public string VisaDiffCab
        {
            get
            {
                return _VisaDiffCab;
            }
            set
            {
                if (_VisaDiffCab == value)
                {
                    return;
                }
                else
                {
                    _VisaDiffCab = value;
                }
            }
        }

        /// <summary>
        /// Contract name "retirerCts". A bool, false by default.
        /// </summary>
        [DataMember(Name = "retirerCts")]
        public Boolean RetirerCts
        {
            get
            {
                return _RetirerCts;
            }
            set
            {
                if (_RetirerCts == value)
                {
                    return;
                }
                else
                {
                    _RetirerCts = value;
                }
            }
        }

        /// <summary>
        /// Contract name "saisieEnc". It is unrelated in code to Saisie, SaisieWeb and ChoixSaisie.
        /// </summary>
        [DataMember(Name = "saisieEnc")]
        public Boolean SaisieEnc
        {
            get
            {
                return _SaisieEnc;
            }
            set
            {
                if (_SaisieEnc == value)
                {
                    return;
                }
                else
                {
                    _SaisieEnc = value;
                }
            }
        }

        /// <summary>
        /// Contract name "cadrerSurExo". The property is typed bool while its field is Boolean,
        /// which is the same type.
        /// </summary>
        [DataMember(Name = "cadrerSurExo")]
        public bool CadrerSurExo
        {
            get
            {
                return _CadrerSurExo;
            }
            set
            {
                if (_CadrerSurExo == value)
                {
                    return;
                }
                else
                {
                    _CadrerSurExo = value;
                }
            }
        }

        /// <summary>
        /// Contract name "rappBq". A string, null until set.
        /// </summary>
        [DataMember(Name = "rappBq")]
        public string RappBq
        {
            get
            {
                return _RappBq;
            }
            set
            {
                if (_RappBq == value)
                {
                    return;
                }
                else
                {
                    _RappBq = value;
                }
            }
        }

        /// <summary>
        /// Contract name "numOrigLiasse". A string, so leading zeros are kept.
        /// </summary>
        [DataMember(Name = "numOrigLiasse")]
        public string NumOrigLiasse
        {
            get
            {
                return _NumOrigLiasse;
            }
            set
            {
                if (_NumOrigLiasse == value)
                {
                    return;
                }
                else
                {
                    _NumOrigLiasse = value;
                }
            }
        }

        /// <summary>
        /// Contract name "posDebCre". Any string is accepted, with no check on its content.
        /// </summary>
        [DataMember(Name = "posDebCre")]
        public string PosDebCre
        {
            get
            {
                return _PosDebCre;
            }
            set
            {
                if (_PosDebCre == value)
                {
                    return;
                }
                else
                {
                    _PosDebCre = value;
                }
            }
        }

        /// <summary>
        /// Contract name "autoVentil". A bool, false by default.
        /// </summary>
        [DataMember(Name = "autoVentil")]
        public bool AutoVentil
        {
            get
            {
                return _AutoVentil;
            }
            set
            {
                if (_AutoVentil == value)
                {
                    return;
                }
                else
                {
                    _AutoVentil = value;
                }
            }
        }

        /// <summary>
        /// Has no DataMember attribute, so serializers honouring the contract skip it. Its value
        /// travels only through ChoixSaisieStr, which reads and writes the same field.
        /// </summary>
        public Int32? ChoixSaisie
        {
            get
            {
                return _ChoixSaisie;
            }
            set
            {
                // Lifted equality on int?: null equals null, and null differs from 0, so assigning
                // 0 to an unset field stores 0.
                if (_ChoixSaisie == value)
                {
                    return;
                }
                else
                {
                    _ChoixSaisie = value;
                }
            }
        }

        /// <summary>
        /// Contract name "choixSaisieStr". It carries the nullable number of ChoixSaisie as text,
        /// with "" standing for null.
        /// </summary>
        [DataMember(Name = "choixSaisieStr")]
        public string ChoixSaisieStr
        {
            get
            {
                // Null gives "" and a number gives Int32.ToString() under the current culture, so
                // 42 becomes "42". The round trip from null to "" and back to null holds.
                return this._ChoixSaisie == null ? "" : this._ChoixSaisie.ToString();
            }
            set
            {
                // Writes directly, without the equality check used elsewhere. Null or "" clears
                // the value; anything else goes through Int32.Parse. " 15 " gives 15, since
                // surrounding whitespace is allowed, while "   " is neither null nor empty and
                // throws FormatException, as does "1.5". "3000000000" throws OverflowException,
                // and such an exception during deserialization fails the read.
                this._ChoixSaisie = !string.IsNullOrEmpty(value) ? new Int32?(Int32.Parse(value)) : default(int?);
            }
        }

        /// <summary>
        /// Contract name "choixTableauDeBord". A bool, while AffTabBord is a separate string.
        /// </summary>
        [DataMember(Name = "choixTableauDeBord")]
        public bool ChoixTableauDeBord
        {
            get
            {
                return _ChoixTableauDeBord;
            }
            set
            {
                if (_ChoixTableauDeBord == value)
                {
                    return;
                }
                else
                {
                    _ChoixTableauDeBord = value;
                }
            }
        }

        /// <summary>
        /// Contract name "relAdr". A bool, independent of RelDossier.
        /// </summary>
        [DataMember(Name = "relAdr")]
        public bool RelAdr
        {
            get
            {
                return _RelAdr;
            }
            set
            {
                if (_RelAdr == value)
                {
                    return;
                }
                else
                {
                    _RelAdr = value;
                }
            }
        }

        /// <summary>
        /// Contract name "saisieWeb". An Int32, so any integer is kept, not just 0 and 1.
        /// </summary>
        [DataMember(Name = "saisieWeb")]
        public Int32 SaisieWeb
        {
            get
            {
                return _SaisieWeb;
            }
            set
            {
                if (_SaisieWeb == value)
                {
                    return;
                }
                else
                {
                    _SaisieWeb = value;
                }
            }
        }

        /// <summary>
        /// Contract name "gestionMultiHt". A bool, false by default.
        /// </summary>
        [DataMember(Name = "gestionMultiHt")]
        public bool GestionMultiHt
        {
            get
            {
                return _GestionMultiHt;
            }
            set
            {
                if (_GestionMultiHt == value)
                {
                    return;
                }
                else
                {
                    _GestionMultiHt = value;
                }
            }
        }

        /// <summary>
        /// Contract name "anaNonHierarchique". Setting it changes no other Ana member.
        /// </summary>
        [DataMember(Name = "anaNonHierarchique")]
        public bool AnaNonHierarchique
        {
            get
            {
                return _AnaNonHierarchique;
            }
            set
            {
                if (_AnaNonHierarchique == value)
                {
                    return;
                }
                else
                {
                    _AnaNonHierarchique = value;
                }
            }
        }

        /// <summary>
        /// Contract name "ana12345". A single bool, separate from Ana6 and Ana7; setting one leaves
        /// the others unchanged.
        /// </summary>
        [DataMember(Name = "ana12345")]
        public bool Ana12345
        {
            get
            {
                return _Ana12345;
            }
            set
            {
                if (_Ana12345 == value)
                {
                    return;
                }
                else
                {
                    _Ana12345 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "regroupWeb". A bool, false until set.
        /// </summary>
        [DataMember(Name = "regroupWeb")]
        public bool RegroupWeb
        {
            get
            {
                return _RegroupWeb;
            }
            set
            {
                if (_RegroupWeb == value)
                {
                    return;
                }
                else
                {
                    _RegroupWeb = value;
                }
            }
        }

        /// <summary>
        /// Contract name "relDossier". It is independent of RelAdr.
        /// </summary>
        [DataMember(Name = "relDossier")]
        public bool RelDossier
        {
            get
            {
                return _RelDossier;
            }
            set
            {
                if (_RelDossier == value)
                {
                    return;
                }
                else
                {
                    _RelDossier = value;
                }
            }
        }

        /// <summary>
        /// Contract name "modePublicationIcompte". An Int32 with no range check, 0 by default.
        /// </summary>
        [DataMember(Name = "modePublicationIcompte")]
        public Int32 ModePublicationIcompte
        {
            get
            {
                return _ModePublicationIcompte;
            }
            set
            {
                if (_ModePublicationIcompte == value)
                {
                    return;
                }
                else
                {
                    _ModePublicationIcompte = value;
                }
            }
        }

        /// <summary>
        /// Contract name "dateValeurIcompte". A DateTime, MinValue until set; it is not related in
        /// code to ModePublicationIcompte.
        /// </summary>
        [DataMember(Name = "dateValeurIcompte")]
        public DateTime DateValeurIcompte
        {
            get
            {
                return _DateValeurIcompte;
            }
            set
            {
                if (_DateValeurIcompte == value)
                {
                    return;
                }
                else
                {
                    _DateValeurIcompte = value;
                }
            }
        }

        /// <summary>
        /// Contract name "jnxBloq". A single string, so any list it holds is kept as one piece of
        /// text without parsing here.
        /// </summary>
        [DataMember(Name = "jnxBloq")]
        public string JnxBloq
        {
            get
            {
                return _JnxBloq;
            }
            set
            {
                if (_JnxBloq == value)
                {
                    return;
                }
                else
                {
                    _JnxBloq = value;
                }
            }
        }

        /// <summary>
        /// Contract name "associeDia". A bool, false by default.
        /// </summary>
        [DataMember(Name = "associeDia")]
        public bool AssocieDia
        {
            get
            {
                return _AssocieDia;
            }
            set
            {
                if (_AssocieDia == value)
                {
                    return;
                }
                else
                {
                    _AssocieDia = value;
                }
            }
        }

        /// <summary>
        /// Contract name "seuilLet". A double with no range check, so 0 and negative values are
        /// stored as given.
        /// </summary>
        [DataMember(Name = "seuilLet")]
        public double SeuilLet
        {
            get
            {
                return _SeuilLet;
            }
            set
            {
                if (_SeuilLet == value)
                {
                    return;
                }
                else
                {
                    _SeuilLet = value;
                }
            }
        }

        /// <summary>
        /// Contract name "fpTexte". Text is stored as given, with no length limit.
        /// </summary>
        [DataMember(Name = "fpTexte")]
        public string FpTexte
        {
            get
            {
                return _FpTexte;
            }
            set
            {
                if (_FpTexte == value)
                {
                    return;
                }
                else
                {
                    _FpTexte = value;
                }
            }
        }

        /// <summary>
        /// Contract name "multiDevise". A bool, independent of MultiDeviseDiv.
        /// </summary>
        [DataMember(Name = "multiDevise")]
        public bool MultiDevise
        {
            get
            {
                return _MultiDevise;
            }
            set
            {
                if (_MultiDevise == value)
                {
                    return;
                }
                else
                {
                    _MultiDevise = value;
                }
            }
        }

        /// <summary>
        /// Contract name "affTabBord". A string, unlike the bool ChoixTableauDeBord.
        /// </summary>
        [DataMember(Name = "affTabBord")]
        public string AffTabBord
        {
            get
            {
                return _AffTabBord;
            }
            set
            {
                if (_AffTabBord == value)
                {
                    return;
                }
                else
                {
                    _AffTabBord = value;
                }
            }
        }

        /// <summary>
        /// Contract name "actFamilleOga". A string, null until set.
        /// </summary>
        [DataMember(Name = "actFamilleOga")]
        public string ActFamilleOga
        {
            get
            {
                return _ActFamilleOga;
            }
            set
            {
                if (_ActFamilleOga == value)
                {
                    return;
                }
                else
                {
                    _ActFamilleOga = value;
                }
            }
        }

        /// <summary>
        /// Contract name "actLibreOga". It is independent of ActFamilleOga.
        /// </summary>
        [DataMember(Name = "actLibreOga")]
        public string ActLibreOga
        {
            get
            {
                return _ActLibreOga;
            }
            set
            {
                if (_ActLibreOga == value)
                {
                    return;
                }
                else
                {
                    _ActLibreOga = value;
                }
            }
        }

        /// <summary>
        /// Contract name "oriAff". A string, stored as given.
        /// </summary>
        [DataMember(Name = "oriAff")]
        public string OriAff
        {
            get
            {
                return _OriAff;
            }
            set
            {
                if (_OriAff == value)
                {
                    return;
                }
                else
                {
                    _OriAff = value;
                }
            }
        }

        /// <summary>
        /// Contract name "multiDeviseDiv". It may be true while MultiDevise is false, since nothing
        /// links the two.
        /// </summary>
        [DataMember(Name = "multiDeviseDiv")]
        public bool MultiDeviseDiv
        {
            get
            {
                return _MultiDeviseDiv;
            }
            set
            {
                if (_MultiDeviseDiv == value)
                {
                    return;
                }
                else
                {
                    _MultiDeviseDiv = value;
                }
            }
        }

        /// <summary>
        /// Contract name "groupeTva". A bool with no link in code to GestionTva.
        /// </summary>
        [DataMember(Name = "groupeTva")]
        public bool GroupeTva
        {
            get
            {
                return _GroupeTva;
            }
            set
            {
                if (_GroupeTva == value)
                {
                    return;
                }
                else
                {
                    _GroupeTva = value;
                }
            }
        }

        /// <summary>
        /// Contract name "dosPaie". A string, null until set.
        /// </summary>
        [DataMember(Name = "dosPaie")]
        public string DosPaie
        {
            get
            {
                return _DosPaie;
            }
            set
            {
                if (_DosPaie == value)
                {
                    return;
                }
                else
                {
                    _DosPaie = value;
                }
            }
        }

        /// <summary>
        /// Contract name "cabdos". The lowercase name must be matched exactly by readers.
        /// </summary>
        [DataMember(Name = "cabdos")]
        public string Cabdos
        {
            get
            {
                return _Cabdos;
            }
            set
            {
                if (_Cabdos == value)
                {
                    return;
                }
                else
                {
                    _Cabdos = value;
                }
            }
        }

        /// <summary>
        /// Contract name "anaLibN1". A string, independent of NivAna.
        /// </summary>
        [DataMember(Name = "anaLibN1")]
        public string AnaLibN1
        {
            get
            {
                return _AnaLibN1;
            }
            set
            {
                if (_AnaLibN1 == value)
                {
                    return;
                }
                else
                {
                    _AnaLibN1 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "anaLibN2". It may be set while AnaLibN1 is null.
        /// </summary>
        [DataMember(Name = "anaLibN2")]
        public string AnaLibN2
        {
            get
            {
                return _AnaLibN2;
            }
            set
            {
                if (_AnaLibN2 == value)
                {
                    return;
                }
                else
                {
                    _AnaLibN2 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "anaLibN3". The highest of the three AnaLib slots.
        /// </summary>
        [DataMember(Name = "anaLibN3")]
        public string AnaLibN3
        {
            get
            {
                return _AnaLibN3;
            }
            set
            {
                if (_AnaLibN3 == value)
                {
                    return;
                }
                else
                {
                    _AnaLibN3 = value;
                }
            }
        }

        /// <summary>
        /// Contract name "cltLib". A string, stored as given.
        /// </summary>
        [DataMember(Name = "cltLib")]
        public string CltLib
        {
            get
            {
                return _CltLib;
            }
            set
            {
                if (_CltLib == value)
                {
                    return;
                }
                else
                {
                    _CltLib = value;
                }
            }
        }

        /// <summary>
        /// Contract name "masqueRum". Any string is kept; nothing here checks it as a pattern.
        /// </summary>
        [DataMember(Name = "masqueRum")]
        public string MasqueRum
        {
            get
            {
                return _MasqueRum;
            }
            set
            {
                if (_MasqueRum == value)
                {
                    return;
                }
                else
                {
                    _MasqueRum = value;
                }
            }
        }

        /// <summary>
        /// Contract name "taillePied". An Int32, so 0 and negative values are accepted.
        /// </summary>
        [DataMember(Name = "taillePied")]
        public Int32 TaillePied
        {
            get
            {
                return _TaillePied;
            }
            set
            {
                if (_TaillePied == value)
                {
                    return;
                }
                else
                {
                    _TaillePied = value;
                }
            }
        }

        /// <summary>
        /// Contract name "ranDupNotes". A bool, false by default.
        /// </summary>
        [DataMember(Name = "ranDupNotes")]
        public bool RanDupNotes
        {
            get
            {
                return _RanDupNotes;
            }
            set
            {
                if (_RanDupNotes == value)
                {
                    return;
                }
                else
                {
                    _RanDupNotes = value;
                }
            }
        }

        /// <summary>
        /// Contract name "envoiEmailCli". A bool, independent of MailBridatoBanque.
        /// </summary>
        [DataMember(Name = "envoiEmailCli")]
        public bool EnvoiEmailCli
        {
            get
            {
                return _EnvoiEmailCli;
            }
            set
            {
                if (_EnvoiEmailCli == value)
                {
                    return;
                }
                else
                {
                    _EnvoiEmailCli = value;
                }
            }
        }

        /// <summary>
        /// Exchanged under the exact camelCase name "mailBridatoBanque", which receivers must
        /// match, including case.
        /// </summary>
        [DataMember(Name = "mailBridatoBanque")]
        public bool MailBridatoBanque
        {
            get
            {
                return _MailBridatoBanque;
            }
            set
            {
                // Like every bool setter, assigning the current value changes nothing.
                if (_MailBridatoBanque == value)
                {
                    return;
                }
                else
                {
                    _MailBridatoBanque = value;
                }
            }
        }

        /// <summary>
        /// Contract name "daFmSdpbg". It is one of the separate DaFm flags; each is set on its own.
        /// </summary>
        [DataMember(Name = "daFmSdpbg")]
        public bool DaFmSdpbg
        {
            get
            {
                return _DaFmSdpbg;
            }
            set
            {
                if (_DaFmSdpbg == value)
                {
                    return;
                }
                else
                {
                    _DaFmSdpbg = value;
                }
            }
        }

        /// <summary>
        /// Contract name "daFmDcf". It is independent of the other DaFm flags.
        /// </summary>
        [DataMember(Name = "daFmDcf")]
        public bool DaFmDcf
        {
            get
            {
                return _DaFmDcf;
            }
            set
            {
                if (_DaFmDcf == value)
                {
                    return;
                }
                else
                {
                    _DaFmDcf = value;
                }
            }
        }

        /// <summary>
        /// Contract name "daFmCg". A bool, false until set.
        /// </summary>
        [DataMember(Name = "daFmCg")]
        public bool DaFmCg
        {
            get
            {
                return _DaFmCg;
            }
            set
            {
                if (_DaFmCg == value)
                {
                    return;
                }
                else
                {
                    _DaFmCg = value;
                }
            }
        }

        /// <summary>
        /// Contract name "daFmArch". A bool, false by default.
        /// </summary>
        [DataMember(Name = "daFmArch")]
        public bool DaFmArch
        {
            get
            {
                return _DaFmArch;
            }
            set
            {
                if (_DaFmArch == value)
                {
                    return;
                }
                else
                {
                    _DaFmArch = value;
                }
            }
        }

        /// <summary>
        /// Contract name "daNcNc". It is not part of the DaFm group in code; it is a separate bool.
        /// </summary>
        [DataMember(Name = "daNcNc")]
        public bool DaNcNc
        {
            get
            {
                return _DaNcNc;
            }
            set
            {
                if (_DaNcNc == value)
                {
                    return;
                }
                else
                {
                    _DaNcNc = value;
                }
            }
        }

        /// <summary>
        /// Contract name "trfJnl". A string, stored as given.
        /// </summary>
        [DataMember(Name = "trfJnl")]
        public string TrfJnl
        {
            get
            {
                return _TrfJnl;
            }
            set
            {
                if (_TrfJnl == value)
                {
                    return;
                }
                else
                {
                    _TrfJnl = value;
                }
            }
        }

        /// <summary>
        /// Contract name "initEcrSimu". A bool, false by default.
        /// </summary>
        [DataMember(Name = "initEcrSimu")]
        public bool InitEcrSimu
        {
            get
            {
                return _InitEcrSimu;
            }
            set
            {
                if (_InitEcrSimu == value)
                {
                    return;
                }
                else
                {
                    _InitEcrSimu = value;
                }
            }
        }

        /// <summary>
        /// Contract name "fourLib". A string, null until set.
        /// </summary>
        [DataMember(Name = "fourLib")]
        public string FourLib
        {
            get
            {
                return _FourLib;
            }
            set
            {
                if (_FourLib == value)
                {
                    return;
                }
                else
                {
                    _FourLib = value;
                }
            }
        }

        /// <summary>
        /// Contract name "pasexprimEuro". A bool, independent of MultiDevise.
        /// </summary>
        [DataMember(Name = "pasexprimEuro")]
        public bool PasexprimEuro
        {
            get
            {
                return _PasexprimEuro;
            }
            set
            {
                if (_PasexprimEuro == value)
                {
                    return;
                }
                else
                {
                    _PasexprimEuro = value;
                }
            }
        }

        /// <summary>
        /// Exchanged under the exact name "bridatoBanqueLet", case included.
        /// </summary>
        [DataMember(Name = "bridatoBanqueLet")]
        public bool BridatoBanqueLet
        {
            get
            {
                return _BridatoBanqueLet;
            }
            set
            {
                // Stores only a changed value; a fresh object reports false.
                if (_BridatoBanqueLet == value)
                {
                    return;
                }
                else
                {
                    _BridatoBanqueLet = value;
                }
            }
        }

        /// <summary>
        /// Contract name "urlPiece". A bool, so it holds no text.
        /// </summary>
        [DataMember(Name = "urlPiece")]
        public bool UrlPiece
        {
            get
            {
                return _UrlPiece;
            }
            set
            {
                if (_UrlPiece == value)
                {
                    return;
                }
                else
                {
                    _UrlPiece = value;
                }
            }
        }

        /// <summary>
        /// Contract name "desactiveOcr". A bool, false by default.
        /// </summary>
        [DataMember(Name = "desactiveOcr")]
        public bool DesactiveOcr
        {
            get
            {
                return _DesactiveOcr;
            }
            set
            {
                if (_DesactiveOcr == value)
                {
                    return;
                }
                else
                {
                    _DesactiveOcr = value;
                }
            }
        }

        /// <summary>
        /// Contract name "cptValidation". A bool, false until set.
        /// </summary>
        [DataMember(Name = "cptValidation")]
        public bool CptValidation
        {
            get
            {
                return _CptValidation;
            }
            set
            {
                if (_CptValidation == value)
                {
                    return;
                }
                else
                {
                    _CptValidation = value;
                }
            }
        }

        /// <summary>
        /// Contract name "affDateEdition". A string, not a DateTime, so any text is kept.
        /// </summary>
        [DataMember(Name = "affDateEdition")]
        public string AffDateEdition
        {
            get
            {
                return _AffDateEdition;
            }
            set
            {
                if (_AffDateEdition == value)
                {
                    return;
                }
                else
                {
                    _AffDateEdition = value;
                }
            }
        }

        /// <summary>
        /// Contract name "histoWeb". An Int32, 0 by default, with no range check.
        /// </summary>
        [DataMember(Name = "histoWeb")]
        public Int32 HistoWeb
        {
            get
            {
                return _HistoWeb;
            }
            set
            {
                if (_HistoWeb == value)
                {
                    return;
                }
                else
                {
                    _HistoWeb = value;
                }
            }
        }

        /// <summary>
        /// Contract name "situTva". A string, stored as given.
        /// </summary>
        [DataMember(Name = "situTva")]
        public string SituTva
        {
            get
            {
                return _SituTva;
            }
            set
            {
                if (_SituTva == value)
                {
                    return;
                }
                else
                {
                    _SituTva = value;
                }
            }
        }

        /// <summary>
        /// Contract name "coefDeduc". A double with no range check, so 1.5 or -0.2 is stored
        /// unchanged.
        /// </summary>
        [DataMember(Name = "coefDeduc")]
        public double CoefDeduc
        {
            get
            {
                return _CoefDeduc;
            }
            set
            {
                if (_CoefDeduc == value)
                {
                    return;
                }
                else
                {
                    _CoefDeduc = value;
                }
            }
        }

        /// <summary>
        /// Contract name "importMeg". A string, null until set.
        /// </summary>
        [DataMember(Name = "importMeg")]
        public string ImportMeg
        {
            get
            {
                return _ImportMeg;
            }
            set
            {
                if (_ImportMeg == value)
                {
                    return;
                }
                else
                {
                    _ImportMeg = value;
                }
            }
        }

        /// <summary>
        /// Contract name "ranSuppLienDa". A bool, independent of RanDupNotes.
        /// </summary>
        [DataMember(Name = "ranSuppLienDa")]
        public bool RanSuppLienDa
        {
            get
            {
                return _RanSuppLienDa;
            }
            set
            {
                if (_RanSuppLienDa == value)
                {
                    return;
                }
                else
                {
                    _RanSuppLienDa = value;
                }
            }
        }

        /// <summary>
        /// Contract name "icompta". A bool, false by default.
        /// </summary>
        [DataMember(Name = "icompta")]
        public bool Icompta
        {
            get
            {
                return _Icompta;
            }
            set
            {
                if (_Icompta == value)
                {
                    return;
                }
                else
                {
                    _Icompta = value;
                }
            }
        }

        /// <summary>
        /// Contract name "dateBlocEnt". A DateTime, MinValue until set; the same tick-only equality
        /// applies.
        /// </summary>
        [DataMember(Name = "dateBlocEnt")]
        public DateTime DateBlocEnt
        {
            get
            {
                return _DateBlocEnt;
            }
            set
            {
                if (_DateBlocEnt == value)
                {
                    return;
                }
                else
                {
                    _DateBlocEnt = value;
                }
            }
        }

        /// <summary>
        /// Contract name "adherScons". A bool, false by default.
        /// </summary>
        [DataMember(Name = "adherScons")]
        public bool AdherScons
        {
            get
            {
                return _AdherScons;
            }
            set
            {
                if (_AdherScons == value)
                {
                    return;
                }
                else
                {
                    _AdherScons = value;
                }
            }
        }

        /// <summary>
        /// Contract name "saisie". A string, unrelated in code to SaisieEnc, SaisieWeb and
        /// ChoixSaisie.
        /// </summary>
        [DataMember(Name = "saisie")]
        public string Saisie
        {
            get
            {
                return _Saisie;
            }
            set
            {
                if (_Saisie == value)
                {
                    return;
                }
                else
                {
                    _Saisie = value;
                }
            }
        }

        /// <summary>
        /// Contract name "letPartiel". A bool, independent of SeuilLet and BridatoBanqueLet.
        /// </summary>
        [DataMember(Name = "letPartiel")]
        public bool LetPartiel
        {
            get
            {
                return _LetPartiel;
            }
            set
            {
                if (_LetPartiel == value)
                {
                    return;
                }
                else
                {
                    _LetPartiel = value;
                }
            }
        }

        #endregion
    }
}

/*
 * Holds one set of parameter values as a plain data-contract object with no constructor,
 * validation or links between members. Each private field backs one public property, and each
 * property carries a lower-camel-case DataMember name, so DataContractSerializer or
 * DataContractJsonSerializer reads and writes the properties and never the fields. Every setter
 * compares the incoming value with the stored one and assigns only when they differ; nothing is
 * raised either way. Members never set keep their CLR defaults: null strings, zero numbers, false
 * flags and DateTime's default value. No call order is required between members.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM clients
    /// see only what ICabinetParametre declares; a property added here must also be declared on
    /// that interface to reach them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class CabinetParametre : ICabinetParametre
    {
        #region DataMember
        /// <summary>
        /// These backing fields have no DataMember attribute and are not serialized themselves;
        /// only the attributed properties below are.
        /// </summary>
        private String _Id;
        /// <summary>
        /// Int16, so the stored value can only range from -32768 to 32767.
        /// </summary>
        private Int16 _LongCpt;
        /// <summary>
        /// Boolean members default to false, so an object never assigned and one explicitly set to
        /// false serialize identically.
        /// </summary>
        private Boolean _Ech;
        private Boolean _CtrlCpt;
        /// <summary>
        /// String members start as null, not empty, and stay null unless a setter or a deserialized
        /// payload supplies a value.
        /// </summary>
        private String _DupInt;
        private String _RazLib;
        private String _RazNumCpt;
        private String _Cpt09;
        /// <summary>
        /// La0 to La9 are ten separate string members serialized as la0 to la9, not one collection;
        /// code that picks one by index has to map the index to the property itself.
        /// </summary>
        private String _La0;
        private String _La1;
        private String _La2;
        private String _La3;
        private String _La4;
        private String _La5;
        private String _La6;
        private String _La7;
        private String _La8;
        private String _La9;
        private Boolean _AffRs;
        private String _NumAgrDgi;
        private String _EmailEditdfc;
        private String _EmailEditva;
        private String _AliasTedeco;
        /// <summary>
        /// Holds DateTime's default value until assigned; a payload that omits dateCpt leaves that
        /// default, since the DataMember is not marked IsRequired.
        /// </summary>
        private DateTime _DateCpt;
        /// <summary>
        /// Int32 with no range check; it is 0 until assigned.
        /// </summary>
        private Int32 _NumGenJour;
        private String _NumAgrOga;
        private Boolean _Signe;
        private String _DosCode;
        private Boolean _PosDecre;
        /// <summary>
        /// ParSaisie0 to ParSaisie5 form a second numbered series of six separate string members,
        /// serialized as parSaisie0 to parSaisie5.
        /// </summary>
        private String _ParSaisie0;
        private String _ParSaisie1;
        private String _ParSaisie2;
        private String _ParSaisie3;
        private String _ParSaisie4;
        private String _ParSaisie5;
        private Int16 _Saisie;
        private String _AffTabBord;
        /// <summary>
        /// A second DateTime member, independent of _DateCpt and following the same default and
        /// comparison rules.
        /// </summary>
        private DateTime _DateAgrOga;
        private String _EmailEdipaye;
        private Int32 _OrientDotations;
        private Int32 _OrientInventaire;
        private String _EmailEdirequete;
        private Int32 _ChoixEtebac;
        private String _MasqPiece;
        private String _MasqDate;
        private String _AffDateEdition;
        #endregion DataMember

        /// <summary>
        /// DataMember Name fixes the wire key independently of the property name: renaming the C#
        /// property keeps the key id, while changing the Name string breaks compatibility with
        /// payloads already written.
        /// </summary>
        [DataMember (Name="id")]
        public String Id
        {
            get { return _Id; }
            set
            {
                // The setter does nothing but assign, so the early return only skips storing an
                // equal value. String == compares contents, so a different string instance with
                // the same characters also returns early.
                if ( _Id == value ) return;
                _Id = value;
            }
        }

        /// <summary>
        /// No DataMember sets Order, so DataContractSerializer writes these members sorted by name
        /// rather than in declaration order; adding a member can therefore shift where others
        /// appear in the XML.
        /// </summary>
        [DataMember (Name="longCpt")]
        public Int16 LongCpt
        {
            get { return _LongCpt; }
            set
            {
                // Compared numerically: setting 5 when 5 is already stored returns before
                // assignment, and setting 6 replaces it.
                if ( _LongCpt == value ) return;
                _LongCpt = value;
            }
        }

        [DataMember (Name="ech")]
        public Boolean Ech
        {
            get { return _Ech; }
            set
            {
                // For a Boolean the guard has only two cases: the same flag returns early, the
                // opposite flag is stored.
                if ( _Ech == value ) return;
                _Ech = value;
            }
        }

        [DataMember (Name="ctrlCpt")]
        public Boolean CtrlCpt
        {
            get { return _CtrlCpt; }
            set
            {
                if ( _CtrlCpt == value ) return;
                _CtrlCpt = value;
            }
        }

        [DataMember (Name="dupInt")]
        public String DupInt
        {
            get { return _DupInt; }
            set
            {
                // Null equals null here, so assigning null to an unset member returns early;
                // assigning an empty string replaces null, because an empty string and null are
                // unequal.
                if ( _DupInt == value ) return;
                _DupInt = value;
            }
        }

        [DataMember (Name="razLib")]
        public String RazLib
        {
            get { return _RazLib; }
            set
            {
                if ( _RazLib == value ) return;
                _RazLib = value;
            }
        }

        [DataMember (Name="razNumCpt")]
        public String RazNumCpt
        {
            get { return _RazNumCpt; }
            set
            {
                if ( _RazNumCpt == value ) return;
                _RazNumCpt = value;
            }
        }

        [DataMember (Name="cpt09")]
        public String Cpt09
        {
            get { return _Cpt09; }
            set
            {
                if ( _Cpt09 == value ) return;
                _Cpt09 = value;
            }
        }

        /// <summary>
        /// Each La member has its own guard and storage; setting one never touches the other nine.
        /// </summary>
        [DataMember (Name="la0")]
        public String La0
        {
            get { return _La0; }
            set
            {
                if ( _La0 == value ) return;
                _La0 = value;
            }
        }

        [DataMember (Name="la1")]
        public String La1
        {
            get { return _La1; }
            set
            {
                if ( _La1 == value ) return;
                _La1 = value;
            }
        }

        [DataMember (Name="la2")]
        public String La2
        {
            get { return _La2; }
            set
            {
                if ( _La2 == value ) return;
                _La2 = value;
            }
        }

        [DataMember (Name="la3")]
        public String La3
        {
            get { return _La3; }
            set
            {
                if ( _La3 == value ) return;
                _La3 = value;
            }
        }

        [DataMember (Name="la4")]
        public String La4
        {
            get { return _La4; }
            set
            {
                if ( _La4 == value ) return;
                _La4 = value;
            }
        }

        [DataMember (Name="la5")]
        public String La5
        {
            get { return _La5; }
            set
            {
                if ( _La5 == value ) return;
                _La5 = value;
            }
        }

        [DataMember (Name="la6")]
        public String La6
        {
            get { return _La6; }
            set
            {
                if ( _La6 == value ) return;
                _La6 = value;
            }
        }

        [DataMember (Name="la7")]
        public String La7
        {
            get { return _La7; }
            set
            {
                if ( _La7 == value ) return;
                _La7 = value;
            }
        }

        [DataMember (Name="la8")]
        public String La8
        {
            get { return _La8; }
            set
            {
                if ( _La8 == value ) return;
                _La8 = value;
            }
        }

        [DataMember (Name="la9")]
        public String La9
        {
            get { return _La9; }
            set
            {
                if ( _La9 == value ) return;
                _La9 = value;
            }
        }

        /// <summary>
        /// Defaults to false until assigned or read from a payload containing affRs.
        /// </summary>
        [DataMember (Name="affRs")]
        public Boolean AffRs
        {
            get { return _AffRs; }
            set
            {
                if ( _AffRs == value ) return;
                _AffRs = value;
            }
        }

        [DataMember (Name="numAgrDgi")]
        public String NumAgrDgi
        {
            get { return _NumAgrDgi; }
            set
            {
                if ( _NumAgrDgi == value ) return;
                _NumAgrDgi = value;
            }
        }

        [DataMember (Name="emailEditdfc")]
        public String EmailEditdfc
        {
            get { return _EmailEditdfc; }
            set
            {
                if ( _EmailEditdfc == value ) return;
                _EmailEditdfc = value;
            }
        }

        [DataMember (Name="emailEditva")]
        public String EmailEditva
        {
            get { return _EmailEditva; }
            set
            {
                if ( _EmailEditva == value ) return;
                _EmailEditva = value;
            }
        }

        [DataMember (Name="aliasTedeco")]
        public String AliasTedeco
        {
            get { return _AliasTedeco; }
            set
            {
                if ( _AliasTedeco == value ) return;
                _AliasTedeco = value;
            }
        }

        /// <summary>
        /// Exposed with the key dateCpt; the serializer controls how the value is formatted on the
        /// wire.
        /// </summary>
        [DataMember (Name="dateCpt")]
        public DateTime DateCpt
        {
            get { return _DateCpt; }
            set
            {
                // DateTime == compares only Ticks, so a value that differs from the stored one
                // only in Kind (Utc, Local or Unspecified) counts as equal, returns early, and the
                // stored Kind is kept.
                if ( _DateCpt == value ) return;
                _DateCpt = value;
            }
        }

        /// <summary>
        /// Any Int32 is accepted, including zero and negative numbers.
        /// </summary>
        [DataMember (Name="numGenJour")]
        public Int32 NumGenJour
        {
            get { return _NumGenJour; }
            set
            {
                if ( _NumGenJour == value ) return;
                _NumGenJour = value;
            }
        }

        [DataMember (Name="numAgrOga")]
        public String NumAgrOga
        {
            get { return _NumAgrOga; }
            set
            {
                if ( _NumAgrOga == value ) return;
                _NumAgrOga = value;
            }
        }

        [DataMember (Name="signe")]
        public Boolean Signe
        {
            get { return _Signe; }
            set
            {
                if ( _Signe == value ) return;
                _Signe = value;
            }
        }

        [DataMember (Name="dosCode")]
        public String DosCode
        {
            get { return _DosCode; }
            set
            {
                if ( _DosCode == value ) return;
                _DosCode = value;
            }
        }

        [DataMember (Name="posDecre")]
        public Boolean PosDecre
        {
            get { return _PosDecre; }
            set
            {
                if ( _PosDecre == value ) return;
                _PosDecre = value;
            }
        }

        /// <summary>
        /// Attribute spacing differs from its neighbours but the effect is the same: the wire key
        /// is parSaisie0.
        /// </summary>
        [DataMember(Name = "parSaisie0")]
        public String ParSaisie0
        {
            get { return _ParSaisie0; }
            set
            {
                if ( _ParSaisie0 == value ) return;
                _ParSaisie0 = value;
            }
        }

        [DataMember (Name="parSaisie1")]
        public String ParSaisie1
        {
            get { return _ParSaisie1; }
            set
            {
                if ( _ParSaisie1 == value ) return;
                _ParSaisie1 = value;
            }
        }

        [DataMember (Name="parSaisie2")]
        public String ParSaisie2
        {
            get { return _ParSaisie2; }
            set
            {
                if ( _ParSaisie2 == value ) return;
                _ParSaisie2 = value;
            }
        }

        [DataMember (Name="parSaisie3")]
        public String ParSaisie3
        {
            get { return _ParSaisie3; }
            set
            {
                if ( _ParSaisie3 == value ) return;
                _ParSaisie3 = value;
            }
        }

        [DataMember (Name="parSaisie4")]
        public String ParSaisie4
        {
            get { return _ParSaisie4; }
            set
            {
                if ( _ParSaisie4 == value ) return;
                _ParSaisie4 = value;
            }
        }

        [DataMember (Name="parSaisie5")]
        public String ParSaisie5
        {
            get { return _ParSaisie5; }
            set
            {
                if ( _ParSaisie5 == value ) return;
                _ParSaisie5 = value;
            }
        }

        /// <summary>
        /// The second Int16 member after LongCpt, limited to the same -32768 to 32767 range.
        /// </summary>
        [DataMember (Name="saisie")]
        public Int16 Saisie
        {
            get { return _Saisie; }
            set
            {
                if ( _Saisie == value ) return;
                _Saisie = value;
            }
        }

        [DataMember (Name="affTabBord")]
        public String AffTabBord
        {
            get { return _AffTabBord; }
            set
            {
                if ( _AffTabBord == value ) return;
                _AffTabBord = value;
            }
        }

        [DataMember (Name="dateAgrOga")]
        public DateTime DateAgrOga
        {
            get { return _DateAgrOga; }
            set
            {
                // Same Ticks-only comparison as DateCpt: a value differing only in Kind keeps the
                // stored Kind.
                if ( _DateAgrOga == value ) return;
                _DateAgrOga = value;
            }
        }

        [DataMember (Name="emailEdipaye")]
        public String EmailEdipaye
        {
            get { return _EmailEdipaye; }
            set
            {
                if ( _EmailEdipaye == value ) return;
                _EmailEdipaye = value;
            }
        }

        /// <summary>
        /// Stored as a plain Int32 with no check on its range; whatever the caller or a payload
        /// provides is kept.
        /// </summary>
        [DataMember (Name="orientDotations")]
        public Int32 OrientDotations
        {
            get { return _OrientDotations; }
            set
            {
                if ( _OrientDotations == value ) return;
                _OrientDotations = value;
            }
        }

        /// <summary>
        /// Independent of OrientDotations; the two integers are set and serialized separately.
        /// </summary>
        [DataMember (Name="orientInventaire")]
        public Int32 OrientInventaire
        {
            get { return _OrientInventaire; }
            set
            {
                if ( _OrientInventaire == value ) return;
                _OrientInventaire = value;
            }
        }

        [DataMember (Name="emailEdirequete")]
        public String EmailEdirequete
        {
            get { return _EmailEdirequete; }
            set
            {
                if ( _EmailEdirequete == value ) return;
                _EmailEdirequete = value;
            }
        }

        /// <summary>
        /// Like the other Int32 members, defaults to 0 and accepts any integer.
        /// </summary>
        [DataMember (Name="choixEtebac")]
        public Int32 ChoixEtebac
        {
            get { return _ChoixEtebac; }
            set
            {
                if ( _ChoixEtebac == value ) return;
                _ChoixEtebac = value;
            }
        }

        [DataMember (Name="masqPiece")]
        public String MasqPiece
        {
            get { return _MasqPiece; }
            set
            {
                // The text is stored as given; nothing here checks it against any format or
                // length.
                if ( _MasqPiece == value ) return;
                _MasqPiece = value;
            }
        }

        [DataMember (Name="masqDate")]
        public String MasqDate
        {
            get { return _MasqDate; }
            set
            {
                // Same handling as MasqPiece: stored as given, null until assigned.
                if ( _MasqDate == value ) return;
                _MasqDate = value;
            }
        }

        [DataMember (Name="affDateEdition")]
        public String AffDateEdition
        {
            get { return _AffDateEdition; }
            set
            {
                // Last member of the contract; like the others it is written under its DataMember
                // key, here affDateEdition.
                if ( _AffDateEdition == value ) return;
                _AffDateEdition = value;
            }
        }
    }
}

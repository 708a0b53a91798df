/*
 * Holds one journal's settings as a DataContract type with forty-three plainly backed properties,
 * plus two helpers. ToJsonJournal builds a reduced JsonJournal that carries only Id and Lib.
 * GetNature reinterprets the int Nature as the nested JnlNature enum. Nature is stored and
 * serialized as a number, not as the enum, so any int survives a round trip and only GetNature
 * gives it enum meaning. Setters follow the same compare-then-assign pattern as the other types
 * here, with no validation.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// ToJsonJournal and GetNature reach COM clients only if IJournal declares them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    public class Journal : IJournal
    {
        /// <summary>
        /// The values are fixed explicitly from 0 to 5; because Nature keeps the raw int,
        /// renumbering a member changes which name already stored numbers map to.
        /// </summary>
        public enum JnlNature
        {
            RAN = 0,
            AC = 1,
            VE = 2,
            TRE = 3,
            OD = 4,
            ODS = 5,
        }

        /// <summary>
        /// DataContractSerializer creates instances without running constructors, so any
        /// initialization added here would not apply to deserialized journals.
        /// </summary>
        public Journal()
        {
        }

        /// <summary>
        /// Builds a new JsonJournal from Id and Lib only and drops every other field; a null Id or
        /// Lib passes through as null. The string references are shared, but strings are immutable,
        /// so later reassigning this journal's Id or Lib does not change the returned object.
        /// </summary>
        public JsonJournal ToJsonJournal()
        {
            return new JsonJournal
            {
                Id = Id,
                Lib = Lib
            };
        }

        /// <summary>
        /// Casts without a range check: Nature 4 gives JnlNature.OD, while Nature 9 or -1 gives a
        /// value matching no named member instead of throwing, so a switch on the result needs a
        /// default branch.
        /// </summary>
        public JnlNature GetNature()
        {
            return (JnlNature)Nature;
        }
        /// <summary>
        /// A string key, unlike the int ids of the two Interface types.
        /// </summary>
        private string _Id;
        private string _Lib;
        /// <summary>
        /// The raw backing value that GetNature converts.
        /// </summary>
        private int _Nature;
        private string _Type;
        /// <summary>
        /// A double, so its setter compares by exact binary equality.
        /// </summary>
        private double _Tva;
        private string _CptTva;
        private string _ContrAuto;
        private string _Mon;
        /// <summary>
        /// _DerMois is a byte (0 to 255) and _DerAnnee a short (-32768 to 32767); an int variable
        /// needs an explicit cast to be assigned to either.
        /// </summary>
        private byte _DerMois;
        private short _DerAnnee;
        private string _DerPiece;
        /// <summary>
        /// Ri0 to Ri4 and Cf0 to Cf9 are separate numbered string fields, not arrays, so each is
        /// read and written individually, and another slot means another field and property.
        /// </summary>
        private string _Ri0;
        private string _Ri1;
        private string _Ri2;
        private string _Ri3;
        private string _Ri4;
        private string _Cf0;
        private string _Cf1;
        private string _Cf2;
        private string _Cf3;
        private string _Cf4;
        private string _Cf5;
        private string _Cf6;
        private string _Cf7;
        private string _Cf8;
        private string _Cf9;
        /// <summary>
        /// _Qte through _LibContr are all strings; nothing here parses or restricts their content.
        /// </summary>
        private string _Qte;
        private string _RechCpt;
        private string _GestionTva;
        private string _RazLib;
        private string _RazNumCpt;
        private string _DupInt;
        private string _Ech;
        private string _LibContr;
        /// <summary>
        /// _ArbogedId and _ArbogedCh are independent, and nothing keeps them consistent with each
        /// other.
        /// </summary>
        private int _ArbogedId;
        private string _ArbogedCh;
        private string _ParSaisie;
        /// <summary>
        /// global:: resolves System.DateTime from the root namespace, so a type named System
        /// declared elsewhere in these namespaces cannot shadow it; this is the ordinary DateTime.
        /// </summary>
        private global::System.DateTime _DateBloq;
        /// <summary>
        /// _Icompta, _Ext and _RuptJour default to false, so a serialized journal missing these
        /// members reads as false.
        /// </summary>
        private bool _Icompta;
        private bool _Ext;
        /// <summary>
        /// Both mask strings are stored unchecked.
        /// </summary>
        private string _MasqPiece;
        private string _MsqDate;
        private bool _RuptJour;

        [DataMember(Name = "id")]
        public string Id
        {
            get
            {
                return _Id;
            }

            set
            {
                if (_Id == value)
                {
                    return;
                }

                _Id = value;
            }
        }


        [DataMember(Name = "lib")]
        public string Lib
        {
            get
            {
                return _Lib;
            }

            set
            {
                if (_Lib == value)
                {
                    return;
                }

                _Lib = value;
            }
        }


        /// <summary>
        /// Written as a plain number; no enum name appears in the serialized form.
        /// </summary>
        [DataMember(Name = "nature")]
        public int Nature
        {
            get
            {
                return _Nature;
            }

            set
            {
                // Reassigning the current number is a no-op, and no check against JnlNature
                // happens here.
                if (_Nature == value)
                {
                    return;
                }

                _Nature = value;
            }
        }


        [DataMember(Name = "type")]
        public string Type
        {
            get
            {
                return _Type;
            }

            set
            {
                if (_Type == value)
                {
                    return;
                }

                _Type = value;
            }
        }


        [DataMember(Name = "tva")]
        public double Tva
        {
            get
            {
                return _Tva;
            }

            set
            {
                // Double == never holds for NaN, so assigning NaN always stores it; 0.0 and -0.0
                // compare equal, so assigning -0.0 over a stored 0.0 keeps 0.0.
                if (_Tva == value)
                {
                    return;
                }

                _Tva = value;
            }
        }


        [DataMember(Name = "cptTva")]
        public string CptTva
        {
            get
            {
                return _CptTva;
            }

            set
            {
                if (_CptTva == value)
                {
                    return;
                }

                _CptTva = value;
            }
        }


        [DataMember(Name = "contrAuto")]
        public string ContrAuto
        {
            get
            {
                return _ContrAuto;
            }

            set
            {
                if (_ContrAuto == value)
                {
                    return;
                }

                _ContrAuto = value;
            }
        }


        [DataMember(Name = "mon")]
        public string Mon
        {
            get
            {
                return _Mon;
            }

            set
            {
                if (_Mon == value)
                {
                    return;
                }

                _Mon = value;
            }
        }


        /// <summary>
        /// Input holding a value outside 0 to 255 for this element fails to deserialize into the
        /// byte member.
        /// </summary>
        [DataMember(Name = "derMois")]
        public byte DerMois
        {
            get
            {
                return _DerMois;
            }

            set
            {
                if (_DerMois == value)
                {
                    return;
                }

                _DerMois = value;
            }
        }


        [DataMember(Name = "derAnnee")]
        public short DerAnnee
        {
            get
            {
                return _DerAnnee;
            }

            set
            {
                if (_DerAnnee == value)
                {
                    return;
                }

                _DerAnnee = value;
            }
        }


        [DataMember(Name = "derPiece")]
        public string DerPiece
        {
            get
            {
                return _DerPiece;
            }

            set
            {
                if (_DerPiece == value)
                {
                    return;
                }

                _DerPiece = value;
            }
        }


        /// <summary>
        /// Each Ri and Cf property has its own element name, so serialized data holds them as
        /// unrelated members.
        /// </summary>
        [DataMember(Name = "ri0")]
        public string Ri0
        {
            get
            {
                return _Ri0;
            }

            set
            {
                if (_Ri0 == value)
                {
                    return;
                }

                _Ri0 = value;
            }
        }


        [DataMember(Name = "ri1")]
        public string Ri1
        {
            get
            {
                return _Ri1;
            }

            set
            {
                if (_Ri1 == value)
                {
                    return;
                }

                _Ri1 = value;
            }
        }


        [DataMember(Name = "ri2")]
        public string Ri2
        {
            get
            {
                return _Ri2;
            }

            set
            {
                if (_Ri2 == value)
                {
                    return;
                }

                _Ri2 = value;
            }
        }


        [DataMember(Name = "ri3")]
        public string Ri3
        {
            get
            {
                return _Ri3;
            }

            set
            {
                if (_Ri3 == value)
                {
                    return;
                }

                _Ri3 = value;
            }
        }


        [DataMember(Name = "ri4")]
        public string Ri4
        {
            get
            {
                return _Ri4;
            }

            set
            {
                if (_Ri4 == value)
                {
                    return;
                }

                _Ri4 = value;
            }
        }


        [DataMember(Name = "cf0")]
        public string Cf0
        {
            get
            {
                return _Cf0;
            }

            set
            {
                if (_Cf0 == value)
                {
                    return;
                }

                _Cf0 = value;
            }
        }


        [DataMember(Name = "cf1")]
        public string Cf1
        {
            get
            {
                return _Cf1;
            }

            set
            {
                if (_Cf1 == value)
                {
                    return;
                }

                _Cf1 = value;
            }
        }


        [DataMember(Name = "cf2")]
        public string Cf2
        {
            get
            {
                return _Cf2;
            }

            set
            {
                if (_Cf2 == value)
                {
                    return;
                }

                _Cf2 = value;
            }
        }


        [DataMember(Name = "cf3")]
        public string Cf3
        {
            get
            {
                return _Cf3;
            }

            set
            {
                if (_Cf3 == value)
                {
                    return;
                }

                _Cf3 = value;
            }
        }


        [DataMember(Name = "cf4")]
        public string Cf4
        {
            get
            {
                return _Cf4;
            }

            set
            {
                if (_Cf4 == value)
                {
                    return;
                }

                _Cf4 = value;
            }
        }


        [DataMember(Name = "cf5")]
        public string Cf5
        {
            get
            {
                return _Cf5;
            }

            set
            {
                if (_Cf5 == value)
                {
                    return;
                }

                _Cf5 = value;
            }
        }


        [DataMember(Name = "cf6")]
        public string Cf6
        {
            get
            {
                return _Cf6;
            }

            set
            {
                if (_Cf6 == value)
                {
                    return;
                }

                _Cf6 = value;
            }
        }


        [DataMember(Name = "cf7")]
        public string Cf7
        {
            get
            {
                return _Cf7;
            }

            set
            {
                if (_Cf7 == value)
                {
                    return;
                }

                _Cf7 = value;
            }
        }


        [DataMember(Name = "cf8")]
        public string Cf8
        {
            get
            {
                return _Cf8;
            }

            set
            {
                if (_Cf8 == value)
                {
                    return;
                }

                _Cf8 = value;
            }
        }


        [DataMember(Name = "cf9")]
        public string Cf9
        {
            get
            {
                return _Cf9;
            }

            set
            {
                if (_Cf9 == value)
                {
                    return;
                }

                _Cf9 = value;
            }
        }


        [DataMember(Name = "qte")]
        public string Qte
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

                _Qte = value;
            }
        }


        [DataMember(Name = "rechCpt")]
        public string RechCpt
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

                _RechCpt = value;
            }
        }


        [DataMember(Name = "gestionTva")]
        public string GestionTva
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

                _GestionTva = value;
            }
        }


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

                _RazLib = value;
            }
        }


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

                _RazNumCpt = value;
            }
        }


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

                _DupInt = value;
            }
        }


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

                _Ech = value;
            }
        }


        [DataMember(Name = "libContr")]
        public string LibContr
        {
            get
            {
                return _LibContr;
            }

            set
            {
                if (_LibContr == value)
                {
                    return;
                }

                _LibContr = value;
            }
        }


        [DataMember(Name = "arbogedId")]
        public int ArbogedId
        {
            get
            {
                return _ArbogedId;
            }

            set
            {
                if (_ArbogedId == value)
                {
                    return;
                }

                _ArbogedId = value;
            }
        }


        [DataMember(Name = "arbogedCh")]
        public string ArbogedCh
        {
            get
            {
                return _ArbogedCh;
            }

            set
            {
                if (_ArbogedCh == value)
                {
                    return;
                }

                _ArbogedCh = value;
            }
        }


        [DataMember(Name = "parSaisie")]
        public string ParSaisie
        {
            get
            {
                return _ParSaisie;
            }

            set
            {
                if (_ParSaisie == value)
                {
                    return;
                }

                _ParSaisie = value;
            }
        }


        /// <summary>
        /// When missing from input this is DateTime.MinValue, the same value a journal never given
        /// a date holds.
        /// </summary>
        [DataMember(Name = "dateBloq")]
        public global::System.DateTime DateBloq
        {
            get
            {
                return _DateBloq;
            }

            set
            {
                // Equality ignores Kind and compares ticks only, so a value equal in ticks but
                // with another Kind returns early and the stored Kind is kept.
                if (_DateBloq == value)
                {
                    return;
                }

                _DateBloq = value;
            }
        }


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

                _Icompta = value;
            }
        }


        [DataMember(Name = "ext")]
        public bool Ext
        {
            get
            {
                return _Ext;
            }

            set
            {
                if (_Ext == value)
                {
                    return;
                }

                _Ext = value;
            }
        }


        [DataMember(Name = "masqPiece")]
        public string MasqPiece
        {
            get
            {
                return _MasqPiece;
            }

            set
            {
                if (_MasqPiece == value)
                {
                    return;
                }

                _MasqPiece = value;
            }
        }


        [DataMember(Name = "msqDate")]
        public string MsqDate
        {
            get
            {
                return _MsqDate;
            }

            set
            {
                if (_MsqDate == value)
                {
                    return;
                }

                _MsqDate = value;
            }
        }


        [DataMember(Name = "ruptJour")]
        public bool RuptJour
        {
            get
            {
                return _RuptJour;
            }

            set
            {
                // Skipping an equal bool is equivalent to assigning it, so the flag simply takes
                // the given value.
                if (_RuptJour == value)
                {
                    return;
                }

                _RuptJour = value;
            }
        }
    }
}

/*
 * Holds the layout settings for a balance import as plain data: thirty-seven private fields, each
 * behind one public property marked for DataContract serialization. Most values are int pairs
 * whose names end in Pos and Lg. There is one pair each for Cpt and Int. Deb, Cre and Dc pairs
 * then repeat in four groups suffixed N, Nm1, Nm2 and Np1, and each group's Dc entry also carries
 * a string Val. The type has no constructor, validation or link between properties, so any int
 * (negative or zero included) and any string (null included) is stored as given. Whatever reads
 * these settings has to check them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM clients
    /// reach an instance only through IInterfaceBalance; a member added here but not declared on
    /// that interface stays invisible to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    public class InterfaceBalance : IInterfaceBalance
    {
        /// <summary>
        /// Starts at 0 and stays 0 unless set or deserialized; nothing in this type assigns or
        /// generates an id.
        /// </summary>
        private int _Id;
        /// <summary>
        /// Each Pos and Lg is an independent int: no rule ties a Pos to its Lg, keeps Lg positive,
        /// or stops two pairs from overlapping.
        /// </summary>
        private int _CptPos;
        private int _CptLg;
        private int _IntPos;
        private int _IntLg;
        private int _DebNPos;
        private int _DebNLg;
        private int _CreNPos;
        private int _CreNLg;
        /// <summary>
        /// The Dc entries differ from Deb and Cre by also having a string Val next to their Pos/Lg
        /// pair.
        /// </summary>
        private int _DcNPos;
        private int _DcNLg;
        /// <summary>
        /// Null until set; nothing here defaults it to another value.
        /// </summary>
        private string _DcNVal;
        /// <summary>
        /// The Nm1 group has the same shape as the N group but uses separate fields, so each group
        /// is set on its own.
        /// </summary>
        private int _DebNm1Pos;
        private int _DebNm1Lg;
        private int _CreNm1Pos;
        private int _CreNm1Lg;
        private int _DcNm1Pos;
        private int _DcNm1Lg;
        private string _DcNm1Val;
        /// <summary>
        /// The Nm2 group uses the same layout again.
        /// </summary>
        private int _DebNm2Pos;
        private int _DebNm2Lg;
        private int _CreNm2Pos;
        private int _CreNm2Lg;
        private int _DcNm2Pos;
        private int _DcNm2Lg;
        private string _DcNm2Val;
        /// <summary>
        /// Np1 group, same layout; nothing in this type loops over the four groups, so a new entry
        /// has to be added by hand to each group's fields and properties.
        /// </summary>
        private int _DebNp1Pos;
        private int _DebNp1Lg;
        private int _CreNp1Pos;
        private int _CreNp1Lg;
        private int _DcNp1Pos;
        private int _DcNp1Lg;
        private string _DcNp1Val;
        /// <summary>
        /// An int here, 0 when never set or when absent from serialized input.
        /// </summary>
        private int _Entete;
        /// <summary>
        /// A string in this class, while InterfaceEcriture declares an int member of the same name,
        /// so a value cannot pass between the two without conversion.
        /// </summary>
        private string _CarIgnore;
        /// <summary>
        /// DateTime.MinValue when never set or missing from serialized input, so that value cannot
        /// be told apart from a real date that was never given.
        /// </summary>
        private DateTime _DateImport;
        /// <summary>
        /// A string, so it may hold more than one character; nothing limits its length or rejects
        /// null.
        /// </summary>
        private string _SepTxt;

        /// <summary>
        /// Name fixes the serialized element name apart from the C# name, so the property can be
        /// renamed without touching stored data, but editing this string breaks reading data
        /// written under the old name. Without IsRequired, a missing element simply leaves the
        /// field at its default.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id
        {
            // Getters return the field directly with no computation or lazy default.
            get
            {
                return _Id;
            }

            set
            {
                // The early return only skips storing an equal value; no event or flag follows, so
                // the setter behaves exactly like a plain assignment.
                if (_Id == value)
                {
                    return;
                }

                _Id = value;
            }
        }


        /// <summary>
        /// No DataMember here gives an Order, so DataContractSerializer writes the members in
        /// alphabetical order of their names; reordering the properties in source does not change
        /// the output.
        /// </summary>
        [DataMember(Name = "cptPos")]
        public int CptPos
        {
            get
            {
                return _CptPos;
            }

            set
            {
                if (_CptPos == value)
                {
                    return;
                }

                _CptPos = value;
            }
        }


        [DataMember(Name = "cptLg")]
        public int CptLg
        {
            get
            {
                return _CptLg;
            }

            set
            {
                if (_CptLg == value)
                {
                    return;
                }

                _CptLg = value;
            }
        }


        [DataMember(Name = "intPos")]
        public int IntPos
        {
            get
            {
                return _IntPos;
            }

            set
            {
                if (_IntPos == value)
                {
                    return;
                }

                _IntPos = value;
            }
        }


        [DataMember(Name = "intLg")]
        public int IntLg
        {
            get
            {
                return _IntLg;
            }

            set
            {
                if (_IntLg == value)
                {
                    return;
                }

                _IntLg = value;
            }
        }


        /// <summary>
        /// DebNPos and DebNLg are separate serialized members; input that supplies one without the
        /// other leaves the missing one at 0.
        /// </summary>
        [DataMember(Name = "debNPos")]
        public int DebNPos
        {
            get
            {
                return _DebNPos;
            }

            set
            {
                if (_DebNPos == value)
                {
                    return;
                }

                _DebNPos = value;
            }
        }


        [DataMember(Name = "debNLg")]
        public int DebNLg
        {
            get
            {
                return _DebNLg;
            }

            set
            {
                if (_DebNLg == value)
                {
                    return;
                }

                _DebNLg = value;
            }
        }


        [DataMember(Name = "creNPos")]
        public int CreNPos
        {
            get
            {
                return _CreNPos;
            }

            set
            {
                if (_CreNPos == value)
                {
                    return;
                }

                _CreNPos = value;
            }
        }


        [DataMember(Name = "creNLg")]
        public int CreNLg
        {
            get
            {
                return _CreNLg;
            }

            set
            {
                if (_CreNLg == value)
                {
                    return;
                }

                _CreNLg = value;
            }
        }


        [DataMember(Name = "dcNPos")]
        public int DcNPos
        {
            get
            {
                return _DcNPos;
            }

            set
            {
                if (_DcNPos == value)
                {
                    return;
                }

                _DcNPos = value;
            }
        }


        [DataMember(Name = "dcNLg")]
        public int DcNLg
        {
            get
            {
                return _DcNLg;
            }

            set
            {
                if (_DcNLg == value)
                {
                    return;
                }

                _DcNLg = value;
            }
        }


        [DataMember(Name = "dcNVal")]
        public string DcNVal
        {
            get
            {
                return _DcNVal;
            }

            set
            {
                // String == compares content ordinally, so assigning an equal but distinct string
                // instance returns early and keeps the existing reference; null equals only null.
                if (_DcNVal == value)
                {
                    return;
                }

                _DcNVal = value;
            }
        }


        /// <summary>
        /// Each Nm1 property mirrors its N counterpart in type and behaviour and differs only in
        /// its field and serialized name.
        /// </summary>
        [DataMember(Name = "debNm1Pos")]
        public int DebNm1Pos
        {
            get
            {
                return _DebNm1Pos;
            }

            set
            {
                if (_DebNm1Pos == value)
                {
                    return;
                }

                _DebNm1Pos = value;
            }
        }


        [DataMember(Name = "debNm1Lg")]
        public int DebNm1Lg
        {
            get
            {
                return _DebNm1Lg;
            }

            set
            {
                if (_DebNm1Lg == value)
                {
                    return;
                }

                _DebNm1Lg = value;
            }
        }


        [DataMember(Name = "creNm1Pos")]
        public int CreNm1Pos
        {
            get
            {
                return _CreNm1Pos;
            }

            set
            {
                if (_CreNm1Pos == value)
                {
                    return;
                }

                _CreNm1Pos = value;
            }
        }


        [DataMember(Name = "creNm1Lg")]
        public int CreNm1Lg
        {
            get
            {
                return _CreNm1Lg;
            }

            set
            {
                if (_CreNm1Lg == value)
                {
                    return;
                }

                _CreNm1Lg = value;
            }
        }


        [DataMember(Name = "dcNm1Pos")]
        public int DcNm1Pos
        {
            get
            {
                return _DcNm1Pos;
            }

            set
            {
                if (_DcNm1Pos == value)
                {
                    return;
                }

                _DcNm1Pos = value;
            }
        }


        [DataMember(Name = "dcNm1Lg")]
        public int DcNm1Lg
        {
            get
            {
                return _DcNm1Lg;
            }

            set
            {
                if (_DcNm1Lg == value)
                {
                    return;
                }

                _DcNm1Lg = value;
            }
        }


        [DataMember(Name = "dcNm1Val")]
        public string DcNm1Val
        {
            get
            {
                return _DcNm1Val;
            }

            set
            {
                if (_DcNm1Val == value)
                {
                    return;
                }

                _DcNm1Val = value;
            }
        }


        [DataMember(Name = "debNm2Pos")]
        public int DebNm2Pos
        {
            get
            {
                return _DebNm2Pos;
            }

            set
            {
                if (_DebNm2Pos == value)
                {
                    return;
                }

                _DebNm2Pos = value;
            }
        }


        [DataMember(Name = "debNm2Lg")]
        public int DebNm2Lg
        {
            get
            {
                return _DebNm2Lg;
            }

            set
            {
                if (_DebNm2Lg == value)
                {
                    return;
                }

                _DebNm2Lg = value;
            }
        }


        [DataMember(Name = "creNm2Pos")]
        public int CreNm2Pos
        {
            get
            {
                return _CreNm2Pos;
            }

            set
            {
                if (_CreNm2Pos == value)
                {
                    return;
                }

                _CreNm2Pos = value;
            }
        }


        [DataMember(Name = "creNm2Lg")]
        public int CreNm2Lg
        {
            get
            {
                return _CreNm2Lg;
            }

            set
            {
                if (_CreNm2Lg == value)
                {
                    return;
                }

                _CreNm2Lg = value;
            }
        }


        [DataMember(Name = "dcNm2Pos")]
        public int DcNm2Pos
        {
            get
            {
                return _DcNm2Pos;
            }

            set
            {
                if (_DcNm2Pos == value)
                {
                    return;
                }

                _DcNm2Pos = value;
            }
        }


        [DataMember(Name = "dcNm2Lg")]
        public int DcNm2Lg
        {
            get
            {
                return _DcNm2Lg;
            }

            set
            {
                if (_DcNm2Lg == value)
                {
                    return;
                }

                _DcNm2Lg = value;
            }
        }


        [DataMember(Name = "dcNm2Val")]
        public string DcNm2Val
        {
            get
            {
                return _DcNm2Val;
            }

            set
            {
                if (_DcNm2Val == value)
                {
                    return;
                }

                _DcNm2Val = value;
            }
        }


        [DataMember(Name = "debNp1Pos")]
        public int DebNp1Pos
        {
            get
            {
                return _DebNp1Pos;
            }

            set
            {
                if (_DebNp1Pos == value)
                {
                    return;
                }

                _DebNp1Pos = value;
            }
        }


        [DataMember(Name = "debNp1Lg")]
        public int DebNp1Lg
        {
            get
            {
                return _DebNp1Lg;
            }

            set
            {
                if (_DebNp1Lg == value)
                {
                    return;
                }

                _DebNp1Lg = value;
            }
        }


        [DataMember(Name = "creNp1Pos")]
        public int CreNp1Pos
        {
            get
            {
                return _CreNp1Pos;
            }

            set
            {
                if (_CreNp1Pos == value)
                {
                    return;
                }

                _CreNp1Pos = value;
            }
        }


        [DataMember(Name = "creNp1Lg")]
        public int CreNp1Lg
        {
            get
            {
                return _CreNp1Lg;
            }

            set
            {
                if (_CreNp1Lg == value)
                {
                    return;
                }

                _CreNp1Lg = value;
            }
        }


        [DataMember(Name = "dcNp1Pos")]
        public int DcNp1Pos
        {
            get
            {
                return _DcNp1Pos;
            }

            set
            {
                if (_DcNp1Pos == value)
                {
                    return;
                }

                _DcNp1Pos = value;
            }
        }


        [DataMember(Name = "dcNp1Lg")]
        public int DcNp1Lg
        {
            get
            {
                return _DcNp1Lg;
            }

            set
            {
                if (_DcNp1Lg == value)
                {
                    return;
                }

                _DcNp1Lg = value;
            }
        }


        [DataMember(Name = "dcNp1Val")]
        public string DcNp1Val
        {
            get
            {
                return _DcNp1Val;
            }

            set
            {
                if (_DcNp1Val == value)
                {
                    return;
                }

                _DcNp1Val = value;
            }
        }


        [DataMember(Name = "entete")]
        public int Entete
        {
            get
            {
                return _Entete;
            }

            set
            {
                if (_Entete == value)
                {
                    return;
                }

                _Entete = value;
            }
        }


        [DataMember(Name = "carIgnore")]
        public string CarIgnore
        {
            get
            {
                return _CarIgnore;
            }

            set
            {
                if (_CarIgnore == value)
                {
                    return;
                }

                _CarIgnore = value;
            }
        }


        [DataMember(Name = "dateImport")]
        public DateTime DateImport
        {
            get
            {
                return _DateImport;
            }

            set
            {
                // DateTime == compares ticks only and ignores Kind: a Utc value equal in ticks to
                // a stored Local one returns early here, and the stored Kind is kept.
                if (_DateImport == value)
                {
                    return;
                }

                _DateImport = value;
            }
        }


        [DataMember(Name = "sepTxt")]
        public string SepTxt
        {
            get
            {
                return _SepTxt;
            }

            set
            {
                if (_SepTxt == value)
                {
                    return;
                }

                _SepTxt = value;
            }
        }
    }
}

/*
 * Holds the layout settings for an entry import as plain data: twenty-one private fields with one
 * public property each, serialized by DataContract under the same namespace as the other types
 * here. Nom, FormatDate and DcVal are strings and every other member is an int. Unlike
 * InterfaceBalance, the positions have no Lg counterparts. AnneePos, MoisPos and JourPos are kept
 * as separate positions, with a second set for Ech. No member checks, derives or links any other,
 * so defaults of 0 or null stand until something assigns them.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// COM clients see this type only through IInterfaceEcriture, since no class interface is
    /// generated.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    public class InterfaceEcriture : IInterfaceEcriture
    {
        /// <summary>
        /// An int here, while Journal and JsonJournal use string ids.
        /// </summary>
        private int _Id;
        /// <summary>
        /// The only name-like text among these fields, and it may be null.
        /// </summary>
        private string _Nom;
        /// <summary>
        /// Every Pos field is an independent int; nothing prevents two of them from holding the
        /// same value, or either from being negative.
        /// </summary>
        private int _JnlPos;
        private int _CptPos;
        /// <summary>
        /// AnneePos, MoisPos and JourPos are three unrelated ints rather than one date member; how
        /// they combine with FormatDate is left to the code that reads this object.
        /// </summary>
        private int _AnneePos;
        private int _MoisPos;
        private int _JourPos;
        private int _DebPos;
        private int _CrePos;
        /// <summary>
        /// The Ech positions repeat the same three-part split.
        /// </summary>
        private int _AnneeEchPos;
        private int _MoisEchPos;
        private int _JourEchPos;
        private int _PiecePos;
        private int _LibellePos;
        private int _IntitulePos;
        private int _TiersPos;
        /// <summary>
        /// An int here, whereas InterfaceBalance declares a string member of the same name.
        /// </summary>
        private int _CarIgnore;
        private int _Entete;
        /// <summary>
        /// A free string with no check that it is a usable format pattern.
        /// </summary>
        private string _FormatDate;
        /// <summary>
        /// _DcVal and _DcPos pair a string with one position, like the Dc members of
        /// InterfaceBalance but without a length.
        /// </summary>
        private string _DcVal;
        private int _DcPos;

        [DataMember(Name = "id")]
        public int Id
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


        /// <summary>
        /// The serialized name comes from Name, so renaming the property keeps the stored form
        /// while editing the string breaks it.
        /// </summary>
        [DataMember(Name = "nom")]
        public string Nom
        {
            get
            {
                return _Nom;
            }

            set
            {
                // Equality is by string content, so setting the same text again returns without
                // touching the field.
                if (_Nom == value)
                {
                    return;
                }

                _Nom = value;
            }
        }


        [DataMember(Name = "jnlPos")]
        public int JnlPos
        {
            get
            {
                return _JnlPos;
            }

            set
            {
                if (_JnlPos == value)
                {
                    return;
                }

                _JnlPos = value;
            }
        }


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


        [DataMember(Name = "anneePos")]
        public int AnneePos
        {
            get
            {
                return _AnneePos;
            }

            set
            {
                if (_AnneePos == value)
                {
                    return;
                }

                _AnneePos = value;
            }
        }


        [DataMember(Name = "moisPos")]
        public int MoisPos
        {
            get
            {
                return _MoisPos;
            }

            set
            {
                if (_MoisPos == value)
                {
                    return;
                }

                _MoisPos = value;
            }
        }


        [DataMember(Name = "jourPos")]
        public int JourPos
        {
            get
            {
                return _JourPos;
            }

            set
            {
                if (_JourPos == value)
                {
                    return;
                }

                _JourPos = value;
            }
        }


        [DataMember(Name = "debPos")]
        public int DebPos
        {
            get
            {
                return _DebPos;
            }

            set
            {
                if (_DebPos == value)
                {
                    return;
                }

                _DebPos = value;
            }
        }


        [DataMember(Name = "crePos")]
        public int CrePos
        {
            get
            {
                return _CrePos;
            }

            set
            {
                if (_CrePos == value)
                {
                    return;
                }

                _CrePos = value;
            }
        }


        [DataMember(Name = "anneeEchPos")]
        public int AnneeEchPos
        {
            get
            {
                return _AnneeEchPos;
            }

            set
            {
                if (_AnneeEchPos == value)
                {
                    return;
                }

                _AnneeEchPos = value;
            }
        }


        [DataMember(Name = "moisEchPos")]
        public int MoisEchPos
        {
            get
            {
                return _MoisEchPos;
            }

            set
            {
                if (_MoisEchPos == value)
                {
                    return;
                }

                _MoisEchPos = value;
            }
        }


        [DataMember(Name = "jourEchPos")]
        public int JourEchPos
        {
            get
            {
                return _JourEchPos;
            }

            set
            {
                if (_JourEchPos == value)
                {
                    return;
                }

                _JourEchPos = value;
            }
        }


        [DataMember(Name = "piecePos")]
        public int PiecePos
        {
            get
            {
                return _PiecePos;
            }

            set
            {
                if (_PiecePos == value)
                {
                    return;
                }

                _PiecePos = value;
            }
        }


        [DataMember(Name = "libellePos")]
        public int LibellePos
        {
            get
            {
                return _LibellePos;
            }

            set
            {
                if (_LibellePos == value)
                {
                    return;
                }

                _LibellePos = value;
            }
        }


        [DataMember(Name = "intitulePos")]
        public int IntitulePos
        {
            get
            {
                return _IntitulePos;
            }

            set
            {
                if (_IntitulePos == value)
                {
                    return;
                }

                _IntitulePos = value;
            }
        }


        [DataMember(Name = "tiersPos")]
        public int TiersPos
        {
            get
            {
                return _TiersPos;
            }

            set
            {
                if (_TiersPos == value)
                {
                    return;
                }

                _TiersPos = value;
            }
        }


        /// <summary>
        /// Because this member is an int, deserializing input whose carIgnore element is not
        /// numeric fails instead of storing text.
        /// </summary>
        [DataMember(Name = "carIgnore")]
        public int CarIgnore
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


        [DataMember(Name = "formatDate")]
        public string FormatDate
        {
            get
            {
                return _FormatDate;
            }

            set
            {
                if (_FormatDate == value)
                {
                    return;
                }

                _FormatDate = value;
            }
        }


        [DataMember(Name = "dcVal")]
        public string DcVal
        {
            get
            {
                return _DcVal;
            }

            set
            {
                if (_DcVal == value)
                {
                    return;
                }

                _DcVal = value;
            }
        }


        [DataMember(Name = "dcPos")]
        public int DcPos
        {
            get
            {
                return _DcPos;
            }

            set
            {
                // Setting 0 cannot be told apart from never setting it, since 0 is also the
                // field's default.
                if (_DcPos == value)
                {
                    return;
                }

                _DcPos = value;
            }
        }
    }
}

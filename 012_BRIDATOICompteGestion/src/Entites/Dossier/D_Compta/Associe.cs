/*
 * Holds one record of flat values as a data contract. Each public property wraps a private field
 * of the same name with a leading underscore, and serialization reads and writes the values
 * through those properties under the lower-case element names given in DataMember. The class does
 * nothing beyond storing values: nothing is validated, trimmed or cross-checked, so any string,
 * number or date passed in is kept as given. The members implement IAssocie. With
 * ClassInterfaceType.None, a COM client reaches them only through that interface, not through a
 * generated class interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The contract namespace and each DataMember Name together form the serialized identity of the
    /// type. Renaming a C# property leaves the wire format unchanged, but changing Namespace or a
    /// Name string breaks reading of payloads written before the change. Only members carrying
    /// DataMember are serialized; the private backing fields have none and are reached only through
    /// the properties.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Associe : IAssocie
    {
        #region Membres de IAssocie

        /// <summary>
        /// Backing field starts at 0, as every int field here does. A payload without an id element
        /// leaves it at 0 because DataMember defaults to IsRequired false.
        /// </summary>
        private int _Id;

        /// <summary>
        /// With no Order set, DataContractSerializer writes members alphabetically by Name rather
        /// than in declaration order, so moving properties within this class does not change the
        /// XML element order.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id
        {
            get => this._Id;
            // Every setter in the class follows this shape: compare with the stored value, return
            // early when equal, otherwise assign. No event is raised. The check matters for types
            // whose equality ignores part of the value, as the string, double and date setters
            // below show.
            set
            {
                if (this._Id == value) return;
                 this._Id = value;
            }
        }

        /// <summary>
        /// Defaults to false. EmitDefaultValue is left at its default, so false is still written on
        /// serialization rather than omitted.
        /// </summary>
        private bool _Morale;

        [DataMember(Name = "morale")]
        public bool Morale
        {
            get => this._Morale;
            set
            {
                if (this._Morale == value) return;
                 this._Morale = value;
            }
        }

        private string _Titre;

        [DataMember(Name = "titre")]
        public string Titre
        {
            get => this._Titre;
            set
            {
                // String == compares contents ordinally, so assigning a different instance holding
                // the same characters keeps the old reference. Null equals only null and an empty
                // string is not equal to null, so switching between the two is stored.
                if (this._Titre == value) return;
                 this._Titre = value;
            }
        }

        private string _Rs;

        [DataMember(Name = "rs")]
        public string Rs
        {
            get => this._Rs;
            set
            {
                if (this._Rs == value) return;
                 this._Rs = value;
            }
        }

        private string _Prenom;

        [DataMember(Name = "prenom")]
        public string Prenom
        {
            get => this._Prenom;
            set
            {
                if (this._Prenom == value) return;
                 this._Prenom = value;
            }
        }

        private string _Nomjf;

        [DataMember(Name = "nomjf")]
        public string Nomjf
        {
            get => this._Nomjf;
            set
            {
                if (this._Nomjf == value) return;
                 this._Nomjf = value;
            }
        }

        /// <summary>
        /// Stored as a double, so fractional values are kept. The equality guard treats 0.0 and
        /// -0.0 as equal, so assigning -0.0 over 0.0 keeps 0.0. NaN never equals itself, so
        /// assigning NaN always writes.
        /// </summary>
        private double _Nbpart;

        [DataMember(Name = "nbpart")]
        public double Nbpart
        {
            get => this._Nbpart;
            set
            {
                if (this._Nbpart == value) return;
                 this._Nbpart = value;
            }
        }

        /// <summary>
        /// Numv is an int while the neighbouring Btq, Natv, Cplt, Cp and Bur members are strings,
        /// so leading zeros or non-digit text cannot be carried in this member.
        /// </summary>
        private int _Numv;

        [DataMember(Name = "numv")]
        public int Numv
        {
            get => this._Numv;
            set
            {
                if (this._Numv == value) return;
                 this._Numv = value;
            }
        }

        private string _Btq;

        [DataMember(Name = "btq")]
        public string Btq
        {
            get => this._Btq;
            set
            {
                if (this._Btq == value) return;
                 this._Btq = value;
            }
        }

        private string _Natv;

        [DataMember(Name = "natv")]
        public string Natv
        {
            get => this._Natv;
            set
            {
                if (this._Natv == value) return;
                 this._Natv = value;
            }
        }

        private string _Cplt;

        [DataMember(Name = "cplt")]
        public string Cplt
        {
            get => this._Cplt;
            set
            {
                if (this._Cplt == value) return;
                 this._Cplt = value;
            }
        }

        /// <summary>
        /// Held as a string, so text with leading zeros survives round-trips unchanged; nothing
        /// checks its length or characters.
        /// </summary>
        private string _Cp;

        [DataMember(Name = "cp")]
        public string Cp
        {
            get => this._Cp;
            set
            {
                if (this._Cp == value) return;
                 this._Cp = value;
            }
        }

        private string _Bur;

        [DataMember(Name = "bur")]
        public string Bur
        {
            get => this._Bur;
            set
            {
                if (this._Bur == value) return;
                 this._Bur = value;
            }
        }

        private string _Pays;

        [DataMember(Name = "pays")]
        public string Pays
        {
            get => this._Pays;
            set
            {
                if (this._Pays == value) return;
                 this._Pays = value;
            }
        }

        private string _Mail;

        [DataMember(Name = "mail")]
        public string Mail
        {
            get => this._Mail;
            set
            {
                if (this._Mail == value) return;
                 this._Mail = value;
            }
        }

        private string _Tel;

        [DataMember(Name = "tel")]
        public string Tel
        {
            get => this._Tel;
            set
            {
                if (this._Tel == value) return;
                 this._Tel = value;
            }
        }

        private string _Fax;

        [DataMember(Name = "fax")]
        public string Fax
        {
            get => this._Fax;
            set
            {
                if (this._Fax == value) return;
                 this._Fax = value;
            }
        }

        /// <summary>
        /// DateTime == compares ticks only and ignores Kind. Assigning a Utc value with the same
        /// ticks as a stored Local value therefore returns early, and the stored Local kind
        /// remains. An unset date stays DateTime.MinValue and is serialized as such.
        /// </summary>
        private DateTime _Datn;

        [DataMember(Name = "datn")]
        public DateTime Datn
        {
            get => this._Datn;
            set
            {
                if (this._Datn == value) return;
                 this._Datn = value;
            }
        }

        private string _Depn;

        [DataMember(Name = "depn")]
        public string Depn
        {
            get => this._Depn;
            set
            {
                if (this._Depn == value) return;
                 this._Depn = value;
            }
        }

        private string _ComnCode;

        [DataMember(Name = "comnCode")]
        public string ComnCode
        {
            get => this._ComnCode;
            set
            {
                if (this._ComnCode == value) return;
                 this._ComnCode = value;
            }
        }

        private string _Comn;

        [DataMember(Name = "comn")]
        public string Comn
        {
            get => this._Comn;
            set
            {
                if (this._Comn == value) return;
                 this._Comn = value;
            }
        }

        private string _Paysn;

        [DataMember(Name = "paysn")]
        public string Paysn
        {
            get => this._Paysn;
            set
            {
                if (this._Paysn == value) return;
                 this._Paysn = value;
            }
        }

        private string _Prof;

        [DataMember(Name = "prof")]
        public string Prof
        {
            get => this._Prof;
            set
            {
                if (this._Prof == value) return;
                 this._Prof = value;
            }
        }

        private string _Siret;

        [DataMember(Name = "siret")]
        public string Siret
        {
            get => this._Siret;
            set
            {
                if (this._Siret == value) return;
                 this._Siret = value;
            }
        }

        /// <summary>
        /// Plain flag that defaults to false; nothing in this class ties it to the other flags such
        /// as Pfl or PflIcc.
        /// </summary>
        private bool _Rep3165;

        [DataMember(Name = "rep3165")]
        public bool Rep3165
        {
            get => this._Rep3165;
            set
            {
                if (this._Rep3165 == value) return;
                 this._Rep3165 = value;
            }
        }

        private bool _Pfl;

        [DataMember(Name = "pfl")]
        public bool Pfl
        {
            get => this._Pfl;
            set
            {
                if (this._Pfl == value) return;
                 this._Pfl = value;
            }
        }

        /// <summary>
        /// Retenu is an int and Rettx a double. The class neither computes one from the other nor
        /// bounds either, so any value, including a negative one, is stored.
        /// </summary>
        private int _Retenu;

        [DataMember(Name = "retenu")]
        public int Retenu
        {
            get => this._Retenu;
            set
            {
                if (this._Retenu == value) return;
                 this._Retenu = value;
            }
        }

        private double _Rettx;

        [DataMember(Name = "rettx")]
        public double Rettx
        {
            get => this._Rettx;
            set
            {
                if (this._Rettx == value) return;
                 this._Rettx = value;
            }
        }

        private string _NumCpt;

        [DataMember(Name = "numCpt")]
        public string NumCpt
        {
            get => this._NumCpt;
            set
            {
                if (this._NumCpt == value) return;
                 this._NumCpt = value;
            }
        }

        private string _NumCptIcc;

        [DataMember(Name = "numCptIcc")]
        public string NumCptIcc
        {
            get => this._NumCptIcc;
            set
            {
                if (this._NumCptIcc == value) return;
                 this._NumCptIcc = value;
            }
        }

        private bool _PflIcc;

        [DataMember(Name = "pflIcc")]
        public bool PflIcc
        {
            get => this._PflIcc;
            set
            {
                if (this._PflIcc == value) return;
                 this._PflIcc = value;
            }
        }

        /// <summary>
        /// RetenuAutre and RettxAutre repeat the int and double types of Retenu and Rettx as
        /// separate stored values; setting one pair never changes the other.
        /// </summary>
        private int _RetenuAutre;

        [DataMember(Name = "retenuAutre")]
        public int RetenuAutre
        {
            get => this._RetenuAutre;
            set
            {
                if (this._RetenuAutre == value) return;
                 this._RetenuAutre = value;
            }
        }

        private double _RettxAutre;

        [DataMember(Name = "rettxAutre")]
        public double RettxAutre
        {
            get => this._RettxAutre;
            set
            {
                if (this._RettxAutre == value) return;
                 this._RettxAutre = value;
            }
        }

        /// <summary>
        /// NumvFin through PaysFin repeat the types of Numv, Natv, Cplt, Cp, Bur and Pays as an
        /// independent second set with their own element names. This set has no Btq counterpart.
        /// </summary>
        private int _NumvFin;

        [DataMember(Name = "numvFin")]
        public int NumvFin
        {
            get => this._NumvFin;
            set
            {
                if (this._NumvFin == value) return;
                 this._NumvFin = value;
            }
        }

        private string _NatvFin;

        [DataMember(Name = "natvFin")]
        public string NatvFin
        {
            get => this._NatvFin;
            set
            {
                if (this._NatvFin == value) return;
                 this._NatvFin = value;
            }
        }

        private string _CpltFin;

        [DataMember(Name = "cpltFin")]
        public string CpltFin
        {
            get => this._CpltFin;
            set
            {
                if (this._CpltFin == value) return;
                 this._CpltFin = value;
            }
        }

        private string _CpFin;

        [DataMember(Name = "cpFin")]
        public string CpFin
        {
            get => this._CpFin;
            set
            {
                if (this._CpFin == value) return;
                 this._CpFin = value;
            }
        }

        private string _BurFin;

        [DataMember(Name = "burFin")]
        public string BurFin
        {
            get => this._BurFin;
            set
            {
                if (this._BurFin == value) return;
                 this._BurFin = value;
            }
        }

        private string _PaysFin;

        [DataMember(Name = "paysFin")]
        public string PaysFin
        {
            get => this._PaysFin;
            set
            {
                if (this._PaysFin == value) return;
                 this._PaysFin = value;
            }
        }

        /// <summary>
        /// Int member defaulting to 0; the class defines no allowed range for it.
        /// </summary>
        private int _InfoRsi;

        [DataMember(Name = "infoRsi")]
        public int InfoRsi
        {
            get => this._InfoRsi;
            set
            {
                if (this._InfoRsi == value) return;
                 this._InfoRsi = value;
            }
        }

        #endregion

    }
}

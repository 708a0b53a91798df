/*
 * Holds one record of text fields, two ints and two dates as a data contract implementing IBanque.
 * Each property wraps an underscore-prefixed field and is serialized under its lower-case
 * DataMember name. No value is checked for format or length, so strings such as Iban, Swift, Etab,
 * Guichet and Cpt are stored and serialized exactly as given, including null or empty. TierCode is
 * an int held here with no link to any other record checked.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Shares its contract namespace with the other entities here. The Namespace and Name strings,
    /// not the C# names, fix the serialized form.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Banque : IBanque
    {
        #region Membres de IBanque

        /// <summary>
        /// Id and TierCode are ints defaulting to 0. A payload lacking either element leaves it at
        /// 0, since no member is marked IsRequired.
        /// </summary>
        private int _Id;

        [DataMember(Name = "id")]
        public int Id
        {
            get => this._Id;
            set
            {
                if (this._Id == value) return;
                 this._Id = value;
            }
        }

        private string _Lib;

        [DataMember(Name = "lib")]
        public string Lib
        {
            get => this._Lib;
            set
            {
                if (this._Lib == value) return;
                 this._Lib = value;
            }
        }

        private string _Dom;

        [DataMember(Name = "dom")]
        public string Dom
        {
            get => this._Dom;
            set
            {
                if (this._Dom == value) return;
                 this._Dom = value;
            }
        }

        private string _Etab;

        [DataMember(Name = "etab")]
        public string Etab
        {
            get => this._Etab;
            set
            {
                if (this._Etab == value) return;
                 this._Etab = value;
            }
        }

        /// <summary>
        /// Etab, Guichet and Cpt are strings rather than numbers, so leading zeros in their text
        /// are preserved through serialization.
        /// </summary>
        private string _Guichet;

        [DataMember(Name = "guichet")]
        public string Guichet
        {
            get => this._Guichet;
            set
            {
                if (this._Guichet == value) return;
                 this._Guichet = value;
            }
        }

        private string _Cpt;

        [DataMember(Name = "cpt")]
        public string Cpt
        {
            get => this._Cpt;
            set
            {
                if (this._Cpt == value) return;
                 this._Cpt = value;
            }
        }

        private string _Regl;

        [DataMember(Name = "regl")]
        public string Regl
        {
            get => this._Regl;
            set
            {
                if (this._Regl == value) return;
                 this._Regl = value;
            }
        }

        private int _TierCode;

        [DataMember(Name = "tierCode")]
        public int TierCode
        {
            get => this._TierCode;
            set
            {
                if (this._TierCode == value) return;
                 this._TierCode = value;
            }
        }

        /// <summary>
        /// NumVoie is a string here, while Numv in Associe is an int, so values cannot be copied
        /// between them without conversion.
        /// </summary>
        private string _NumVoie;

        [DataMember(Name = "numVoie")]
        public string NumVoie
        {
            get => this._NumVoie;
            set
            {
                if (this._NumVoie == value) return;
                 this._NumVoie = value;
            }
        }

        private string _NatVoie;

        [DataMember(Name = "natVoie")]
        public string NatVoie
        {
            get => this._NatVoie;
            set
            {
                if (this._NatVoie == value) return;
                 this._NatVoie = value;
            }
        }

        private string _Hameau;

        [DataMember(Name = "hameau")]
        public string Hameau
        {
            get => this._Hameau;
            set
            {
                if (this._Hameau == value) return;
                 this._Hameau = value;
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

        private string _Postal;

        [DataMember(Name = "postal")]
        public string Postal
        {
            get => this._Postal;
            set
            {
                if (this._Postal == value) return;
                 this._Postal = value;
            }
        }

        private string _Bureau;

        [DataMember(Name = "bureau")]
        public string Bureau
        {
            get => this._Bureau;
            set
            {
                if (this._Bureau == value) return;
                 this._Bureau = value;
            }
        }

        /// <summary>
        /// Iban and Swift are kept as plain text. Spaces or lower-case letters passed in stay as
        /// they are, and the setter's ordinal comparison treats such variants as different values.
        /// </summary>
        private string _Iban;

        [DataMember(Name = "iban")]
        public string Iban
        {
            get => this._Iban;
            set
            {
                if (this._Iban == value) return;
                 this._Iban = value;
            }
        }

        private string _Swift;

        [DataMember(Name = "swift")]
        public string Swift
        {
            get => this._Swift;
            set
            {
                if (this._Swift == value) return;
                 this._Swift = value;
            }
        }

        private string _Rum;

        [DataMember(Name = "rum")]
        public string Rum
        {
            get => this._Rum;
            set
            {
                if (this._Rum == value) return;
                 this._Rum = value;
            }
        }

        /// <summary>
        /// DateTime == ignores Kind, so assigning a value with the same ticks but a different Kind
        /// returns early and keeps the stored Kind. Unset, the field stays DateTime.MinValue, which
        /// is what gets serialized.
        /// </summary>
        private DateTime _DateRum;

        [DataMember(Name = "dateRum")]
        public DateTime DateRum
        {
            get => this._DateRum;
            set
            {
                if (this._DateRum == value) return;
                 this._DateRum = value;
            }
        }

        /// <summary>
        /// DateFrst is independent of DateRum; nothing orders the two dates or requires one when
        /// the other is set.
        /// </summary>
        private DateTime _DateFrst;

        [DataMember(Name = "dateFrst")]
        public DateTime DateFrst
        {
            get => this._DateFrst;
            set
            {
                if (this._DateFrst == value) return;
                 this._DateFrst = value;
            }
        }

        #endregion

    }
}

/*
 * Carries one historical accounting entry header as a plain data contract: period, currency,
 * journal code, document reference, entry and validation stamps, attachment data, status and check
 * codes. Each public property reads and writes its own private field and carries a lowercase data
 * member name, so DataContractSerializer reads and writes every property under those names in the
 * namespace above. No property depends on another, so they can be set in any order. A new instance
 * reads 0, false, null or DateTime.MinValue until each value is assigned. ClassInterfaceType.None
 * makes COM clients reach it only through IHistoEcriture.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Entité historique d'écriture
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class HistoEcriture : IHistoEcriture
    {
        /// <summary>
        /// ID de l'écriture
        /// </summary>
        private int _Id;
        /// <summary>
        /// Année
        /// </summary>
        private short _Annee;
        /// <summary>
        /// Mois
        /// </summary>
        private byte _Mois;
        /// <summary>
        /// N° de monnaie
        /// </summary>
        private string _Mon;

        /// <summary>
        /// Code du journal d'écriture
        /// </summary>
        private string _JnlCode;

        /// <summary>
        /// N° de la pièce
        /// </summary>
        private string _Ref;

        /// <summary>
        /// GED Pièce
        /// </summary>
        private string _Ged;

        /// <summary>
        /// Date de saisie
        /// </summary>
        private System.DateTime _DateSai;

        /// <summary>
        /// Code collaborateur de la saisie
        /// </summary>
        private string _ColSai;

        /// <summary>
        /// Date de validation
        /// </summary>
        private System.DateTime _DateVal;

        /// <summary>
        /// Code du collaborateur validateur
        /// </summary>
        private string _ColVal;

        /// <summary>
        /// Url
        /// </summary>
        private string _Url;

        /// <summary>
        /// Note
        /// </summary>
        private string _Note;

        /// <summary>
        /// Écriture en euro
        /// </summary>
        private bool _Ext;

        /// <summary>
        /// Num fec
        /// </summary>
        private int _NumFec;
        /// <summary>
        /// Statut
        /// </summary>
        private int _Statut;
        /// <summary>
        /// Vérif paniere
        /// </summary>
        private string _VerifPaniere;

        /// <summary>
        /// Vérif (vérif-paniere)
        /// </summary>
        private string _Verif;

        /// <summary>
        /// ID de l'écriture
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
        public int Id
        {
            // A fresh instance returns 0 here, because nothing in the class assigns the identifier
            // at construction.
            get
            {
                return this._Id;
            }
            set
            {
                // int.Equals compares by value, so assigning the current value leaves the field
                // untouched; any other int, including 0 or a negative number, is stored without a
                // range check.
                if ((this._Id.Equals(value) != true))
                {
                    this._Id = value;
                }
            }
        }

        /// <summary>
        /// Année
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "annee")]
        public short Annee
        {
            get
            {
                return this._Annee;
            }
            set
            {
                // Any short is accepted, including 0 or a negative year, and is stored exactly as
                // given.
                if ((this._Annee.Equals(value) != true))
                {
                    this._Annee = value;
                }
            }
        }

        /// <summary>
        /// Mois
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "mois")]
        public byte Mois
        {
            get
            {
                return this._Mois;
            }
            set
            {
                // Any byte from 0 to 255 passes this test and is stored; nothing in this setter
                // limits it to the values 1 to 12.
                if ((this._Mois.Equals(value) != true))
                {
                    this._Mois = value;
                }
            }
        }

        /// <summary>
        /// Monnaie
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "mon")]
        public string Mon
        {
            get
            {
                return this._Mon;
            }
            set
            {
                // String == compares content ordinally, so an equal string from another source is
                // skipped; null and the empty string are different, so assigning "" over null
                // replaces it.
                if ((this._Mon == value) != true)
                {
                    this._Mon = value;
                }
            }
        }

        /// <summary>
        /// Code du journal d'écriture
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "jnlCode")]
        public string JnlCode
        {
            get
            {
                return this._JnlCode;
            }
            set
            {
                // No trimming or case folding happens before the comparison, so "AC" and "ac" are
                // different codes and either one replaces the other.
                if ((this._JnlCode == value) != true)
                {
                    this._JnlCode = value;
                }
            }
        }

        /// <summary>
        /// N° de la pièce
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ref")]
        public string Ref
        {
            get
            {
                return this._Ref;
            }
            set
            {
                if ((this._Ref == value) != true)
                {
                    this._Ref = value;
                }
            }
        }

        /// <summary>
        /// GED Pièce
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ged")]
        public string Ged
        {
            get
            {
                return this._Ged;
            }
            set
            {
                if ((this._Ged == value) != true)
                {
                    this._Ged = value;
                }
            }
        }

        /// <summary>
        /// Date de saisie
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "dateSai")]
        public System.DateTime DateSai
        {
            get
            {
                // Until it is set, this returns DateTime.MinValue, the field's default. Here that
                // cannot be told apart from an entry date that is really set to that value.
                return this._DateSai;
            }
            set
            {
                // DateTime.Equals compares ticks only and ignores Kind. A Utc value with the same
                // ticks as a stored Local value is therefore skipped and the old Kind stays, while
                // a value that differs by one tick is stored.
                if ((this._DateSai.Equals(value) != true))
                {
                    this._DateSai = value;
                }
            }
        }

        /// <summary>
        /// Code collaborateur de la saisie
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "colSai")]
        public string ColSai
        {
            get
            {
                return this._ColSai;
            }
            set
            {
                if ((this._ColSai == value) != true)
                {
                    this._ColSai = value;
                }
            }
        }

        /// <summary>
        /// Date de validation
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "dateVal")]
        public System.DateTime DateVal
        {
            get
            {
                // An entry that never receives a validation date reads DateTime.MinValue here, in
                // the same way as DateSai.
                return this._DateVal;
            }
            set
            {
                // Uses the same tick-only comparison as the entry date, so a validation date with
                // equal ticks but a different Kind keeps the Kind already held.
                if ((this._DateVal.Equals(value) != true))
                {
                    this._DateVal = value;
                }
            }
        }

        /// <summary>
        /// Code du collaborateur validateur
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "colVal")]
        public string ColVal
        {
            get
            {
                return this._ColVal;
            }
            set
            {
                if ((this._ColVal == value) != true)
                {
                    this._ColVal = value;
                }
            }
        }

        /// <summary>
        /// Url
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "url")]
        public string Url
        {
            get
            {
                return this._Url;
            }
            set
            {
                if ((this._Url == value) != true)
                {
                    this._Url = value;
                }
            }
        }

        /// <summary>
        /// Note
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "note")]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                if ((this._Note == value) != true)
                {
                    this._Note = value;
                }
            }
        }

        /// <summary>
        /// Écriture en euro
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ext")]
        public bool Ext
        {
            get
            {
                return this._Ext;
            }
            set
            {
                // Plain bool comparison; the field starts false, so an instance where this is
                // never set serializes "ext" as false.
                if ((this._Ext == value) != true)
                {
                    this._Ext = value;
                }
            }
        }

        /// <summary>
        /// Num fec
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "numFec")]
        public int NumFec
        {
            get
            {
                return this._NumFec;
            }
            set
            {
                // An unset value stays 0 and is still serialized as "numFec", because the data
                // member leaves EmitDefaultValue at its default of true.
                if ((this._NumFec.Equals(value) != true))
                {
                    this._NumFec = value;
                }
            }
        }

        /// <summary>
        /// Statut
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "statut")]
        public int Statut
        {
            get
            {
                return this._Statut;
            }
            set
            {
                // Any int is stored; this class does not restrict which status values are allowed.
                if ((this._Statut.Equals(value) != true))
                {
                    this._Statut = value;
                }
            }
        }

        /// <summary>
        /// Vérif paniere
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "verifPaniere")]
        public string VerifPaniere
        {
            get
            {
                return this._VerifPaniere;
            }
            set
            {
                // Stored separately from Verif; setting one of the two check strings never changes
                // the other.
                if ((this._VerifPaniere == value) != true)
                {
                    this._VerifPaniere = value;
                }
            }
        }

        /// <summary>
        /// Vérif (vérif-paniere)
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "verif")]
        public string Verif
        {
            get
            {
                return this._Verif;
            }
            set
            {
                // Same ordinal string comparison as the other text members: null, "" and a case
                // variant each count as a new value and are stored.
                if ((this._Verif == value) != true)
                {
                    this._Verif = value;
                }
            }
        }
    }
}

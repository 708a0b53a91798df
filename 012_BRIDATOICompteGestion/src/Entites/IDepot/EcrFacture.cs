/*
 * Data contract describing one invoice entry: entry code, journal, invoice and due dates,
 * reference, label, document id, mtTTC with its account cptTTC, a note, the EcrHtTva lines, a
 * TacheEcriture, an avoir flag and a ModeReglement. Each property is backed by a private field and
 * serialized under its DataMember name, and every setter returns early when the new value equals
 * the stored one. The class only holds values; nothing here checks that the EcrHtTva amounts add
 * up to mtTTC.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BRIDATO.ICompte.Gestion.Entites.Dossier;

namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    [DataContract(Namespace = "BridatoICompte.Entites.IDepot")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EcrFacture : IEcrFacture
    {

        private int _ecrCode;
        [DataMember(Name = "ecrCode")]
        public int ecrCode
        {
            get
            {
                return _ecrCode;
            }

            set
            {
                if (_ecrCode == value)
                {
                    return;
                }

                _ecrCode = value;
            }
        }

        private string _journal;
        [DataMember(Name = "journal")]
        public string journal
        {
            get
            {
                return _journal;
            }

            set
            {
                if (_journal == value)
                {
                    return;
                }

                _journal = value;
            }
        }

        /// <summary>
        /// Lifted equality on DateTime?: two nulls compare equal and skip the write, while null
        /// against a date compares unequal and is stored.
        /// </summary>
        private DateTime? _dateFacture;
        [DataMember(Name = "dateFacture")]
        public DateTime? dateFacture
        {
            get
            {
                return _dateFacture;
            }
            set
            {
                if (_dateFacture == value)
                    return;
                _dateFacture = value;
            }
        }

        private string _numRef;
        [DataMember(Name = "numRef")]
        public string numRef
        {
            get
            {
                return _numRef;
            }
            set
            {
                if (_numRef == value)
                    return;
                _numRef = value;
            }
        }

        private string _libEcr;
        [DataMember(Name = "libEcr")]
        public string libEcr
        {
            get
            {
                return _libEcr;
            }
            set
            {
                if (_libEcr == value)
                    return;
                _libEcr = value;
            }
        }

        private long _docId;
        [DataMember(Name = "docId")]
        public long docId
        {
            get
            {
                return _docId;
            }
            set
            {
                if (_docId == value)
                    return;
                _docId = value;
            }
        }

        /// <summary>
        /// Exact double comparison; NaN never equals itself, so assigning NaN always passes the
        /// guard and is written.
        /// </summary>
        private double _mtTTC;
        [DataMember(Name = "mtTTC")]
        public double mtTTC
        {
            get
            {
                return _mtTTC;
            }

            set
            {
                if (_mtTTC == value)
                {
                    return;
                }

                _mtTTC = value;
            }
        }

        private string _cptTTC;
        [DataMember(Name = "cptTTC")]
        public string cptTTC
        {
            get
            {
                return _cptTTC;
            }
            set
            {
                if (_cptTTC == value)
                    return;
                _cptTTC = value;
            }
        }

        private string _note;
        [DataMember(Name = "note")]
        public string note
        {
            get
            {
                return _note;
            }

            set
            {
                if (_note == value)
                {
                    return;
                }

                _note = value;
            }
        }

        /// <summary>
        /// Arrays compare by reference, so a new array with identical contents is still stored,
        /// while changing elements of the current array never goes through this setter.
        /// </summary>
        private EcrHtTva[] _tabEcrHtTva;
        [DataMember(Name = "tabEcrHtTva")]
        public EcrHtTva[] tabEcrHtTva
        {
            get
            {
                return _tabEcrHtTva;
            }

            set
            {
                if (_tabEcrHtTva == value)
                {
                    return;
                }

                _tabEcrHtTva = value;
            }
        }

        private TacheEcriture _tache;
        [DataMember(Name = "tache")]
        public TacheEcriture tache
        {
            get
            {
                return _tache;
            }
            set
            {
                if (_tache == value)
                    return;
                _tache = value;
            }
        }
        /// <summary>
        /// Serialized as dateEcheance although the field is _DateEcheance; the guard follows the
        /// same nullable comparison as dateFacture.
        /// </summary>
        private DateTime? _DateEcheance;
        [DataMember(Name = "dateEcheance")]
        public DateTime? dateEcheance
        {
            get
            {
                return _DateEcheance;
            }
            set
            {
                if (_DateEcheance == value)
                    return;
                _DateEcheance = value;
            }
        }

        /// <summary>
        /// Stays false when never set or when the member is absent from the serialized data.
        /// </summary>
        private bool _Avoir;
        [DataMember(Name = "avoir")]
        public bool avoir
        {
            get
            {
                return _Avoir;
            }
            set
            {
                if (_Avoir == value)
                    return;
                _Avoir = value;
            }
        }

        private ModeReglement _modeReglement;
        [DataMember(Name = "modeReglement")]
        public ModeReglement modeReglement
        {
            get
            {
                return _modeReglement;
            }

            set
            {
                // Casting the field to object forces reference comparison, so any == operator on
                // ModeReglement is ignored and only the very same instance skips the write.
                if ((object)_modeReglement == value)
                {
                    return;
                }

                _modeReglement = value;
            }
        }
    }
}

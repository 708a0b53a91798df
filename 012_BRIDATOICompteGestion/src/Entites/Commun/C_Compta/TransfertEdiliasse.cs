/*
 * Holds identification, address and contact data for a transfer record as a WCF data contract
 * exposed to COM only through ITransfertEdiliasse. Each property writes its private field only
 * when the value changes. Several DataMember names (rs, numVoie, natVoie, cplt, postal, bureau,
 * tel, fax) match those of Tiers in the same contract namespace, but the two are separate contract
 * types.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// TransfertEdiliasse
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class TransfertEdiliasse : ITransfertEdiliasse
    {
        #region Membres

        /// <summary>
        /// No field is initialized: _Id starts at 0 and every string at null, and
        /// DataContractSerializer would not run initializers on deserialization if some were added.
        /// </summary>
        int _Id;
        string _Juridique;
        string _Rs;
        string _NumVoie;
        string _NatVoie;
        string _Cplt;
        string _Postal;
        string _Bureau;
        /// <summary>
        /// _Expert, _NumRelais and _Support are plain strings with no format check.
        /// </summary>
        string _Expert;
        string _NumRelais;
        /// <summary>
        /// _Commune is held apart from _Postal and _Bureau; nothing here derives one from another.
        /// </summary>
        string _Commune;
        string _Tel;
        string _Fax;
        string _Support;
        #endregion

        #region Propriétés

        /// <summary>
        /// Id
        /// </summary>
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                // Equal ints skip the write; on a fresh object, assigning 0 leaves the field as it
                // was.
                if (_Id == value)
                    return;
                _Id = value;
            }
        }

        /// <summary>
        /// Juridique
        /// </summary>
        [DataMember(Name = "juridique")]
        public string Juridique
        {
            get { return _Juridique; }
            set
            {
                // Strings compare by content, ordinally and case-sensitively, so only an exact
                // match skips the assignment; null matches null.
                if (_Juridique == value)
                    return;
                _Juridique = value;
            }
        }

        /// <summary>
        /// Raison sociale
        /// </summary>
        [DataMember(Name = "rs")]
        public string Rs
        {
            get { return _Rs; }
            set
            {
                if (_Rs == value)
                    return;
                _Rs = value;
            }
        }

        /// <summary>
        /// Numéro de voie
        /// </summary>
        [DataMember(Name = "numVoie")]
        public string NumVoie
        {
            get { return _NumVoie; }
            set
            {
                if (_NumVoie == value)
                    return;
                _NumVoie = value;
            }
        }

        /// <summary>
        /// Nature de voie
        /// </summary>
        [DataMember(Name = "natVoie")]
        public string NatVoie
        {
            get { return _NatVoie; }
            set
            {
                if (_NatVoie == value)
                    return;
                _NatVoie = value;
            }
        }

        /// <summary>
        /// Complément d'adresse
        /// </summary>
        [DataMember(Name = "cplt")]
        public string Cplt
        {
            get { return _Cplt; }
            set
            {
                if (_Cplt == value)
                    return;
                _Cplt = value;
            }
        }

        /// <summary>
        /// Code postal
        /// </summary>
        [DataMember(Name = "postal")]
        public string Postal
        {
            get { return _Postal; }
            set
            {
                // Postal is a string, so a leading zero survives.
                if (_Postal == value)
                    return;
                _Postal = value;
            }
        }

        /// <summary>
        /// Bureau
        /// </summary>
        [DataMember(Name = "bureau")]
        public string Bureau
        {
            get { return _Bureau; }
            set
            {
                if (_Bureau == value)
                    return;
                _Bureau = value;
            }
        }

        /// <summary>
        /// Expert
        /// </summary>
        [DataMember(Name = "expert")]
        public string Expert
        {
            get { return _Expert; }
            set
            {
                // Expert is free text; any string, empty or null, is accepted.
                if (_Expert == value)
                    return;
                _Expert = value;
            }
        }

        /// <summary>
        /// NumRelais
        /// </summary>
        [DataMember(Name = "numRelais")]
        public string NumRelais
        {
            get { return _NumRelais; }
            set
            {
                // NumRelais is text, not a number, so values are kept exactly as given.
                if (_NumRelais == value)
                    return;
                _NumRelais = value;
            }
        }

        /// <summary>
        /// Commune
        /// </summary>
        [DataMember(Name = "commune")]
        public string Commune
        {
            get { return _Commune; }
            set
            {
                if (_Commune == value)
                    return;
                _Commune = value;
            }
        }

        /// <summary>
        /// Téléphone
        /// </summary>
        [DataMember(Name = "tel")]
        public string Tel
        {
            get { return _Tel; }
            set
            {
                // Tel and Fax keep any spacing or prefix exactly as typed.
                if (_Tel == value)
                    return;
                _Tel = value;
            }
        }

        /// <summary>
        /// Fax
        /// </summary>
        [DataMember(Name = "fax")]
        public string Fax
        {
            get { return _Fax; }
            set
            {
                if (_Fax == value)
                    return;
                _Fax = value;
            }
        }

        /// <summary>
        /// Support
        /// </summary>
        [DataMember(Name = "support")]
        public string Support
        {
            get { return _Support; }
            set
            {
                // Support is the last declared member; with no Order set, DataContractSerializer
                // writes members in alphabetical order of their names, which puts support after rs
                // and before tel.
                if (_Support == value)
                    return;
                _Support = value;
            }
        }

        #endregion
    }
}

/*
 * Holds a third party's identity, address, contact and registration data as a WCF data contract in
 * the Commun.C_Compta namespace, exposed to COM only through ITiers. Each member is a private
 * field behind a property whose setter returns early when the value is unchanged. The DataMember
 * names fix the serialized names, and since no Order is given DataContractSerializer writes
 * members in alphabetical order of those names, not in declaration order.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// Tiers
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class Tiers : ITiers
    {
        #region Membres

        /// <summary>
        /// No field has an initializer: strings start null and the two ints start 0.
        /// DataContractSerializer builds instances without running a constructor, so any
        /// initializer added here would not apply to deserialized objects.
        /// </summary>
        int _Id;
        string _Rs;
        /// <summary>
        /// _NumVoie, _NatVoie, _Hameau, _Cplt, _Postal, _Bureau and _Pays make up the address as
        /// separate strings; nothing here joins them.
        /// </summary>
        string _NumVoie;
        string _NatVoie;
        string _Hameau;
        string _Cplt;
        string _Postal;
        string _Bureau;
        /// <summary>
        /// _Tel and _Fax are strings, so spaces, dots or a leading + are kept as typed.
        /// </summary>
        string _Tel;
        string _Fax;
        string _Insee;
        /// <summary>
        /// _Siren and _Nic are kept as separate strings; nothing here checks their length or that
        /// they are digits.
        /// </summary>
        string _Siren;
        string _Nic;
        /// <summary>
        /// _Ape, _Cee, _Frp and _Cdi are plain strings with no format rule in this class.
        /// </summary>
        string _Ape;
        string _Cee;
        string _Frp;
        string _Cdi;
        string _Ref;
        string _Regl;
        /// <summary>
        /// _BqeCode is an int, so an unset bank code reads 0 and cannot be told apart from an
        /// explicit 0.
        /// </summary>
        int _BqeCode;
        string _CptCode;
        string _Profession;
        string _Prenom;
        string _AdrEmail;
        string _Pays;
        string _ZoneOcr;
        string _Titre;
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
                // DataContractSerializer writes DataMember properties through their setters, so
                // this guard also runs on deserialization; on a fresh object it skips only when
                // the incoming value is 0.
                if (_Id == value)
                    return;
                _Id = value;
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
                // String == compares contents ordinally and case-sensitively: "abc" and "ABC"
                // differ and both trigger an assignment, while null equals null.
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
                // The street number is a string, so no numeric parsing or range check applies.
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
        /// Hameau
        /// </summary>
        [DataMember(Name = "hameau")]
        public string Hameau
        {
            get { return _Hameau; }
            set
            {
                if (_Hameau == value)
                    return;
                _Hameau = value;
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
                // Postal is a string, so a code beginning with 0 keeps that digit, which an int
                // would drop.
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
        /// Téléphone
        /// </summary>
        [DataMember(Name = "tel")]
        public string Tel
        {
            get { return _Tel; }
            set
            {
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
        /// Insee
        /// </summary>
        [DataMember(Name = "insee")]
        public string Insee
        {
            get { return _Insee; }
            set
            {
                // Insee, like the other identifiers, is stored as given with no trimming; " x" and
                // "x" are different values.
                if (_Insee == value)
                    return;
                _Insee = value;
            }
        }

        /// <summary>
        /// Siren
        /// </summary>
        [DataMember(Name = "siren")]
        public string Siren
        {
            get { return _Siren; }
            set
            {
                if (_Siren == value)
                    return;
                _Siren = value;
            }
        }

        /// <summary>
        /// Nic
        /// </summary>
        [DataMember(Name = "nic")]
        public string Nic
        {
            get { return _Nic; }
            set
            {
                if (_Nic == value)
                    return;
                _Nic = value;
            }
        }

        /// <summary>
        /// Ape
        /// </summary>
        [DataMember(Name = "ape")]
        public string Ape
        {
            get { return _Ape; }
            set
            {
                if (_Ape == value)
                    return;
                _Ape = value;
            }
        }

        /// <summary>
        /// Cee
        /// </summary>
        [DataMember(Name = "cee")]
        public string Cee
        {
            get { return _Cee; }
            set
            {
                if (_Cee == value)
                    return;
                _Cee = value;
            }
        }

        /// <summary>
        /// Frp
        /// </summary>
        [DataMember(Name = "frp")]
        public string Frp
        {
            get { return _Frp; }
            set
            {
                if (_Frp == value)
                    return;
                _Frp = value;
            }
        }

        /// <summary>
        /// Cdi
        /// </summary>
        [DataMember(Name = "cdi")]
        public string Cdi
        {
            get { return _Cdi; }
            set
            {
                if (_Cdi == value)
                    return;
                _Cdi = value;
            }
        }

        /// <summary>
        /// Ref
        /// </summary>
        [DataMember(Name = "ref")]
        public string Ref
        {
            get { return _Ref; }
            set
            {
                // Ref is serialized under the name "ref", a reserved word in C# but an ordinary
                // name in the contract.
                if (_Ref == value)
                    return;
                _Ref = value;
            }
        }

        /// <summary>
        /// Regl
        /// </summary>
        [DataMember(Name = "regl")]
        public string Regl
        {
            get { return _Regl; }
            set
            {
                if (_Regl == value)
                    return;
                _Regl = value;
            }
        }

        /// <summary>
        /// BqeCode
        /// </summary>
        [DataMember(Name = "bqeCode")]
        public int BqeCode
        {
            get { return _BqeCode; }
            set
            {
                // Same int guard as Id; assigning 0 to a fresh object leaves the field as it was.
                if (_BqeCode == value)
                    return;
                _BqeCode = value;
            }
        }

        /// <summary>
        /// CptCode
        /// </summary>
        [DataMember(Name = "cptCode")]
        public string CptCode
        {
            get { return _CptCode; }
            set
            {
                // CptCode is a string, unlike the int BqeCode, so an account code keeps any
                // leading zeros or letters.
                if (_CptCode == value)
                    return;
                _CptCode = value;
            }
        }

        /// <summary>
        /// Profession
        /// </summary>
        [DataMember(Name = "profession")]
        public string Profession
        {
            get { return _Profession; }
            set
            {
                if (_Profession == value)
                    return;
                _Profession = value;
            }
        }

        /// <summary>
        /// Prénom
        /// </summary>
        [DataMember(Name = "prenom")]
        public string Prenom
        {
            get { return _Prenom; }
            set
            {
                // Prenom is held apart from Rs; nothing here joins them into one display name.
                if (_Prenom == value)
                    return;
                _Prenom = value;
            }
        }

        /// <summary>
        /// Adresse email
        /// </summary>
        [DataMember(Name = "adrEmail")]
        public string AdrEmail
        {
            get { return _AdrEmail; }
            set
            {
                // AdrEmail is not format-checked; any string, empty or null, is accepted.
                if (_AdrEmail == value)
                    return;
                _AdrEmail = value;
            }
        }

        /// <summary>
        /// Pays
        /// </summary>
        [DataMember(Name = "pays")]
        public string Pays
        {
            get { return _Pays; }
            set
            {
                // Pays is free text here; no list of allowed values is applied.
                if (_Pays == value)
                    return;
                _Pays = value;
            }
        }

        /// <summary>
        /// ZoneOcr
        /// </summary>
        [DataMember(Name = "zoneOcr")]
        public string ZoneOcr
        {
            get { return _ZoneOcr; }
            set
            {
                // ZoneOcr is stored and serialized as an opaque string.
                if (_ZoneOcr == value)
                    return;
                _ZoneOcr = value;
            }
        }

        /// <summary>
        /// Titre
        /// </summary>
        [DataMember(Name = "titre")]
        public string Titre
        {
            get { return _Titre; }
            set
            {
                // Titre is declared last, but on the wire its position follows the alphabetical
                // order of names: after tel and before zoneOcr.
                if (_Titre == value)
                    return;
                _Titre = value;
            }
        }

        #endregion
    }
}

/*
 * Holds nineteen values, an int Id, an int TierCode, two DateTime values and fifteen strings, as a
 * data contract serialized through its public properties. Each property is a pass-through to its
 * own field behind an unchanged-value guard. The class has no validation, derived values or
 * call-order rules, and a member never assigned is sent with its type default.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// Payloads are qualified by this contract namespace, not by the CLR namespace, so only a
    /// change to this string alters what peers must match. ClassInterfaceType.None leaves COM
    /// clients with IBanque as their only view of the members.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Banque : IBanque
    {
        #region Membres

        /// <summary>
        /// Unset strings are null, unset ints 0, unset DateTime fields DateTime.MinValue, and a
        /// deserialized payload missing a member keeps that default.
        /// </summary>
        int _Id;
        string _Lib;
        string _Dom;
        string _Etab;
        string _Guichet;
        string _Cpt;
        string _Regl;
        /// <summary>
        /// TierCode is an int, so 0 is both the default and a possible real value. Code reading it
        /// cannot tell whether it was ever set.
        /// </summary>
        int _TierCode;
        string _NumVoie;
        string _NatVoie;
        string _Hameau;
        string _Cplt;
        string _Postal;
        string _Bureau;
        /// <summary>
        /// Iban and Swift are plain strings. This class applies no length, character or checksum
        /// rule, so any text, including null or empty, is stored and serialized as given.
        /// </summary>
        string _Iban;
        string _Swift;
        string _Rum;
        /// <summary>
        /// No relation between DateRum and DateFrst is enforced here. Each accepts any DateTime
        /// independently of the other.
        /// </summary>
        DateTime _DateRum;
        DateTime _DateFrst;

        #endregion

        /// <summary>
        /// The wire name comes from Name. The property can be renamed freely, but the Name string
        /// must stay as peers expect it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                // When the value is unchanged, the setter returns before assigning. For ints and
                // strings, == compares value and content, so a second assignment of 42 or of an
                // equal string does nothing.
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "lib")]
        public string Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value)
                    return;

                _Lib = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "dom")]
        public string Dom
        {
            get { return _Dom; }
            set
            {
                if (_Dom == value)
                    return;

                _Dom = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "etab")]
        public string Etab
        {
            get { return _Etab; }
            set
            {
                if (_Etab == value)
                    return;

                _Etab = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "guichet")]
        public string Guichet
        {
            get { return _Guichet; }
            set
            {
                if (_Guichet == value)
                    return;

                _Guichet = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "cpt")]
        public string Cpt
        {
            get { return _Cpt; }
            set
            {
                if (_Cpt == value)
                    return;

                _Cpt = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "regl")]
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

        [System.Runtime.Serialization.DataMember(Name = "tierCode")]
        public int TierCode
        {
            get { return _TierCode; }
            set
            {
                if (_TierCode == value)
                    return;

                _TierCode = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "numVoie")]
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

        [System.Runtime.Serialization.DataMember(Name = "natVoie")]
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

        [System.Runtime.Serialization.DataMember(Name = "hameau")]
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

        [System.Runtime.Serialization.DataMember(Name = "cplt")]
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

        [System.Runtime.Serialization.DataMember(Name = "postal")]
        public string Postal
        {
            get { return _Postal; }
            set
            {
                if (_Postal == value)
                    return;

                _Postal = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "bureau")]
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

        [System.Runtime.Serialization.DataMember(Name = "iban")]
        public string Iban
        {
            get { return _Iban; }
            set
            {
                if (_Iban == value)
                    return;

                _Iban = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "swift")]
        public string Swift
        {
            get { return _Swift; }
            set
            {
                if (_Swift == value)
                    return;

                _Swift = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "rum")]
        public string Rum
        {
            get { return _Rum; }
            set
            {
                if (_Rum == value)
                    return;

                _Rum = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "dateRum")]
        public DateTime DateRum
        {
            get { return _DateRum; }
            set
            {
                // DateTime equality ignores Kind. Assigning a value that differs from the stored
                // one only in Kind is skipped, and the old Kind remains.
                if (_DateRum == value)
                    return;

                _DateRum = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "dateFrst")]
        public DateTime DateFrst
        {
            get { return _DateFrst; }
            set
            {
                if (_DateFrst == value)
                    return;

                _DateFrst = value;
            }
        }
    }
}

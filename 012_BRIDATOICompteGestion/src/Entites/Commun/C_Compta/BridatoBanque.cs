/*
 * Carries twenty values, thirteen strings, three ints, two doubles and two DateTime values, as a
 * data contract serialized through its public properties. Each property reads and writes one
 * private field, and its setter returns early when nothing changes. There is no computed state, no
 * check across members and no required call order. Members never assigned are serialized with
 * their type defaults.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// Peers match this contract namespace string, which is independent of the CLR namespace. With
    /// ClassInterfaceType.None, COM reaches the members through IBridatoBanque only.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class BridatoBanque : IBridatoBanque
    {
        #region Membres

        /// <summary>
        /// Defaults apply to anything unset or absent from a payload: null for strings, 0 for ints
        /// and doubles, and DateTime.MinValue for the two DateTime fields.
        /// </summary>
        int _Id;
        string _Bqcpt;
        string _Bqrib;
        string _Bqban;
        string _Bqgui;
        string _Iban;
        string _Swift;
        string _DosCode;
        string _Jnl;
        string _Cpt;
        /// <summary>
        /// Perd is a DateTime while Perf is a string. Code moving values between them has to
        /// convert explicitly, and the string side is never checked.
        /// </summary>
        DateTime _Perd;
        string _Perf;
        /// <summary>
        /// The doubles are serialized as numbers by the serializer, so their text form does not
        /// depend on the host culture.
        /// </summary>
        double _Sldd;
        double _Sldf;
        DateTime _Transfert;
        string _Nomfic;
        string _Contenu;
        int _Avanc;
        int _CodeReplica;
        string _CabCode;

        #endregion

        /// <summary>
        /// Only the Name argument reaches the wire, so renaming the property is safe for peers but
        /// editing Name is not.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                // An unchanged value returns before assignment. Ints compare by value and strings
                // by content.
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "bqcpt")]
        public string Bqcpt
        {
            get { return _Bqcpt; }
            set
            {
                if (_Bqcpt == value)
                    return;

                _Bqcpt = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "bqrib")]
        public string Bqrib
        {
            get { return _Bqrib; }
            set
            {
                if (_Bqrib == value)
                    return;

                _Bqrib = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "bqban")]
        public string Bqban
        {
            get { return _Bqban; }
            set
            {
                if (_Bqban == value)
                    return;

                _Bqban = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "bqgui")]
        public string Bqgui
        {
            get { return _Bqgui; }
            set
            {
                if (_Bqgui == value)
                    return;

                _Bqgui = value;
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

        [System.Runtime.Serialization.DataMember(Name = "dosCode")]
        public string DosCode
        {
            get { return _DosCode; }
            set
            {
                if (_DosCode == value)
                    return;

                _DosCode = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "jnl")]
        public string Jnl
        {
            get { return _Jnl; }
            set
            {
                if (_Jnl == value)
                    return;

                _Jnl = value;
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

        [System.Runtime.Serialization.DataMember(Name = "perd")]
        public DateTime Perd
        {
            get { return _Perd; }
            set
            {
                if (_Perd == value)
                    return;

                _Perd = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "perf")]
        public string Perf
        {
            get { return _Perf; }
            set
            {
                if (_Perf == value)
                    return;

                _Perf = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "sldd")]
        public double Sldd
        {
            get { return _Sldd; }
            set
            {
                // The double guard uses exact ==. For example, 0.1 + 0.2 and 0.3 differ in the
                // last bit, so the new value is stored. NaN never equals itself, so assigning NaN
                // always writes it.
                if (_Sldd == value)
                    return;

                _Sldd = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "sldf")]
        public double Sldf
        {
            get { return _Sldf; }
            set
            {
                if (_Sldf == value)
                    return;

                _Sldf = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "transfert")]
        public DateTime Transfert
        {
            get { return _Transfert; }
            set
            {
                if (_Transfert == value)
                    return;

                _Transfert = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "nomfic")]
        public string Nomfic
        {
            get { return _Nomfic; }
            set
            {
                if (_Nomfic == value)
                    return;

                _Nomfic = value;
            }
        }

        /// <summary>
        /// Contenu accepts a string of any length, or null, with no check in this class.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "contenu")]
        public string Contenu
        {
            get { return _Contenu; }
            set
            {
                if (_Contenu == value)
                    return;

                _Contenu = value;
            }
        }

        /// <summary>
        /// Avanc and CodeReplica take any int, negatives included, and 0 doubles as both default
        /// and real value.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "avanc")]
        public int Avanc
        {
            get { return _Avanc; }
            set
            {
                if (_Avanc == value)
                    return;

                _Avanc = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "codeReplica")]
        public int CodeReplica
        {
            get { return _CodeReplica; }
            set
            {
                if (_CodeReplica == value)
                    return;

                _CodeReplica = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "cabCode")]
        public string CabCode
        {
            get { return _CabCode; }
            set
            {
                if (_CabCode == value)
                    return;

                _CabCode = value;
            }
        }
    }
}

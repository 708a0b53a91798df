/*
 * Carries fifteen values, ten strings, three DateTime values and two ints, as a data contract that
 * DataContractSerializer reads and writes through the public properties. Each property wraps one
 * private field, and its setter returns early when the incoming value equals the stored one.
 * Nothing is computed, validated or shared between members, and no call order is needed: any
 * property may be set at any time, and a member never set keeps its type default.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// The contract namespace string is separate from the CLR namespace. Serialized payloads are
    /// qualified by the string, so changing it breaks peers that still expect the old one, while
    /// moving the class to another CLR namespace does not. With ClassInterfaceType.None, COM sees
    /// no generated class interface, so COM clients reach these members only through
    /// IArchivageAdnCompta.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ArchivageAdnCompta : IArchivageAdnCompta
    {
        #region Membres

        /// <summary>
        /// Strings start as null, ints as 0 and DateTime fields as DateTime.MinValue. A payload
        /// that omits a member leaves its field at that default, so a received 0 or null cannot be
        /// told apart from a value never sent.
        /// </summary>
        int _Id;
        string _CabCode;
        string _DosCode;
        string _ColCode;
        DateTime _DebutEx;
        DateTime _FinEx;
        DateTime _DateGen;
        string _Acs;
        string _Acsmem;
        string _Ars;
        string _Arsmem;
        string _Adsnum;
        string _Num;
        string _NomFichier;
        int _JdcPrepare;

        #endregion

        /// <summary>
        /// Peers see the DataMember Name, not the property name. Renaming the property is invisible
        /// on the wire, but editing the Name string is a contract change.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                // The guard skips the assignment when the value is unchanged. Strings compare by
                // content with ==, so an equal string held in another instance is not stored. Any
                // logic added after the guard would run only on real changes.
                if (_Id == value)
                    return;

                _Id = value;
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

        [System.Runtime.Serialization.DataMember(Name = "colCode")]
        public string ColCode
        {
            get { return _ColCode; }
            set
            {
                if (_ColCode == value)
                    return;

                _ColCode = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "debutEx")]
        public DateTime DebutEx
        {
            get { return _DebutEx; }
            set
            {
                // DateTime == compares ticks and ignores Kind. A new value with the same ticks but
                // a different Kind therefore hits the guard, and the stored Kind is kept. For
                // example, Utc replacing an equal-tick Local value leaves Local.
                if (_DebutEx == value)
                    return;

                _DebutEx = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "finEx")]
        public DateTime FinEx
        {
            get { return _FinEx; }
            set
            {
                if (_FinEx == value)
                    return;

                _FinEx = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "dateGen")]
        public DateTime DateGen
        {
            get { return _DateGen; }
            set
            {
                if (_DateGen == value)
                    return;

                _DateGen = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "acs")]
        public string Acs
        {
            get { return _Acs; }
            set
            {
                if (_Acs == value)
                    return;

                _Acs = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "acsmem")]
        public string Acsmem
        {
            get { return _Acsmem; }
            set
            {
                if (_Acsmem == value)
                    return;

                _Acsmem = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "ars")]
        public string Ars
        {
            get { return _Ars; }
            set
            {
                if (_Ars == value)
                    return;

                _Ars = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "arsmem")]
        public string Arsmem
        {
            get { return _Arsmem; }
            set
            {
                if (_Arsmem == value)
                    return;

                _Arsmem = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "adsnum")]
        public string Adsnum
        {
            get { return _Adsnum; }
            set
            {
                if (_Adsnum == value)
                    return;

                _Adsnum = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "num")]
        public string Num
        {
            get { return _Num; }
            set
            {
                if (_Num == value)
                    return;

                _Num = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "nomFichier")]
        public string NomFichier
        {
            get { return _NomFichier; }
            set
            {
                if (_NomFichier == value)
                    return;

                _NomFichier = value;
            }
        }

        /// <summary>
        /// Any int is accepted, negatives included, and sent as is.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "jdcPrepare")]
        public int JdcPrepare
        {
            get { return _JdcPrepare; }
            set
            {
                if (_JdcPrepare == value)
                    return;

                _JdcPrepare = value;
            }
        }
    }
}

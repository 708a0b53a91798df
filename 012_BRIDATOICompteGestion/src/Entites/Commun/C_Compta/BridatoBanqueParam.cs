/*
 * Holds thirteen values as a data contract. Three of them, Mt, JourMin and JourMax, are nullable
 * and cross the wire only through the string properties MtStr, JourMinStr and JourMaxStr. Those
 * string properties read and write the same private fields as their typed counterparts, so either
 * side can be used and both always agree. The string setters bypass the unchanged-value guard,
 * parse their input, turn null or empty text into null, and let parse errors escape as exceptions,
 * including during deserialization. Every other member is a plain guarded pass-through.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// Elements are qualified by this contract namespace string rather than the CLR namespace. With
    /// ClassInterfaceType.None, COM callers see only IBridatoBanqueParam.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class BridatoBanqueParam : IBridatoBanqueParam
    {
        #region Membres

        int _Id;
        string _Lib;
        /// <summary>
        /// The nullable fields start as null, which the Str properties send as an empty string. The
        /// other fields take their type defaults.
        /// </summary>
        double? _Mt;
        string _Dr;
        string _Cpt;
        int? _JourMin;
        int? _JourMax;
        double _Tolerance;
        string _LibEcr;
        string _BridatoCodeOpe;
        int _RegCode;
        string _RegParam;
        string _Jnl;

        #endregion

        [System.Runtime.Serialization.DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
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

        /// <summary>
        /// Mt has no DataMember, so the serializer never touches it. Its value goes out and comes
        /// back through MtStr. The lifted == treats null equal to null, so assigning null twice
        /// does nothing.
        /// </summary>
        public double? Mt
        {
            get { return _Mt; }
            set
            {
                if (_Mt == value)
                    return;

                _Mt = value;
            }
        }

        /// <summary>
        /// Null Mt is written as an empty string and read back as null. For example, 1234.5 is
        /// written as "1234.5", and that text parses back through the invariant branch.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "mtStr")]
        public string MtStr
        {
            // The amount is written with the invariant culture and read with it first, then with
            // the current culture, so it reads back the same whatever the hosts' cultures.
            get { return (_Mt.HasValue) ? _Mt.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : ""; }
            // NumberStyles.Float accepts a sign, a decimal point and an exponent but no group
            // separator. So "-1e3" gives -1000 on the first try. On failure, double.Parse uses the
            // current culture with styles that do allow group separators. Under that fallback,
            // "12,5" becomes 12.5 with a comma-decimal culture but 125 with a comma-grouping one.
            // Text neither parse accepts throws FormatException out of the setter.
            set { double d; _Mt = (!string.IsNullOrEmpty(value)) ? (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : double.Parse(value)) : (double?)null; }
        }

        [System.Runtime.Serialization.DataMember(Name = "dr")]
        public string Dr
        {
            get { return _Dr; }
            set
            {
                if (_Dr == value)
                    return;

                _Dr = value;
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

        /// <summary>
        /// JourMin and JourMax are not compared here, so a minimum above the maximum is stored as
        /// given.
        /// </summary>
        public int? JourMin
        {
            get { return _JourMin; }
            set
            {
                if (_JourMin == value)
                    return;

                _JourMin = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "jourMinStr")]
        public string JourMinStr
        {
            // An absent value is written as an empty string, and a present one through
            // int.ToString with the current culture.
            get { return (_JourMin.HasValue) ? _JourMin.ToString() : ""; }
            // Only null or empty maps to null. Whitespace-only text or "3.0" throws
            // FormatException, and "99999999999" throws OverflowException, since int.Parse is
            // called directly. "7" gives 7.
            set { _JourMin = (!string.IsNullOrEmpty(value)) ? int.Parse(value) : (int?)null; }
        }

        public int? JourMax
        {
            get { return _JourMax; }
            set
            {
                if (_JourMax == value)
                    return;

                _JourMax = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "jourMaxStr")]
        public string JourMaxStr
        {
            get { return (_JourMax.HasValue) ? _JourMax.ToString() : ""; }
            // Same parsing as JourMinStr, applied to JourMax, and it likewise writes the field
            // without the guard.
            set { _JourMax = (!string.IsNullOrEmpty(value)) ? int.Parse(value) : (int?)null; }
        }

        /// <summary>
        /// Tolerance is a non-nullable double sent directly as a number, so it defaults to 0 and
        /// cannot express "not set".
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "tolerance")]
        public double Tolerance
        {
            get { return _Tolerance; }
            set
            {
                // The guard uses exact double ==, so NaN is always reassigned and values differing
                // in the last bit are treated as changes.
                if (_Tolerance == value)
                    return;

                _Tolerance = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "libEcr")]
        public string LibEcr
        {
            get { return _LibEcr; }
            set
            {
                if (_LibEcr == value)
                    return;

                _LibEcr = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "bridatoCodeOpe")]
        public string BridatoCodeOpe
        {
            get { return _BridatoCodeOpe; }
            set
            {
                if (_BridatoCodeOpe == value)
                    return;

                _BridatoCodeOpe = value;
            }
        }

        /// <summary>
        /// RegCode is a plain int whose 0 default cannot be told apart from a real 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "regCode")]
        public int RegCode
        {
            get { return _RegCode; }
            set
            {
                if (_RegCode == value)
                    return;

                _RegCode = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "regParam")]
        public string RegParam
        {
            get { return _RegParam; }
            set
            {
                if (_RegParam == value)
                    return;

                _RegParam = value;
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
    }
}

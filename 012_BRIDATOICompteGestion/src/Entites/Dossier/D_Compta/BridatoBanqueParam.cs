/*
 * Holds one parameter record for the bank module as a data contract: Id, Lib, an optional amount
 * Mt, Dr, Cpt, a JourMin and JourMax pair, Tolerance, LibEcr, BridatoCodeOpe, RegCode, RegParam
 * and Jnl. Mt has no DataMember of its own. It crosses serialization only as the string MtStr,
 * which writes it with the invariant culture and reads it back through ParseMt. The other
 * properties use the compare-then-assign setter, and the nullable Mt setter treats null and zero
 * as different values.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BridatoBanqueParam : IBridatoBanqueParam
    {
        private int _Id;
        [DataMember(Name = "id")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id == value))
                {
                    return;
                }
                this._Id = value;
            }
        }
        private string _Lib;
        [DataMember(Name = "lib")]
        public string Lib
        {
            get
            {
                return this._Lib;
            }
            set
            {
                if ((this._Lib == value))
                {
                    return;
                }
                this._Lib = value;
            }
        }
        /// <summary>
        /// Null means no amount. This is the only numeric member that can be absent; the others
        /// fall back to 0.
        /// </summary>
        private Nullable<double> _Mt;
        public Nullable<double> Mt
        {
            get
            {
                return this._Mt;
            }
            set
            {
                // Both HasValue and GetValueOrDefault must match for an early return. Null over
                // null returns early, 0 over null is stored because HasValue differs, and 2.5 over
                // 2.5 returns early.
                Nullable<double> _ancienneValeur = this._Mt;
                Nullable<double> _nouvelleValeur = value;
                if ((((_ancienneValeur.GetValueOrDefault() == _nouvelleValeur.GetValueOrDefault())
                            && (_ancienneValeur.HasValue == _nouvelleValeur.HasValue))))
                {
                    return;
                }
                this._Mt = value;
            }
        }
        /// <summary>
        /// Empty string stands for null. Output uses the invariant culture, e.g. 12.5 reads
        /// "12.5".
        /// </summary>
        [DataMember(Name = "mtStr")]
        public string MtStr
        {
            get
            {
                // The getter writes with the invariant culture and ParseMt tries the invariant
                // culture first. So text produced here passes the first parse whatever the current
                // culture is.
                if ((this._Mt == null))
                {
                    return "";
                }
                return this._Mt.Value.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // Null or empty clears the amount; anything else is read with the invariant
                // culture first, then with the current culture, and no equality check runs
                // before storing.
                this._Mt = System.String.IsNullOrEmpty(value) ? (new Nullable<double>()) : ParseMt(value);
                return;
            }
        }
        /// <summary>
        /// First tries the invariant culture with NumberStyles.Float, which accepts a sign, a dot
        /// decimal point, an exponent and surrounding white space, but no group separator. So "1,5"
        /// fails there and falls through to double.Parse with the current culture and its default
        /// styles, which do allow group separators. Under fr-FR that gives 1.5; under en-US the
        /// comma is read as a thousands separator and gives 15. Text that neither parse accepts
        /// throws FormatException out of the MtStr setter before any store, so Mt keeps its old
        /// value.
        /// </summary>
        private static double ParseMt(string value)
        {
            double result;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return double.Parse(value);
        }
        private string _Dr;
        [DataMember(Name = "dr")]
        public string Dr
        {
            get
            {
                return this._Dr;
            }
            set
            {
                if ((this._Dr == value))
                {
                    return;
                }
                this._Dr = value;
            }
        }
        private string _Cpt;
        [DataMember(Name = "cpt")]
        public string Cpt
        {
            get
            {
                return this._Cpt;
            }
            set
            {
                if ((this._Cpt == value))
                {
                    return;
                }
                this._Cpt = value;
            }
        }
        /// <summary>
        /// JourMin and JourMax are stored separately; nothing checks that JourMin does not exceed
        /// JourMax.
        /// </summary>
        private int _JourMin;
        [DataMember(Name = "jourMin")]
        public int JourMin
        {
            get
            {
                return this._JourMin;
            }
            set
            {
                if ((this._JourMin == value))
                {
                    return;
                }
                this._JourMin = value;
            }
        }
        private int _JourMax;
        [DataMember(Name = "jourMax")]
        public int JourMax
        {
            get
            {
                return this._JourMax;
            }
            set
            {
                if ((this._JourMax == value))
                {
                    return;
                }
                this._JourMax = value;
            }
        }
        /// <summary>
        /// A plain double with no range check; negative values and NaN are stored as given.
        /// </summary>
        private double _Tolerance;
        [DataMember(Name = "tolerance")]
        public double Tolerance
        {
            get
            {
                return this._Tolerance;
            }
            set
            {
                if ((this._Tolerance == value))
                {
                    return;
                }
                this._Tolerance = value;
            }
        }
        private string _LibEcr;
        [DataMember(Name = "libEcr")]
        public string LibEcr
        {
            get
            {
                return this._LibEcr;
            }
            set
            {
                if ((this._LibEcr == value))
                {
                    return;
                }
                this._LibEcr = value;
            }
        }
        private string _BridatoCodeOpe;
        [DataMember(Name = "bridatoCodeOpe")]
        public string BridatoCodeOpe
        {
            get
            {
                return this._BridatoCodeOpe;
            }
            set
            {
                if ((this._BridatoCodeOpe == value))
                {
                    return;
                }
                this._BridatoCodeOpe = value;
            }
        }
        private int _RegCode;
        [DataMember(Name = "regCode")]
        public int RegCode
        {
            get
            {
                return this._RegCode;
            }
            set
            {
                if ((this._RegCode == value))
                {
                    return;
                }
                this._RegCode = value;
            }
        }
        private string _RegParam;
        [DataMember(Name = "regParam")]
        public string RegParam
        {
            get
            {
                return this._RegParam;
            }
            set
            {
                if ((this._RegParam == value))
                {
                    return;
                }
                this._RegParam = value;
            }
        }
        private string _Jnl;
        [DataMember(Name = "jnl")]
        public string Jnl
        {
            get
            {
                return this._Jnl;
            }
            set
            {
                if ((this._Jnl == value))
                {
                    return;
                }
                this._Jnl = value;
            }
        }
    }
}

/*
 * Carries one line made of an Id, two integer codes (DivCode, AssCode), several double amounts, a
 * double Nbpart and four bools, all as serializable properties without logic. The names group the
 * amounts with bools: MtSaisi with MtZero, MtRsi and MtRsiSaisi with RsiZero, and MtIcc and
 * MtIccSaisi with IccZero. Nothing in the class links a flag to its amounts, so keeping them
 * consistent is up to the code that fills the record. Setters store the value unless it equals the
 * stored one.
 */
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LigneDividende : ILigneDividende
    {
        #region PropertyMembers
        int _Id;
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;
                _Id = value;
            }
        }
        /// <summary>
        /// DivCode and AssCode default to 0 when absent from deserialized input, since
        /// DataContractSerializer leaves missing members at their default.
        /// </summary>
        int _DivCode;
        [DataMember(Name = "divCode")]
        public int DivCode
        {
            get { return _DivCode; }
            set
            {
                if (_DivCode == value) return;
                _DivCode = value;
            }
        }
        int _AssCode;
        [DataMember(Name = "assCode")]
        public int AssCode
        {
            get { return _AssCode; }
            set
            {
                if (_AssCode == value) return;
                _AssCode = value;
            }
        }
        double _MtSaisi;
        [DataMember(Name = "mtSaisi")]
        public double MtSaisi
        {
            get { return _MtSaisi; }
            set
            {
                // The guard compares doubles with ==, so NaN is re-stored every time and -0.0 over
                // 0.0 leaves the stored positive zero. Every amount in this class follows that
                // rule.
                if (_MtSaisi == value) return;
                _MtSaisi = value;
            }
        }
        double _MtRsi;
        [DataMember(Name = "mtRsi")]
        public double MtRsi
        {
            get { return _MtRsi; }
            set
            {
                if (_MtRsi == value) return;
                _MtRsi = value;
            }
        }
        double _PrlvCptCourant;
        [DataMember(Name = "prlvCptCourant")]
        public double PrlvCptCourant
        {
            get { return _PrlvCptCourant; }
            set
            {
                if (_PrlvCptCourant == value) return;
                _PrlvCptCourant = value;
            }
        }
        /// <summary>
        /// MtZero is stored independently of MtSaisi: setting one does not change the other, and a
        /// record with MtZero true and a non-zero MtSaisi can exist.
        /// </summary>
        bool _MtZero;
        [DataMember(Name = "mtZero")]
        public bool MtZero
        {
            get { return _MtZero; }
            set
            {
                if (_MtZero == value) return;
                _MtZero = value;
            }
        }
        double _MtIccSaisi;
        [DataMember(Name = "mtIccSaisi")]
        public double MtIccSaisi
        {
            get { return _MtIccSaisi; }
            set
            {
                if (_MtIccSaisi == value) return;
                _MtIccSaisi = value;
            }
        }
        double _MtIcc;
        [DataMember(Name = "mtIcc")]
        public double MtIcc
        {
            get { return _MtIcc; }
            set
            {
                if (_MtIcc == value) return;
                _MtIcc = value;
            }
        }
        bool _IccZero;
        [DataMember(Name = "iccZero")]
        public bool IccZero
        {
            get { return _IccZero; }
            set
            {
                if (_IccZero == value) return;
                _IccZero = value;
            }
        }
        /// <summary>
        /// Nbpart is a double, not an int, so fractional values such as 2.5 are accepted, and no
        /// range check stops zero or negative values.
        /// </summary>
        double _Nbpart;
        [DataMember(Name = "nbpart")]
        public double Nbpart
        {
            get { return _Nbpart; }
            set
            {
                if (_Nbpart == value) return;
                _Nbpart = value;
            }
        }
        double _MtRsiSaisi;
        [DataMember(Name = "mtRsiSaisi")]
        public double MtRsiSaisi
        {
            get { return _MtRsiSaisi; }
            set
            {
                if (_MtRsiSaisi == value) return;
                _MtRsiSaisi = value;
            }
        }
        bool _RsiZero;
        [DataMember(Name = "rsiZero")]
        public bool RsiZero
        {
            get { return _RsiZero; }
            set
            {
                if (_RsiZero == value) return;
                _RsiZero = value;
            }
        }
        /// <summary>
        /// AssInfoRsi is a plain int and ErrCalcRsi a plain bool. The class sets neither itself, so
        /// they hold only what the filling code or deserialized data assigns, defaulting to 0 and
        /// false.
        /// </summary>
        int _AssInfoRsi;
        [DataMember(Name = "assInfoRsi")]
        public int AssInfoRsi
        {
            get { return _AssInfoRsi; }
            set
            {
                if (_AssInfoRsi == value) return;
                _AssInfoRsi = value;
            }
        }
        bool _ErrCalcRsi;
        [DataMember(Name = "errCalcRsi")]
        public bool ErrCalcRsi
        {
            get { return _ErrCalcRsi; }
            set
            {
                if (_ErrCalcRsi == value) return;
                _ErrCalcRsi = value;
            }
        }
        #endregion PropertyMembers
    }
}

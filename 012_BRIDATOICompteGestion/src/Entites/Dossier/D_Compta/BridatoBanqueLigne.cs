/*
 * Holds one bank line as a data contract with Id, Lot, Ordre, BridatoCode, Cpt, Dat, Pie, Lib,
 * Deb, Cre and Nat. It also has Libcpt, CperCode, Ope, Regl, Note and LeCode, and a second group
 * Datm, Piem, Libm, Debm, Crem and Natm. The class has no methods. Each property is a private
 * field behind a setter that returns early when the new value equals the stored one under ==, and
 * otherwise assigns it. The two groups are stored side by side; no code here derives one from the
 * other or checks one against the other.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// There is no constructor, so until a value is assigned the int members hold 0, the doubles
    /// 0.0, the strings null, and Dat and Datm hold DateTime.MinValue. Members missing from
    /// incoming serialized data keep those defaults.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BridatoBanqueLigne : IBridatoBanqueLigne
    {
        /// <summary>
        /// Id, Lot and Ordre are plain ints with no range check; zero and negative values are
        /// stored like any other.
        /// </summary>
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
        private int _Lot;
        [DataMember(Name = "lot")]
        public int Lot
        {
            get
            {
                return this._Lot;
            }
            set
            {
                if ((this._Lot == value))
                {
                    return;
                }
                this._Lot = value;
            }
        }
        private int _Ordre;
        [DataMember(Name = "ordre")]
        public int Ordre
        {
            get
            {
                return this._Ordre;
            }
            set
            {
                if ((this._Ordre == value))
                {
                    return;
                }
                this._Ordre = value;
            }
        }
        /// <summary>
        /// Serialized as bridatoCode: the casing in the Name string, not the property name, is what
        /// appears in the output.
        /// </summary>
        private int _BridatoCode;
        [DataMember(Name = "bridatoCode")]
        public int BridatoCode
        {
            get
            {
                return this._BridatoCode;
            }
            set
            {
                if ((this._BridatoCode == value))
                {
                    return;
                }
                this._BridatoCode = value;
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
        /// DateTime == ignores Kind, so assigning the same ticks as Utc over a Local value keeps
        /// the Local one; Datm behaves the same way.
        /// </summary>
        private DateTime _Dat;
        [DataMember(Name = "dat")]
        public DateTime Dat
        {
            get
            {
                return this._Dat;
            }
            set
            {
                if ((this._Dat == value))
                {
                    return;
                }
                this._Dat = value;
            }
        }
        private string _Pie;
        [DataMember(Name = "pie")]
        public string Pie
        {
            get
            {
                return this._Pie;
            }
            set
            {
                if ((this._Pie == value))
                {
                    return;
                }
                this._Pie = value;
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
        /// Deb and Cre are independent doubles, and no setter looks at the other one. A line may
        /// therefore carry both, neither or negative amounts. Because 0.0 and -0.0 compare equal,
        /// whichever was assigned first stays.
        /// </summary>
        private double _Deb;
        [DataMember(Name = "deb")]
        public double Deb
        {
            get
            {
                return this._Deb;
            }
            set
            {
                if ((this._Deb == value))
                {
                    return;
                }
                this._Deb = value;
            }
        }
        private double _Cre;
        [DataMember(Name = "cre")]
        public double Cre
        {
            get
            {
                return this._Cre;
            }
            set
            {
                if ((this._Cre == value))
                {
                    return;
                }
                this._Cre = value;
            }
        }
        private string _Nat;
        [DataMember(Name = "nat")]
        public string Nat
        {
            get
            {
                return this._Nat;
            }
            set
            {
                if ((this._Nat == value))
                {
                    return;
                }
                this._Nat = value;
            }
        }
        /// <summary>
        /// Datm, Piem, Libm, Debm, Crem and Natm match Dat, Pie, Lib, Deb, Cre and Nat in type but
        /// are separate fields; assigning one group never changes the other.
        /// </summary>
        private DateTime _Datm;
        [DataMember(Name = "datm")]
        public DateTime Datm
        {
            get
            {
                return this._Datm;
            }
            set
            {
                if ((this._Datm == value))
                {
                    return;
                }
                this._Datm = value;
            }
        }
        private string _Piem;
        [DataMember(Name = "piem")]
        public string Piem
        {
            get
            {
                return this._Piem;
            }
            set
            {
                if ((this._Piem == value))
                {
                    return;
                }
                this._Piem = value;
            }
        }
        private string _Libm;
        [DataMember(Name = "libm")]
        public string Libm
        {
            get
            {
                return this._Libm;
            }
            set
            {
                if ((this._Libm == value))
                {
                    return;
                }
                this._Libm = value;
            }
        }
        /// <summary>
        /// As with Deb, NaN never compares equal to itself, so assigning NaN always reaches the
        /// store.
        /// </summary>
        private double _Debm;
        [DataMember(Name = "debm")]
        public double Debm
        {
            get
            {
                return this._Debm;
            }
            set
            {
                if ((this._Debm == value))
                {
                    return;
                }
                this._Debm = value;
            }
        }
        private double _Crem;
        [DataMember(Name = "crem")]
        public double Crem
        {
            get
            {
                return this._Crem;
            }
            set
            {
                if ((this._Crem == value))
                {
                    return;
                }
                this._Crem = value;
            }
        }
        private string _Natm;
        [DataMember(Name = "natm")]
        public string Natm
        {
            get
            {
                return this._Natm;
            }
            set
            {
                if ((this._Natm == value))
                {
                    return;
                }
                this._Natm = value;
            }
        }
        private string _Libcpt;
        [DataMember(Name = "libcpt")]
        public string Libcpt
        {
            get
            {
                return this._Libcpt;
            }
            set
            {
                if ((this._Libcpt == value))
                {
                    return;
                }
                this._Libcpt = value;
            }
        }
        /// <summary>
        /// CperCode and LeCode are ints serialized as cperCode and leCode; they stay 0 when absent
        /// from incoming data.
        /// </summary>
        private int _CperCode;
        [DataMember(Name = "cperCode")]
        public int CperCode
        {
            get
            {
                return this._CperCode;
            }
            set
            {
                if ((this._CperCode == value))
                {
                    return;
                }
                this._CperCode = value;
            }
        }
        private string _Ope;
        [DataMember(Name = "ope")]
        public string Ope
        {
            get
            {
                return this._Ope;
            }
            set
            {
                if ((this._Ope == value))
                {
                    return;
                }
                this._Ope = value;
            }
        }
        private string _Regl;
        [DataMember(Name = "regl")]
        public string Regl
        {
            get
            {
                return this._Regl;
            }
            set
            {
                if ((this._Regl == value))
                {
                    return;
                }
                this._Regl = value;
            }
        }
        /// <summary>
        /// Null over null, or an empty string over an empty string, returns early. Null over an
        /// empty string is stored, since == treats them as different.
        /// </summary>
        private string _Note;
        [DataMember(Name = "note")]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                if ((this._Note == value))
                {
                    return;
                }
                this._Note = value;
            }
        }
        private int _LeCode;
        [DataMember(Name = "leCode")]
        public int LeCode
        {
            get
            {
                return this._LeCode;
            }
            set
            {
                if ((this._LeCode == value))
                {
                    return;
                }
                this._LeCode = value;
            }
        }
    }
}

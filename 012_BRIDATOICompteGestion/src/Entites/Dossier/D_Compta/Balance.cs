/*
 * Holds one line of figures as a data contract implementing IBalance: string identifiers and codes
 * plus eight double amounts. The amounts are split into DebN/CreN, DebNp1/CreNp1 and their Rev
 * counterparts. The class performs no arithmetic: it neither computes a balance from debit and
 * credit nor keeps the Rev amounts consistent with the plain ones, so each double is stored
 * exactly as assigned. Values move in and out through the properties under the lower-case
 * DataMember names.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Balance : IBalance
    {
        #region Membres de IBalance

        /// <summary>
        /// Id is a string, unlike the int Id of Associe and Banque, so identifiers with letters or
        /// leading zeros are kept.
        /// </summary>
        private string _Id;

        [DataMember(Name = "id")]
        public string Id
        {
            get => this._Id;
            set
            {
                if (this._Id == value) return;
                 this._Id = value;
            }
        }

        private string _CptCateg;

        [DataMember(Name = "cptCateg")]
        public string CptCateg
        {
            get => this._CptCateg;
            set
            {
                if (this._CptCateg == value) return;
                 this._CptCateg = value;
            }
        }

        private string _Rev;

        [DataMember(Name = "rev")]
        public string Rev
        {
            get => this._Rev;
            set
            {
                if (this._Rev == value) return;
                 this._Rev = value;
            }
        }

        /// <summary>
        /// Amounts are doubles, so decimal fractions such as 0.1 are held as binary approximations.
        /// A sum of 0.1 + 0.2 computed before assignment is stored as 0.30000000000000004, and the
        /// equality guard compares those exact values.
        /// </summary>
        private double _DebN;

        [DataMember(Name = "debN")]
        public double DebN
        {
            get => this._DebN;
            set
            {
                // 0.0 and -0.0 compare equal, so the sign of a zero already stored is kept; NaN
                // never compares equal, so assigning NaN always writes.
                if (this._DebN == value) return;
                 this._DebN = value;
            }
        }

        private double _CreN;

        [DataMember(Name = "creN")]
        public double CreN
        {
            get => this._CreN;
            set
            {
                if (this._CreN == value) return;
                 this._CreN = value;
            }
        }

        /// <summary>
        /// The Np1 amounts are separate fields from the N amounts. Assigning DebN does not touch
        /// DebNp1, and no member derives one set from the other.
        /// </summary>
        private double _DebNp1;

        [DataMember(Name = "debNp1")]
        public double DebNp1
        {
            get => this._DebNp1;
            set
            {
                if (this._DebNp1 == value) return;
                 this._DebNp1 = value;
            }
        }

        private double _CreNp1;

        [DataMember(Name = "creNp1")]
        public double CreNp1
        {
            get => this._CreNp1;
            set
            {
                if (this._CreNp1 == value) return;
                 this._CreNp1 = value;
            }
        }

        private string _CycCode;

        [DataMember(Name = "cycCode")]
        public string CycCode
        {
            get => this._CycCode;
            set
            {
                if (this._CycCode == value) return;
                 this._CycCode = value;
            }
        }

        /// <summary>
        /// The Rev amounts repeat the four debit and credit members as an independent set of
        /// doubles.
        /// </summary>
        private double _DebNRev;

        [DataMember(Name = "debNRev")]
        public double DebNRev
        {
            get => this._DebNRev;
            set
            {
                if (this._DebNRev == value) return;
                 this._DebNRev = value;
            }
        }

        private double _CreNRev;

        [DataMember(Name = "creNRev")]
        public double CreNRev
        {
            get => this._CreNRev;
            set
            {
                if (this._CreNRev == value) return;
                 this._CreNRev = value;
            }
        }

        private double _DebNp1Rev;

        [DataMember(Name = "debNp1Rev")]
        public double DebNp1Rev
        {
            get => this._DebNp1Rev;
            set
            {
                if (this._DebNp1Rev == value) return;
                 this._DebNp1Rev = value;
            }
        }

        private double _CreNp1Rev;

        [DataMember(Name = "creNp1Rev")]
        public double CreNp1Rev
        {
            get => this._CreNp1Rev;
            set
            {
                if (this._CreNp1Rev == value) return;
                 this._CreNp1Rev = value;
            }
        }

        /// <summary>
        /// ColCodeRev and ColCodeSup, and their Np1 forms below, are plain strings; null, empty and
        /// whitespace are all distinct stored values.
        /// </summary>
        private string _ColCodeRev;

        [DataMember(Name = "colCodeRev")]
        public string ColCodeRev
        {
            get => this._ColCodeRev;
            set
            {
                if (this._ColCodeRev == value) return;
                 this._ColCodeRev = value;
            }
        }

        private string _ColCodeSup;

        [DataMember(Name = "colCodeSup")]
        public string ColCodeSup
        {
            get => this._ColCodeSup;
            set
            {
                if (this._ColCodeSup == value) return;
                 this._ColCodeSup = value;
            }
        }

        /// <summary>
        /// RevNp1 mirrors Rev as a string. Like Rev, it has no link to the double Rev amounts
        /// despite the shared name.
        /// </summary>
        private string _RevNp1;

        [DataMember(Name = "revNp1")]
        public string RevNp1
        {
            get => this._RevNp1;
            set
            {
                if (this._RevNp1 == value) return;
                 this._RevNp1 = value;
            }
        }

        private string _ColCodeRevNp1;

        [DataMember(Name = "colCodeRevNp1")]
        public string ColCodeRevNp1
        {
            get => this._ColCodeRevNp1;
            set
            {
                if (this._ColCodeRevNp1 == value) return;
                 this._ColCodeRevNp1 = value;
            }
        }

        private string _ColCodeSupNp1;

        [DataMember(Name = "colCodeSupNp1")]
        public string ColCodeSupNp1
        {
            get => this._ColCodeSupNp1;
            set
            {
                if (this._ColCodeSupNp1 == value) return;
                 this._ColCodeSupNp1 = value;
            }
        }

        #endregion

    }
}

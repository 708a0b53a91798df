/*
 * Carries a set of per-item settings as a data contract implementing IAvancement. Most members are
 * boolean flags, alongside a string Id, a string CptCode, an int DateBal, an int GedFiltre and a
 * string Collectif. The properties are independent: no setter reads or changes another member, so
 * any combination of flags is stored as given and no rule between them is enforced here.
 * Serialization goes through the properties under the lower-case DataMember names, with unset
 * flags written as false.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The contract namespace is shared with the other entities of this folder. Together with each
    /// Name, it fixes the wire format, so altering either string breaks reading of existing
    /// payloads.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Avancement : IAvancement
    {
        #region Membres de IAvancement

        /// <summary>
        /// Id is a string here, so an empty string and null are distinct values; the setter stores
        /// a switch from one to the other because they do not compare equal.
        /// </summary>
        private string _Id;

        [DataMember(Name = "id")]
        public string Id
        {
            get => this._Id;
            // Return early when equal, then assign, as in every setter here. No notification
            // follows, so callers observe only the stored value.
            set
            {
                if (this._Id == value) return;
                 this._Id = value;
            }
        }

        private string _CptCode;

        [DataMember(Name = "cptCode")]
        public string CptCode
        {
            get => this._CptCode;
            set
            {
                if (this._CptCode == value) return;
                 this._CptCode = value;
            }
        }

        /// <summary>
        /// DateBal is stored as an int rather than a DateTime, so no calendar check happens on
        /// assignment; any int, including 0 or a negative number, is accepted.
        /// </summary>
        private int _DateBal;

        [DataMember(Name = "dateBal")]
        public int DateBal
        {
            get => this._DateBal;
            set
            {
                if (this._DateBal == value) return;
                 this._DateBal = value;
            }
        }

        /// <summary>
        /// Like every bool member in this class, it defaults to false. A payload missing the
        /// element leaves it false because IsRequired is not set.
        /// </summary>
        private bool _CptSolde;

        [DataMember(Name = "cptSolde")]
        public bool CptSolde
        {
            get => this._CptSolde;
            set
            {
                if (this._CptSolde == value) return;
                 this._CptSolde = value;
            }
        }

        private bool _CptRev;

        [DataMember(Name = "cptRev")]
        public bool CptRev
        {
            get => this._CptRev;
            set
            {
                if (this._CptRev == value) return;
                 this._CptRev = value;
            }
        }

        private bool _CptSuper;

        [DataMember(Name = "cptSuper")]
        public bool CptSuper
        {
            get => this._CptSuper;
            set
            {
                if (this._CptSuper == value) return;
                 this._CptSuper = value;
            }
        }

        private bool _Avance;

        [DataMember(Name = "avance")]
        public bool Avance
        {
            get => this._Avance;
            set
            {
                if (this._Avance == value) return;
                 this._Avance = value;
            }
        }

        private bool _GrQuest;

        [DataMember(Name = "grQuest")]
        public bool GrQuest
        {
            get => this._GrQuest;
            set
            {
                if (this._GrQuest == value) return;
                 this._GrQuest = value;
            }
        }

        private bool _Lettrage;

        [DataMember(Name = "lettrage")]
        public bool Lettrage
        {
            get => this._Lettrage;
            set
            {
                if (this._Lettrage == value) return;
                 this._Lettrage = value;
            }
        }

        private bool _ArreterDateRev;

        [DataMember(Name = "arreterDateRev")]
        public bool ArreterDateRev
        {
            get => this._ArreterDateRev;
            set
            {
                if (this._ArreterDateRev == value) return;
                 this._ArreterDateRev = value;
            }
        }

        /// <summary>
        /// Besides DateBal, GedFiltre is the only int member. The class gives no mapping from its
        /// values to meanings, so any int is stored.
        /// </summary>
        private int _GedFiltre;

        [DataMember(Name = "gedFiltre")]
        public int GedFiltre
        {
            get => this._GedFiltre;
            set
            {
                if (this._GedFiltre == value) return;
                 this._GedFiltre = value;
            }
        }

        private bool _Totalisation;

        [DataMember(Name = "totalisation")]
        public bool Totalisation
        {
            get => this._Totalisation;
            set
            {
                if (this._Totalisation == value) return;
                 this._Totalisation = value;
            }
        }

        private bool _CptNonMouv;

        [DataMember(Name = "cptNonMouv")]
        public bool CptNonMouv
        {
            get => this._CptNonMouv;
            set
            {
                if (this._CptNonMouv == value) return;
                 this._CptNonMouv = value;
            }
        }

        private bool _MasquerOri;

        [DataMember(Name = "masquerOri")]
        public bool MasquerOri
        {
            get => this._MasquerOri;
            set
            {
                if (this._MasquerOri == value) return;
                 this._MasquerOri = value;
            }
        }

        private bool _CptSuspens;

        [DataMember(Name = "cptSuspens")]
        public bool CptSuspens
        {
            get => this._CptSuspens;
            set
            {
                if (this._CptSuspens == value) return;
                 this._CptSuspens = value;
            }
        }

        /// <summary>
        /// CptNonMouvN, CptNonMouvNm1 and CptNonMouvNm2 are three separate bools beside CptNonMouv;
        /// setting any one leaves the other three untouched.
        /// </summary>
        private bool _CptNonMouvN;

        [DataMember(Name = "cptNonMouvN")]
        public bool CptNonMouvN
        {
            get => this._CptNonMouvN;
            set
            {
                if (this._CptNonMouvN == value) return;
                 this._CptNonMouvN = value;
            }
        }

        private bool _CptNonMouvNm1;

        [DataMember(Name = "cptNonMouvNm1")]
        public bool CptNonMouvNm1
        {
            get => this._CptNonMouvNm1;
            set
            {
                if (this._CptNonMouvNm1 == value) return;
                 this._CptNonMouvNm1 = value;
            }
        }

        private bool _CptNonMouvNm2;

        [DataMember(Name = "cptNonMouvNm2")]
        public bool CptNonMouvNm2
        {
            get => this._CptNonMouvNm2;
            set
            {
                if (this._CptNonMouvNm2 == value) return;
                 this._CptNonMouvNm2 = value;
            }
        }

        /// <summary>
        /// Collectif is the only string member other than Id and CptCode. Its setter compares
        /// contents, so re-assigning the same text returns without writing.
        /// </summary>
        private string _Collectif;

        [DataMember(Name = "collectif")]
        public string Collectif
        {
            get => this._Collectif;
            set
            {
                if (this._Collectif == value) return;
                 this._Collectif = value;
            }
        }

        /// <summary>
        /// ComparerFinEx and EvitCycNonMouv close the list of independent flags. Both are
        /// serialized even when false, since EmitDefaultValue is left at true.
        /// </summary>
        private bool _ComparerFinEx;

        [DataMember(Name = "comparerFinEx")]
        public bool ComparerFinEx
        {
            get => this._ComparerFinEx;
            set
            {
                if (this._ComparerFinEx == value) return;
                 this._ComparerFinEx = value;
            }
        }

        private bool _EvitCycNonMouv;

        [DataMember(Name = "evitCycNonMouv")]
        public bool EvitCycNonMouv
        {
            get => this._EvitCycNonMouv;
            set
            {
                if (this._EvitCycNonMouv == value) return;
                 this._EvitCycNonMouv = value;
            }
        }

        #endregion
    }
}

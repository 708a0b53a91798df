/*
 * Holds one row of the AVANCEMENT table in memory, with each private field tied to a column by a
 * BRIDATOAttributRubriqueBdd attribute and wrapped by a public property. Every setter compares the
 * incoming value with the stored one. Only when they differ does it store the value and pass the
 * private field's name to AjouteHistoriqueModification, so the inherited record base is told which
 * columns changed. String setters also turn null into an empty string and cut the value to the
 * width given as the attribute's last argument. getTypeBRIDATOTable ties this record type to its
 * table class.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{

    #region Table - AVANCEMENT
    /// <summary>
    /// Maps the class to the AVANCEMENT table. The CYC_CODE field declared below is the only one
    /// whose column attribute has true as its second argument; its value is exposed as sId and
    /// returned by ToString.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("AVANCEMENT", false, false)]
    public class BRIDATOEnrAvancement : BRIDATO.SQL.BRIDATOEnr
    {
        //Variables associées aux colonnes de la base ---------------------------
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CYC_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 1)]
        private string private_sId = "";

        /// <summary>
        /// CPT_CODE has width 13 in its attribute, and sCptCode cuts incoming text to the same 13
        /// characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 13)]
        private string private_sCptCode = "";

        /// <summary>
        /// Integer column whose attribute carries "0" as its third argument; the C# field also
        /// starts at 0 because nothing initialises it.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_DATE_BAL", false, "0", true, false, 1, 0)]
        private int private_iDateBal;

        /// <summary>
        /// Boolean columns from here on carry "false" as the attribute's third argument, and the
        /// fields start false by C# default.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_CPT_SOLDE", false, "false", true, false, 1, 0)]
        private bool private_bCptSolde;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_CPT_REV", false, "false", true, false, 1, 0)]
        private bool private_bCptRev;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_CPT_SUPER", false, "false", true, false, 1, 0)]
        private bool private_bCptSuper;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_AVANCE", false, "false", true, false, 1, 0)]
        private bool private_bAvance;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_GR_QUEST", false, "false", true, false, 1, 0)]
        private bool private_bGrQuest;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_LETTRAGE", false, "false", true, false, 1, 0)]
        private bool private_bLettrage;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_ARRETER_DATE_REV", false, "false", true, false, 1, 0)]
        private bool private_bArreterDateRev;

        /// <summary>
        /// Integer column like AVA_DATE_BAL; the setter accepts any int without a range check.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_GED_FILTRE", false, "0", true, false, 1, 0)]
        private int private_iGedFiltre;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_TOTALISATION", false, "false", true, false, 1, 0)]
        private bool private_bTotalisation;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_CPT_NON_MOUV", false, "false", true, false, 1, 0)]
        private bool private_bCptNonMouv;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_MASQUER_ORI", false, "false", true, false, 1, 0)]
        private bool private_bMasquerOri;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_CPT_SUSPENS", false, "false", true, false, 1, 0)]
        private bool private_bCptSuspens;

        /// <summary>
        /// The three AVA_CPT_NON_MOUV_N, _NM1 and _NM2 attributes carry "true" as the third
        /// argument, while the other boolean columns carry "false". The C# fields themselves still
        /// start at false until a setter runs.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_CPT_NON_MOUV_N", false, "true", true, false, 1, 0)]
        private bool private_bCptNonMouvN;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_CPT_NON_MOUV_NM1", false, "true", true, false, 1, 0)]
        private bool private_bCptNonMouvNm1;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_CPT_NON_MOUV_NM2", false, "true", true, false, 1, 0)]
        private bool private_bCptNonMouvNm2;

        /// <summary>
        /// AVA_COLLECTIF has width 20, matching the truncation done in sCollectif.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_COLLECTIF", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNVAL, true, false, 1, 20)]
        private string private_sCollectif = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_COMPARER_FIN_EX", false, "false", true, false, 1, 0)]
        private bool private_bComparerFinEx;

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("AVA_EVIT_CYC_NON_MOUV", false, "false", true, false, 1, 0)]
        private bool private_bEvitCycNonMouv;

        // Méthodes de la classe ------------------------------------------------- 
        public BRIDATOEnrAvancement()
        { }

        /// <summary>
        /// Pairs this record type with BRIDATOTableAvancement, the table class for AVANCEMENT rows.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableAvancement);
        }

        public override string ToString()
        {
            // Cannot return null, because the field starts as "" and the sId setter maps null to
            // "".
            return private_sId.ToString();
        }

        /// <summary>
        /// Example: setting "AB" on a fresh record differs from "", so it is cut to "A", stored,
        /// and logged.
        /// </summary>
        public string sId
        {
            get
            {
                return private_sId;
            }
            set
            {
                // Null and empty are treated alike, so the field never holds null.
                if (string.IsNullOrEmpty(value))
                    value = "";
                // Comparison runs before truncation. With "A" stored, setting "AB" counts as a
                // change, is cut back to "A", and is still logged.
                if (value != private_sId)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sId = value;
                    // The name passed to the change history is the private field name, not the
                    // property name. It must match the field for the change to refer to the right
                    // column.
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }

        /// <summary>
        /// Same pattern as sId, with width 13. A 15-character code keeps only its first 13
        /// characters.
        /// </summary>
        public string sCptCode
        {
            get
            {
                return private_sCptCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCptCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13)
                        value = value.Substring(0, 13);
                    private_sCptCode = value;
                    AjouteHistoriqueModification("private_sCptCode");
                }
            }
        }
     
        /// <summary>
        /// No range or format check; any int is stored, and only a value different from the current
        /// one is logged.
        /// </summary>
        public int iDateBal
        {
            get
            {
                return private_iDateBal;
            }
            set
            {
                if (value != private_iDateBal)
                {
                    private_iDateBal = value;
                    AjouteHistoriqueModification("private_iDateBal");
                }
            }
        }

        /// <summary>
        /// Writing false to a fresh record logs nothing, because the field already holds false.
        /// Writing true logs once.
        /// </summary>
        public bool bCptSolde
        {
            get
            {
                return private_bCptSolde;
            }
            set
            {
                if (value != private_bCptSolde)
                {
                    private_bCptSolde = value;
                    AjouteHistoriqueModification("private_bCptSolde");
                }
            }
        }
     
        public bool bCptRev
        {
            get
            {
                return private_bCptRev;
            }
            set
            {
                if (value != private_bCptRev)
                {
                    private_bCptRev = value;
                    AjouteHistoriqueModification("private_bCptRev");
                }
            }
        }
     
        public bool bCptSuper
        {
            get
            {
                return private_bCptSuper;
            }
            set
            {
                if (value != private_bCptSuper)
                {
                    private_bCptSuper = value;
                    AjouteHistoriqueModification("private_bCptSuper");
                }
            }
        }
     
        public bool bAvance
        {
            get
            {
                return private_bAvance;
            }
            set
            {
                if (value != private_bAvance)
                {
                    private_bAvance = value;
                    AjouteHistoriqueModification("private_bAvance");
                }
            }
        }
     
        public bool bGrQuest
        {
            get
            {
                return private_bGrQuest;
            }
            set
            {
                if (value != private_bGrQuest)
                {
                    private_bGrQuest = value;
                    AjouteHistoriqueModification("private_bGrQuest");
                }
            }
        }
     
        public bool bLettrage
        {
            get
            {
                return private_bLettrage;
            }
            set
            {
                if (value != private_bLettrage)
                {
                    private_bLettrage = value;
                    AjouteHistoriqueModification("private_bLettrage");
                }
            }
        }
     
        public bool bArreterDateRev
        {
            get
            {
                return private_bArreterDateRev;
            }
            set
            {
                if (value != private_bArreterDateRev)
                {
                    private_bArreterDateRev = value;
                    AjouteHistoriqueModification("private_bArreterDateRev");
                }
            }
        }
     
        /// <summary>
        /// Like iDateBal, any int is accepted and only actual changes reach
        /// AjouteHistoriqueModification.
        /// </summary>
        public int iGedFiltre
        {
            get
            {
                return private_iGedFiltre;
            }
            set
            {
                if (value != private_iGedFiltre)
                {
                    private_iGedFiltre = value;
                    AjouteHistoriqueModification("private_iGedFiltre");
                }
            }
        }
     
        public bool bTotalisation
        {
            get
            {
                return private_bTotalisation;
            }
            set
            {
                if (value != private_bTotalisation)
                {
                    private_bTotalisation = value;
                    AjouteHistoriqueModification("private_bTotalisation");
                }
            }
        }
     
        public bool bCptNonMouv
        {
            get
            {
                return private_bCptNonMouv;
            }
            set
            {
                if (value != private_bCptNonMouv)
                {
                    private_bCptNonMouv = value;
                    AjouteHistoriqueModification("private_bCptNonMouv");
                }
            }
        }
     
        public bool bMasquerOri
        {
            get
            {
                return private_bMasquerOri;
            }
            set
            {
                if (value != private_bMasquerOri)
                {
                    private_bMasquerOri = value;
                    AjouteHistoriqueModification("private_bMasquerOri");
                }
            }
        }
     
        public bool bCptSuspens
        {
            get
            {
                return private_bCptSuspens;
            }
            set
            {
                if (value != private_bCptSuspens)
                {
                    private_bCptSuspens = value;
                    AjouteHistoriqueModification("private_bCptSuspens");
                }
            }
        }
     
        /// <summary>
        /// Because the field starts false, setting true on a fresh record counts as a change and is
        /// logged.
        /// </summary>
        public bool bCptNonMouvN
        {
            get
            {
                return private_bCptNonMouvN;
            }
            set
            {
                if (value != private_bCptNonMouvN)
                {
                    private_bCptNonMouvN = value;
                    AjouteHistoriqueModification("private_bCptNonMouvN");
                }
            }
        }
     
        public bool bCptNonMouvNm1
        {
            get
            {
                return private_bCptNonMouvNm1;
            }
            set
            {
                if (value != private_bCptNonMouvNm1)
                {
                    private_bCptNonMouvNm1 = value;
                    AjouteHistoriqueModification("private_bCptNonMouvNm1");
                }
            }
        }
     
        public bool bCptNonMouvNm2
        {
            get
            {
                return private_bCptNonMouvNm2;
            }
            set
            {
                if (value != private_bCptNonMouvNm2)
                {
                    private_bCptNonMouvNm2 = value;
                    AjouteHistoriqueModification("private_bCptNonMouvNm2");
                }
            }
        }

        /// <summary>
        /// Example: a 25-character collectif code is stored as its first 20 characters, and null
        /// becomes "".
        /// </summary>
        public string sCollectif
        {
            get
            {
                return private_sCollectif;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sCollectif)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 20)
                        value = value.Substring(0, 20);
                    private_sCollectif = value;
                    AjouteHistoriqueModification("private_sCollectif");
                }
            }
        }
     
        public bool bComparerFinEx
        {
            get
            {
                return private_bComparerFinEx;
            }
            set
            {
                if (value != private_bComparerFinEx)
                {
                    private_bComparerFinEx = value;
                    AjouteHistoriqueModification("private_bComparerFinEx");
                }
            }
        }
     
        /// <summary>
        /// Follows the same compare, store and log pattern as the other boolean properties.
        /// </summary>
        public bool bEvitCycNonMouv
        {
            get
            {
                return private_bEvitCycNonMouv;
            }
            set
            {
                if (value != private_bEvitCycNonMouv)
                {
                    private_bEvitCycNonMouv = value;
                    AjouteHistoriqueModification("private_bEvitCycNonMouv");
                }
            }
        }
     }
    #endregion
}

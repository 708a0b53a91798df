/*
 * Keeps one row of the BRIDATO_BANQUE table in memory as private fields, each bound to a column by
 * a BRIDATOAttributRubriqueBdd attribute, and exposes them through public properties. Every setter
 * compares the incoming value with the stored one. Only when they differ does it store the value
 * and pass the field's private name to the inherited AjouteHistoriqueModification, so the history
 * names fields, not columns. String setters turn null into an empty string and cut text to a fixed
 * length, while the dPerf setter instead rejects text that is not a valid date.
 * getTypeBRIDATOTable pairs the record with its table class.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
// ENREGISTREMENT  BRIDATOEnrBridato_banque
//Il permet de stocker les enregistrements de la table bridato_banque en mémoire.
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{

    /// <summary>
    /// Record for the BRIDATO_BANQUE table: each field below maps to one column through its
    /// attribute, and every property setter records a changed field with
    /// AjouteHistoriqueModification so only real changes are tracked.
    /// </summary>
    [BRIDATOAttributTableBdd("BRIDATO_BANQUE",false,false)]
    public class BRIDATOEnrBridato_banque:BRIDATOEnr
    //Partie déclaration des attributs
    {
        public BRIDATOEnrBridato_banque()
        {
        }
  
        /// <summary>
        /// The private field names matter: each setter passes its field's own name as a literal
        /// string to AjouteHistoriqueModification, so renaming a field means changing that string
        /// in its setter too.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private int private_iId;

        /// <summary>
        /// String fields start as an empty string, the same value their setters store for null, so
        /// getters on a new record return empty text rather than null.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_BQCPT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sBqcpt = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQRIB", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sBqrib = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQBAN", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sBqban = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_BQGUI", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sBqgui = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_IBAN", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sIban = "";


        [BRIDATOAttributRubriqueBdd("BRIDATO_SWIFT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sSwift = "";

        [BRIDATOAttributRubriqueBdd("DOS_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sDosCode = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_JNL", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sJnl = "";

        [BRIDATOAttributRubriqueBdd("BRIDATO_CPT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sCpt = "";


        /// <summary>
        /// dPerd is a DateTime, while dPerf below is a string checked against the French date
        /// format; an unset DateTime field holds DateTime.MinValue.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_PERD", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private DateTime private_dPerd;

        [BRIDATOAttributRubriqueBdd("BRIDATO_PERF", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_dPerf = "";

        /// have to use double type beacuse of generic type XXXmpty = 0
        [BRIDATOAttributRubriqueBdd("BRIDATO_SLDD", false, "0", true, false, 1, 0)]
        private double private_rSldd;
         
        /// have to use double type beacuse of generic type XXXmpty = 0
        [BRIDATOAttributRubriqueBdd("BRIDATO_SLDF", false, "0", true, false, 1, 0)]
        private double private_rSldf;

        [BRIDATOAttributRubriqueBdd("BRIDATO_TRANSFERT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private DateTime private_dTransfert;

        [BRIDATOAttributRubriqueBdd("BRIDATO_NOMFIC", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sNomfic = "";


        [BRIDATOAttributRubriqueBdd("BRIDATO_CONTENU", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sContenu = "";

        /// <summary>
        /// Unlike the other integer columns, this one carries "-1" as its attribute default, while
        /// the C# field itself is initialised to 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_AVANC", false, "-1", true, false, 1, 0)]
        private int private_iAvanc;


        [BRIDATOAttributRubriqueBdd("BRIDATO_CODE_REPLICA", false, "0", true, false, 1, 0)]
        private int private_iCodeReplica;

        [BRIDATOAttributRubriqueBdd("CAB_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sCabCode = "";

        // Partie contenant les accesseurs et propriétés associés aux attributs.
        public override Type getTypeBRIDATOTable()
        {
            // Overrides the base member so the base class can obtain BRIDATOTableBridato_banque as
            // the table type for this record.
            return typeof(BRIDATOTableBridato_banque);
        }


     
        /// <summary>
        /// Value-type setters need no null handling: a change is logged only when the new integer
        /// differs, so assigning the current value again leaves the history untouched.
        /// </summary>
        public int iId
        {
            get { return private_iId; }
            set
            {
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }
        /// <summary>
        /// Pattern shared by each length-limited string property below: null becomes "", the value
        /// is compared with the stored one, then cut to the column length (11 here) before being
        /// stored and logged.
        /// </summary>
        public string sBqcpt
        {
            get { return private_sBqcpt; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                // The comparison uses the uncut value. With "12345678901" stored, assigning
                // "123456789012" passes this test, is cut back to "12345678901" and is logged
                // again although the stored text stays the same.
                if (value != private_sBqcpt)
                {
                    // Keeps only the first 11 characters, so a 15-character input loses its last
                    // 4.
                    if (value != null && value.Length > 11)
                    {
                        value = value.Substring(0, 11);
                    }
 
                    private_sBqcpt = value;
                    AjouteHistoriqueModification("private_sBqcpt");
                }
            }
        }

        /// <summary>
        /// Limited to 2 characters.
        /// </summary>
        public string sBqrib
        {
            get { return private_sBqrib; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sBqrib)
                {
                    if (value != null && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
 
                    private_sBqrib = value;
                    AjouteHistoriqueModification("private_sBqrib");
                }
            }
        }
        /// <summary>
        /// Limited to 5 characters.
        /// </summary>
        public string sBqban
        {
            get { return private_sBqban; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sBqban)
                {
                    if (value != null && value.Length > 5)
                    {
                        value = value.Substring(0, 5);
                    }
 
                    private_sBqban = value;
                    AjouteHistoriqueModification("private_sBqban");
                }
            }
        }
        /// <summary>
        /// Limited to 5 characters, like sBqban.
        /// </summary>
        public string sBqgui
        {
            get { return private_sBqgui; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sBqgui)
                {
                    if (value != null && value.Length > 5)
                    {
                        value = value.Substring(0, 5);
                    }
 
                    private_sBqgui = value;
                    AjouteHistoriqueModification("private_sBqgui");
                }
            }
        }
        /// <summary>
        /// Allows up to 50 characters, far more than the bank code fields above.
        /// </summary>
        public string sIban
        {
            get { return private_sIban; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sIban)
                {
                    if (value != null && value.Length > 50)
                    {
                        value = value.Substring(0, 50);
                    }
 
                    private_sIban = value;
                    AjouteHistoriqueModification("private_sIban");
                }
            }
        }
        /// <summary>
        /// Limited to 16 characters.
        /// </summary>
        public string sSwift
        {
            get { return private_sSwift; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sSwift)
                {
                    if (value != null && value.Length > 16)
                    {
                        value = value.Substring(0, 16);
                    }
 
                    private_sSwift = value;
                    AjouteHistoriqueModification("private_sSwift");
                }
            }
        }
        /// <summary>
        /// Limited to 10 characters.
        /// </summary>
        public string sDosCode
        {
            get { return private_sDosCode; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sDosCode)
                {
                    if (value != null && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
 
                    private_sDosCode = value;
                    AjouteHistoriqueModification("private_sDosCode");
                }
            }
        }
        /// <summary>
        /// Limited to 4 characters.
        /// </summary>
        public string sJnl
        {
            get { return private_sJnl; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sJnl)
                {
                    if (value != null && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
 
                    private_sJnl = value;
                    AjouteHistoriqueModification("private_sJnl");
                }
            }
        }
        /// <summary>
        /// Limited to 13 characters.
        /// </summary>
        public string sCpt
        {
            get { return private_sCpt; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sCpt)
                {
                    if (value != null && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
 
                    private_sCpt = value;
                    AjouteHistoriqueModification("private_sCpt");
                }
            }
        }
        /// <summary>
        /// DateTime comparison includes the time of day, so a value differing only by its time
        /// still counts as a change and is logged.
        /// </summary>
        public DateTime dPerd
        {
            get { return private_dPerd; }
            set
            {
                if (value != private_dPerd)
                {
                    private_dPerd = value;
                    AjouteHistoriqueModification("private_dPerd");
                }
            }
        }
        /// <summary>
        /// Despite the d prefix this is text. Empty text is accepted, and any other text must pass
        /// BRIDATODate.DateValide with the Fran format.
        /// </summary>
        public string dPerf
        {
            get { return private_dPerf; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_dPerf)
                {
                    // Validation runs only when the value differs from the stored one, so
                    // reassigning the stored value is not checked. An invalid value throws before
                    // the assignment, leaving both the field and the history unchanged.
                    if (!string.IsNullOrEmpty(value) && (!BRIDATODate.DateValide(value, BRIDATODate.Format.Fran)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide  ");
                    }

 
                    private_dPerf = value;
                    AjouteHistoriqueModification("private_dPerf");
                }
            }
        }
        /// <summary>
        /// Exact double equality decides a change, so 100.0 versus 100.0000001 is stored and
        /// logged.
        /// </summary>
        public double rSldd
        {
            get { return private_rSldd; }
            set
            {
                if (value != private_rSldd)
                {
                    private_rSldd = value;
                    AjouteHistoriqueModification("private_rSldd");
                }
            }
        }
        public double rSldf
        {
            get { return private_rSldf; }
            set
            {
                if (value != private_rSldf)
                {
                    private_rSldf = value;
                    AjouteHistoriqueModification("private_rSldf");
                }
            }
        }
        /// <summary>
        /// Same compare-then-log rule as dPerd, with no range check on the date.
        /// </summary>
        public DateTime dTransfert
        {
            get { return private_dTransfert; }
            set
            {
                if (value != private_dTransfert)
                {
                    private_dTransfert = value;
                    AjouteHistoriqueModification("private_dTransfert");
                }
            }
        }
        /// <summary>
        /// Accepts up to 100 characters; longer text is cut, not rejected.
        /// </summary>
        public string sNomfic
        {
            get { return private_sNomfic; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sNomfic)
                {
                    if (value != null && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
 
                    private_sNomfic = value;
                    AjouteHistoriqueModification("private_sNomfic");
                }
            }
        }
        /// <summary>
        /// The only string property in this class with no length limit: after the null conversion,
        /// any text is stored whole.
        /// </summary>
        public string sContenu
        {
            get { return private_sContenu; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sContenu)
                {
                  
                    private_sContenu = value;
                    AjouteHistoriqueModification("private_sContenu");
                }
            }
        }
        /// <summary>
        /// Any integer, including negative ones, is accepted; only a change of value is logged.
        /// </summary>
        public int iAvanc
        {
            get { return private_iAvanc; }
            set
            {
                if (value != private_iAvanc)
                {
                    private_iAvanc = value;
                    AjouteHistoriqueModification("private_iAvanc");
                }
            }
        }
        /// <summary>
        /// Same compare-then-log rule as iAvanc, with no range check.
        /// </summary>
        public int iCodeReplica
        {
            get { return private_iCodeReplica; }
            set
            {
                if (value != private_iCodeReplica)
                {
                    private_iCodeReplica = value;
                    AjouteHistoriqueModification("private_iCodeReplica");
                }
            }
        }
        /// <summary>
        /// Same 10-character limit as sDosCode.
        /// </summary>
        public string sCabCode
        {
            get { return private_sCabCode; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

               
                if (value != private_sCabCode)
                {
                    if (value != null && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
 
                    private_sCabCode = value;
                    AjouteHistoriqueModification("private_sCabCode");
                }
            }
        }

    }
}

/*
 * Holds one record as private fields, each tagged with a BRIDATOAttributRubriqueBdd that carries
 * an upper-case name and several settings, and exposes each field through a public property. Every
 * string setter first turns null into an empty string. It then compares the result with the stored
 * value, cuts it to the same length as the last number in that field's attribute, stores it, and
 * calls the inherited AjouteHistoriqueModification with the private field's name. Numeric and
 * boolean setters use the same compare, store, call order with no range checks.
 * getTypeBRIDATOTable ties the record to BRIDATOTablePrestation, and ToString yields the code.
 */
using System;




using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion {
    /// <summary>
    /// Only the private fields carry attributes; the public properties have none. Every setter
    /// below hands the private field's name, not the property's, to AjouteHistoriqueModification
    /// from BRIDATOEnr.
    /// </summary>
    [BRIDATOAttributTableBdd("PRESTATION", false)]
    public class BRIDATOEnrPrestation : BRIDATOEnr {
        /// <summary>
        /// Returns a Type, not an instance, which links this record to BRIDATOTablePrestation. It
        /// plays the same role as getTypeEnregistrement in BRIDATOTableProfilacc_arbo, seen from
        /// the other side.
        /// </summary>
        public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTablePrestation); }

        /// <summary>
        /// PREST_CODE is the only field whose second attribute argument is true, and it is what
        /// ToString returns. Its last argument, 10, equals the cut-off in the sCode setter, and
        /// each string field here follows the same rule, so changing a length means changing both
        /// places.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 10)]
        private String private_sCode = "";
        /// <summary>
        /// The trailing 50 matches the 50-character cut in the sLibelle setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 50)]
        private String private_sLibelle = "";
        /// <summary>
        /// Memo fields use 65536 as their last argument, and their setters repeat it as the
        /// truncation limit. The number just before it (450 here) differs from field to field and
        /// is not read by any code in this class.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_MEMO_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 450, 65536)]
        private String private_sLibelleLong = "";
        [BRIDATOAttributRubriqueBdd("PREST_MEMO_DESC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 120, 65536)]
        private String private_sDesc = "";
        [BRIDATOAttributRubriqueBdd("FAM1_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 10)]
        private String private_sFam1Code = "";
        [BRIDATOAttributRubriqueBdd("FAM2_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 10)]
        private String private_sFam2Code = "";
        /// <summary>
        /// Integer, boolean and decimal fields carry 0 as their last argument, and their setters
        /// neither truncate nor check ranges.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_I_UNITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 0)]
        private int private_iUnite = 0;
        [BRIDATOAttributRubriqueBdd("TVAPREST_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 10)]
        private String private_sTvaprestCode = "";
        [BRIDATOAttributRubriqueBdd("VENTPREST_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 10)]
        private String private_sVentprestCode = "";
        /// <summary>
        /// A length of 1, so sCollabref keeps only the first character of whatever is assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_COLLABREF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 1)]
        private String private_sCollabref = "";
        [BRIDATOAttributRubriqueBdd("PREST_MEMO_PRVCALCULLIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 65536)]
        private String private_sPrvcalcullibelle = "";
        [BRIDATOAttributRubriqueBdd("PREST_MEMO_PARAMCALCULLIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 65536)]
        private String private_sParamcalcullibelle = "";
        /// <summary>
        /// Here the third argument is the literal "false" instead of ACDSQLConst.Aucun; the field
        /// initializer gives the same value in memory.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_B_CHANCELLERIE", false, "false", true, false, 8, 0)]
        private Boolean private_bChancellerie = false;
        [BRIDATOAttributRubriqueBdd("QUALIF_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 8, 10)]
        private String private_sQualifCode = "";
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSBUDGET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClassbudget = false;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSCHARGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClasscharge = false;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSDEBOURS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClassdebours = false;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSFACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClassfact = false;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSMISSION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClassmission = false;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSOBLIGATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClassobligation = false;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSTEMPS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClasstemps = false;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSSTRAITANCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClassstraitance = false;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSFRAIS", false, "false", true, false, 32, 0)]
        private Boolean private_bClassfrais = false;
        /// <summary>
        /// The attribute carries "true", but the field has no initializer, so a newly constructed
        /// record holds false until something assigns it. private_bClassaffectable below is in the
        /// same situation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSNONAFFECTABLE", false, "true", true, false, 32, 0)]
        private Boolean private_bClassnonaffectable;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSAFFECTABLE", false, "true", true, false, 32, 0)]
        private Boolean private_bClassaffectable;
        [BRIDATOAttributRubriqueBdd("PREST_B_CLASSFRAISKM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private Boolean private_bClassfraiskm = false;
        [BRIDATOAttributRubriqueBdd("PREST_CODE_FACTURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 8, 10)]
        private String private_sCodeFacture = "";
        [BRIDATOAttributRubriqueBdd("PREST_M_QTE_DEF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 8, 0)]
        private decimal private_rQteDef = 0;
        [BRIDATOAttributRubriqueBdd("PREST_DUREE_DEF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 8, 0)]
        private double private_rDef = 0;
        /// <summary>
        /// The attribute carries "1", while the field has no initializer and so starts at 0 in a
        /// new instance.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_HONO_I_DEF", false, "1", true, false, 26, 0)]
        private int private_iHonoDef;
        [BRIDATOAttributRubriqueBdd("TACHE_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 6, 10)]
        private String private_sTache = "";
        [BRIDATOAttributRubriqueBdd("CATEG_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 6, 10)]
        private String private_sCateg = "";
        [BRIDATOAttributRubriqueBdd("PREST_M_FRAIS_TAUX_TVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 0)]
        private decimal private_rFraisTauxTva = 0;
        /// <summary>
        /// PREST_CPT_FRAIS_TVA, PREST_CPT_FRAIS_VENTIL and PREST_RUB_PAIE allow 100 characters,
        /// which matches their setters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_CPT_FRAIS_TVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 100)]
        private String private_sCptFraisTva = "";
        [BRIDATOAttributRubriqueBdd("PREST_CPT_FRAIS_VENTIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 100)]
        private String private_sCptFraisVentil = "";
        [BRIDATOAttributRubriqueBdd("PREST_RUB_PAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 32, 100)]
        private String private_sRubPaie = "";
        [BRIDATOAttributRubriqueBdd("PREST_MEMO_AIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 180, 65536)]
        private String private_sAide = "";
        [BRIDATOAttributRubriqueBdd("PREST_TEXTE1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 221, 100)]
        private String private_sTexte1 = "";
        /// <summary>
        /// This is the only nullable field and the only one whose fifth argument is true. It starts
        /// as null even though the attribute carries "4".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PREST_I_TYPE_UNITE_TPS", false, "4", true, true, 270, 0)]
        private Int32? private_iTypeUniteTps;

        /// <summary>
        /// Adds nothing to the base constructor, so the initial state comes entirely from the field
        /// initializers above.
        /// </summary>
        public BRIDATOEnrPrestation() : base()
        { }
        /// <summary>
        /// The field starts as "" and its setter replaces null with "", so a value set through this
        /// class is never null here. Calling ToString on a string returns that same string.
        /// </summary>
        public override String ToString() { return private_sCode.ToString(); }

        /// <summary>
        /// Null becomes "", and then the untruncated value is compared with the stored code; only
        /// if they differ is it cut to 10 characters, stored and reported. Example: assigning
        /// "ABCDEFGHIJKL" over "ABC" stores "ABCDEFGHIJ". Assigning the same 12 characters again
        /// still differs from the stored 10, so the identical string is stored and
        /// AjouteHistoriqueModification is called again.
        /// </summary>
        public String sCode { get => private_sCode;
            set {
                if (value == null) value = "";
                if (value != private_sCode) {
                    // Substring is reached only for strings longer than the limit, so shorter
                    // input never makes it throw.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sCode = value;
                    // The name is a plain string literal, not nameof, so nothing at compile time
                    // keeps it in step with the field; renaming the field requires editing this
                    // text too.
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        /// <summary>
        /// Same pattern as sCode with a 50-character limit: a 60-character label keeps characters 0
        /// to 49.
        /// </summary>
        public String sLibelle { get => private_sLibelle;
            set {
                if (value == null) value = "";
                if (value != private_sLibelle) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);

                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
        /// <summary>
        /// Only a string longer than 65536 characters is cut; for example, a 70000-character text
        /// keeps its first 65536.
        /// </summary>
        public String sLibelleLong { get => private_sLibelleLong;
            set {
                if (value == null) value = "";
                if (value != private_sLibelleLong) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                        value = value.Substring(0, 65536);

                    private_sLibelleLong = value;
                    AjouteHistoriqueModification("private_sLibelleLong");
                }
            }
        }
        /// <summary>
        /// Same 65536-character limit as sLibelleLong.
        /// </summary>
        public String sDesc { get => private_sDesc;
            set {
                if (value == null) value = "";
                if (value != private_sDesc) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                        value = value.Substring(0, 65536);

                    private_sDesc = value;
                    AjouteHistoriqueModification("private_sDesc");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters, like sCode.
        /// </summary>
        public String sFam1Code { get => private_sFam1Code;
            set {
                if (value == null) value = "";
                if (value != private_sFam1Code) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sFam1Code = value;
                    AjouteHistoriqueModification("private_sFam1Code");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters, like sFam1Code.
        /// </summary>
        public String sFam2Code { get => private_sFam2Code;
            set {
                if (value == null) value = "";
                if (value != private_sFam2Code) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sFam2Code = value;
                    AjouteHistoriqueModification("private_sFam2Code");
                }
            }
        }
        /// <summary>
        /// No truncation or bounds check. The call happens only on an actual change, so assigning
        /// the current value makes no call.
        /// </summary>
        public int iUnite { get => private_iUnite;
            set {
                if (value != private_iUnite) {
                    private_iUnite = value;
                    AjouteHistoriqueModification("private_iUnite");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters, matching the attribute's last argument.
        /// </summary>
        public String sTvaprestCode { get => private_sTvaprestCode;
            set {
                if (value == null) value = "";
                if (value != private_sTvaprestCode) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sTvaprestCode = value;
                    AjouteHistoriqueModification("private_sTvaprestCode");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters, matching the attribute's last argument.
        /// </summary>
        public String sVentprestCode { get => private_sVentprestCode;
            set {
                if (value == null) value = "";
                if (value != private_sVentprestCode) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sVentprestCode = value;
                    AjouteHistoriqueModification("private_sVentprestCode");
                }
            }
        }
        /// <summary>
        /// With a limit of 1, "XYZ" is stored as "X", and an empty string is stored as it is.
        /// </summary>
        public String sCollabref { get => private_sCollabref;
            set {
                if (value == null) value = "";
                if (value != private_sCollabref) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);

                    private_sCollabref = value;
                    AjouteHistoriqueModification("private_sCollabref");
                }
            }
        }
        /// <summary>
        /// A memo value, cut only beyond 65536 characters.
        /// </summary>
        public String sPrvcalcullibelle { get => private_sPrvcalcullibelle;
            set {
                if (value == null) value = "";
                if (value != private_sPrvcalcullibelle) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                        value = value.Substring(0, 65536);

                    private_sPrvcalcullibelle = value;
                    AjouteHistoriqueModification("private_sPrvcalcullibelle");
                }
            }
        }
        /// <summary>
        /// A memo value, cut only beyond 65536 characters.
        /// </summary>
        public String sParamcalcullibelle { get => private_sParamcalcullibelle;
            set {
                if (value == null) value = "";
                if (value != private_sParamcalcullibelle) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                        value = value.Substring(0, 65536);

                    private_sParamcalcullibelle = value;
                    AjouteHistoriqueModification("private_sParamcalcullibelle");
                }
            }
        }
        /// <summary>
        /// Boolean setters call AjouteHistoriqueModification only when the flag actually flips.
        /// </summary>
        public Boolean bChancellerie { get => private_bChancellerie;
            set {
                if (value != private_bChancellerie) {
                    private_bChancellerie = value;
                    AjouteHistoriqueModification("private_bChancellerie");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters, matching the attribute's last argument.
        /// </summary>
        public String sQualifCode { get => private_sQualifCode;
            set {
                if (value == null) value = "";
                if (value != private_sQualifCode) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sQualifCode = value;
                    AjouteHistoriqueModification("private_sQualifCode");
                }
            }
        }
        /// <summary>
        /// The bClass flags are independent: no setter reads or changes another flag, so any
        /// combination is accepted, including bClassaffectable and bClassnonaffectable both true.
        /// </summary>
        public Boolean bClassbudget { get => private_bClassbudget;
            set {
                if (value != private_bClassbudget) {
                    private_bClassbudget = value;
                    AjouteHistoriqueModification("private_bClassbudget");
                }
            }
        }
        public Boolean bClasscharge { get => private_bClasscharge;
            set {
                if (value != private_bClasscharge) {
                    private_bClasscharge = value;
                    AjouteHistoriqueModification("private_bClasscharge");
                }
            }
        }
        public Boolean bClassdebours { get => private_bClassdebours;
            set {
                if (value != private_bClassdebours) {
                    private_bClassdebours = value;
                    AjouteHistoriqueModification("private_bClassdebours");
                }
            }
        }
        public Boolean bClassfact { get => private_bClassfact;
            set {
                if (value != private_bClassfact) {
                    private_bClassfact = value;
                    AjouteHistoriqueModification("private_bClassfact");
                }
            }
        }
        public Boolean bClassmission { get => private_bClassmission;
            set {
                if (value != private_bClassmission) {
                    private_bClassmission = value;
                    AjouteHistoriqueModification("private_bClassmission");
                }
            }
        }
        public Boolean bClassobligation { get => private_bClassobligation;
            set {
                if (value != private_bClassobligation) {
                    private_bClassobligation = value;
                    AjouteHistoriqueModification("private_bClassobligation");
                }
            }
        }
        public Boolean bClasstemps { get => private_bClasstemps;
            set {
                if (value != private_bClasstemps) {
                    private_bClasstemps = value;
                    AjouteHistoriqueModification("private_bClasstemps");
                }
            }
        }
        public Boolean bClassstraitance { get => private_bClassstraitance;
            set {
                if (value != private_bClassstraitance) {
                    private_bClassstraitance = value;
                    AjouteHistoriqueModification("private_bClassstraitance");
                }
            }
        }
        /// <summary>
        /// The field is initialized to false, which agrees with the "false" its attribute carries.
        /// </summary>
        public Boolean bClassfrais { get => private_bClassfrais;
            set {
                if (value != private_bClassfrais) {
                    private_bClassfrais = value;
                    AjouteHistoriqueModification("private_bClassfrais");
                }
            }
        }
        /// <summary>
        /// Reads false on a new instance because the field has no initializer, whatever its
        /// attribute carries.
        /// </summary>
        public Boolean bClassnonaffectable { get => private_bClassnonaffectable;
            set {
                if (value != private_bClassnonaffectable) {
                    private_bClassnonaffectable = value;
                    AjouteHistoriqueModification("private_bClassnonaffectable");
                }
            }
        }
        /// <summary>
        /// Like bClassnonaffectable, this starts false in memory even though its attribute carries
        /// "true".
        /// </summary>
        public Boolean bClassaffectable { get => private_bClassaffectable;
            set {
                if (value != private_bClassaffectable) {
                    private_bClassaffectable = value;
                    AjouteHistoriqueModification("private_bClassaffectable");
                }
            }
        }
        public Boolean bClassfraiskm { get => private_bClassfraiskm;
            set {
                if (value != private_bClassfraiskm) {
                    private_bClassfraiskm = value;
                    AjouteHistoriqueModification("private_bClassfraiskm");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters, matching the attribute's last argument.
        /// </summary>
        public String sCodeFacture { get => private_sCodeFacture;
            set {
                if (value == null) value = "";
                if (value != private_sCodeFacture) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sCodeFacture = value;
                    AjouteHistoriqueModification("private_sCodeFacture");
                }
            }
        }
        /// <summary>
        /// Decimal equality ignores scale, so assigning 1.00m over a stored 1.0m counts as no
        /// change: nothing is called, and the stored value keeps its old scale.
        /// </summary>
        public decimal rQteDef { get => private_rQteDef;
            set {
                if (value != private_rQteDef) {
                    private_rQteDef = value;
                    AjouteHistoriqueModification("private_rQteDef");
                }
            }
        }
        /// <summary>
        /// NaN is never equal to itself, so assigning double.NaN calls AjouteHistoriqueModification
        /// every time, even when NaN is already stored.
        /// </summary>
        public double rDef { get => private_rDef;
            set {
                if (value != private_rDef) {
                    private_rDef = value;
                    AjouteHistoriqueModification("private_rDef");
                }
            }
        }
        /// <summary>
        /// Any int is accepted; nothing limits the value to a set of codes.
        /// </summary>
        public int iHonoDef { get => private_iHonoDef;
            set {
                if (value != private_iHonoDef) {
                    private_iHonoDef = value;
                    AjouteHistoriqueModification("private_iHonoDef");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters, matching the attribute's last argument.
        /// </summary>
        public String sTache { get => private_sTache;
            set {
                if (value == null) value = "";
                if (value != private_sTache) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sTache = value;
                    AjouteHistoriqueModification("private_sTache");
                }
            }
        }
        /// <summary>
        /// Cut to 10 characters, matching the attribute's last argument.
        /// </summary>
        public String sCateg { get => private_sCateg;
            set {
                if (value == null) value = "";
                if (value != private_sCateg) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sCateg = value;
                    AjouteHistoriqueModification("private_sCateg");
                }
            }
        }
        /// <summary>
        /// Same exact decimal comparison as rQteDef, so values that differ only in scale are
        /// treated as unchanged.
        /// </summary>
        public decimal rFraisTauxTva { get => private_rFraisTauxTva;
            set {
                if (value != private_rFraisTauxTva) {
                    private_rFraisTauxTva = value;
                    AjouteHistoriqueModification("private_rFraisTauxTva");
                }
            }
        }
        /// <summary>
        /// Cut to 100 characters, matching the attribute's last argument.
        /// </summary>
        public String sCptFraisTva { get => private_sCptFraisTva;
            set {
                if (value == null) value = "";
                if (value != private_sCptFraisTva) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);

                    private_sCptFraisTva = value;
                    AjouteHistoriqueModification("private_sCptFraisTva");
                }
            }
        }
        /// <summary>
        /// Cut to 100 characters, matching the attribute's last argument.
        /// </summary>
        public String sCptFraisVentil { get => private_sCptFraisVentil;
            set {
                if (value == null) value = "";
                if (value != private_sCptFraisVentil) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);

                    private_sCptFraisVentil = value;
                    AjouteHistoriqueModification("private_sCptFraisVentil");
                }
            }
        }
        /// <summary>
        /// Cut to 100 characters, matching the attribute's last argument.
        /// </summary>
        public String sRubPaie { get => private_sRubPaie;
            set {
                if (value == null) value = "";
                if (value != private_sRubPaie) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);

                    private_sRubPaie = value;
                    AjouteHistoriqueModification("private_sRubPaie");
                }
            }
        }
        /// <summary>
        /// A memo value, cut only beyond 65536 characters.
        /// </summary>
        public String sAide { get => private_sAide;
            set {
                if (value == null) value = "";
                if (value != private_sAide) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                        value = value.Substring(0, 65536);

                    private_sAide = value;
                    AjouteHistoriqueModification("private_sAide");
                }
            }
        }
        /// <summary>
        /// Limit of 100 characters, matching the 100 in PREST_TEXTE1's attribute.
        /// </summary>
        public String sTexte1 { get => private_sTexte1;
            set {
                if (value == null) value = "";
                if (value != private_sTexte1) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);

                    private_sTexte1 = value;
                    AjouteHistoriqueModification("private_sTexte1");
                }
            }
        }
        /// <summary>
        /// The comparison on Int32? is lifted: null against null counts as equal and makes no call,
        /// while null to 4 or 4 to null counts as a change.
        /// </summary>
        public Int32? iTypeUniteTps { get => private_iTypeUniteTps;
            set {
                if (value != private_iTypeUniteTps) {
                    private_iTypeUniteTps = value;
                    AjouteHistoriqueModification("private_iTypeUniteTps");
                }
            }
        }
    }
}

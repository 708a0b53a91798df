/*
 * Holds one CORRESP row as private fields, each tagged with a column attribute, plus two linked
 * records for CRITCOR and TITRE. Each field is reached through a public property. String setters
 * turn null into "", do nothing when the value is unchanged, then either cut the text to a fixed
 * length or check a date (throwing on a bad one). Only then do they store the value and pass the
 * backing field's name to the inherited AjouteHistoriqueModification. Numeric and object setters
 * only compare and notify. GetLibelle and ToString build display text from the stored values.
 */
namespace BRIDATO.DiaClient.Gestion
{
    using BRIDATO.SQL;
    using BRIDATO.Util;

    /// <summary>
    /// Maps this record to the CORRESP table. The matching table type is the one returned by
    /// getTypeBRIDATOTable, so the two must be kept together.
    /// </summary>
    [BRIDATOAttributTableBdd("CORRESP", false)]
    public class BRIDATOEnrCorresp : BRIDATOEnr
    {

        /// <summary>
        /// COR_ID is the only column attribute in this class that passes true as its second
        /// argument. The field stays 0 until idId is set, which is also what ToString shows for a
        /// new record.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_ID", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private long private_idId;
        /// <summary>
        /// Links this row's CRITCOR_CODE column to CRITCOR.CRITCOR_CODE. The field holds the
        /// related BRIDATOEnrCritcor object rather than the code text, and stays null until
        /// oCritcor is assigned.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("critcors", "CORRESP.CRITCOR_CODE", "CRITCOR.CRITCOR_CODE", 0, 36)]
		private BRIDATOEnrCritcor private_oCritcor;
        /// <summary>
        /// Links this row's TITRE_CODE column to TITRE.TITRE_CODE through a BRIDATOEnrTitre object.
        /// GetLibelle reads sCourt from it when it is not null.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("titres", "CORRESP.TITRE_CODE", "TITRE.TITRE_CODE", 0, 36)]
        private BRIDATOEnrTitre private_oTitre;
        /// <summary>
        /// For string columns, the attribute's last argument equals the length the matching setter
        /// cuts to (20 here for sCode). Change the attribute and the setter together so the two
        /// stay in step.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 154, 20)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("COR_NOM", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 80)]
        private string private_sNom = "";
        [BRIDATOAttributRubriqueBdd("COR_PRENOM", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 7, 40)]
        private string private_sPrenom = "";
        [BRIDATOAttributRubriqueBdd("COR_TEL1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 20)]
        private string private_sTel1 = "";
        [BRIDATOAttributRubriqueBdd("COR_TEL2", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 20)]
        private string private_sTel2 = "";
        [BRIDATOAttributRubriqueBdd("COR_GSM", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 20)]
        private string private_sGsm = "";
        [BRIDATOAttributRubriqueBdd("COR_FAX", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 20)]
        private string private_sFax = "";
        /// <summary>
        /// The last argument 100 matches the cut in sEmail. No address format is checked anywhere
        /// in this class.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_EMAIL", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 94, 100)]
        private string private_sEmail = "";
        /// <summary>
        /// Numeric columns pass 0 as the last argument, and their setters apply no length or range
        /// check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_ID_ADJOINT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 40, 0)]
        private long private_idAdjoint;
        [BRIDATOAttributRubriqueBdd("COR_ADR1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 7, 40)]
        private string private_sAdr1 = "";
        [BRIDATOAttributRubriqueBdd("COR_ADR2", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 7, 40)]
        private string private_sAdr2 = "";
        [BRIDATOAttributRubriqueBdd("COR_ADR3", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 7, 40)]
        private string private_sAdr3 = "";
        [BRIDATOAttributRubriqueBdd("POSTAL_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 7, 10)]
        private string private_sPostalCode = "";
        [BRIDATOAttributRubriqueBdd("COR_VILLE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 7, 40)]
        private string private_sVille = "";
        /// <summary>
        /// The COR_MEMO column is held in private_s and exposed through the property s. Both the
        /// attribute and the setter use 65536 as the limit.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_MEMO", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 65536)]
        private string private_s = "";
        /// <summary>
        /// Dates are held as strings. This attribute ends in 8, but the dDateNaissance setter
        /// validates the text through BRIDATODate instead of cutting it to a length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_DATE_NAISSANCE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 7, 8)]
        private string private_dDateNaissance = "";
        [BRIDATOAttributRubriqueBdd("COR_WEB", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 7, 100)]
        private string private_sWeb = "";
        /// <summary>
        /// Decimal columns have no length. Their setter compares values with != and stores any
        /// decimal.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_M_CHIFFRE1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private decimal private_rChiffre1;
        [BRIDATOAttributRubriqueBdd("COR_M_CHIFFRE2", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private decimal private_rChiffre2;
        [BRIDATOAttributRubriqueBdd("COR_TEXTE1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 153, 30)]
        private string private_sTexte1 = "";
        [BRIDATOAttributRubriqueBdd("COR_TEXTE2", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 30)]
        private string private_sTexte2 = "";
        [BRIDATOAttributRubriqueBdd("COR_TEXTE3", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 30)]
        private string private_sTexte3 = "";
        [BRIDATOAttributRubriqueBdd("COR_LISTE1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 30)]
        private string private_sListe1 = "";
        [BRIDATOAttributRubriqueBdd("COR_LISTE2", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 30)]
        private string private_sListe2 = "";
        /// <summary>
        /// The modification timestamp is a plain string limited to 14. Unlike the date fields, its
        /// setter truncates and runs no date validation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_DATEHEURE_MODIF", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 19, 14)]
        private string private_dhDateheureModif = "";
        /// <summary>
        /// The column name is COL_CODE_MODIF exactly as written here. The sColModif property cuts
        /// values to 10.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE_MODIF", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 19, 10)]
        private string private_sColModif = "";
        [BRIDATOAttributRubriqueBdd("COR_DEPTNAISS", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 304, 3)]
        private string private_sDeptnaiss = "";
        [BRIDATOAttributRubriqueBdd("COR_COMMUNENAISS", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 56, 40)]
        private string private_sCommunenaiss = "";
        /// <summary>
        /// COR_PAYS_CODE maps to private_sPaysCodeNaissance, while the PAYS_CODE column further
        /// down maps to private_sPaysCode. Keep the two pairs apart when editing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_PAYS_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 450, 40)]
        private string private_sPaysCodeNaissance = "";
        [BRIDATOAttributRubriqueBdd("COR_NOM_MARITAL", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 56, 50)]
        private string private_sNomMarital = "";
        [BRIDATOAttributRubriqueBdd("PAYS_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 70, 100)]
        private string private_sPaysCode = "";
        [BRIDATOAttributRubriqueBdd("PE_GUID", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 73, 100)]
        private string private_sPeGuid = "";
        [BRIDATOAttributRubriqueBdd("COR_LISTE3", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 153, 100)]
        private string private_sListe3 = "";
        [BRIDATOAttributRubriqueBdd("COR_LISTE4", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 153, 100)]
        private string private_sListe4 = "";
        [BRIDATOAttributRubriqueBdd("COR_TEXTE4", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 153, 100)]
        private string private_sTexte4 = "";
        [BRIDATOAttributRubriqueBdd("COR_INSEE_COMMUNENAISS", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 221, 5)]
        private string private_sInseeCommunenaiss = "";
        /// <summary>
        /// COR_DATE_1 and COR_DATE_2 follow the same rule as the birth date. Their setters validate
        /// through BRIDATODate and throw rather than truncate.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COR_DATE_1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 270, 8)]
        private string private_dDate1 = "";
        [BRIDATOAttributRubriqueBdd("COR_DATE_2", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 270, 8)]
        private string private_dDate2 = "";
        [BRIDATOAttributRubriqueBdd("COR_NIF", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 800, 13)]
        private string private_sNif = "";

        /// <summary>
        /// Public field with no column attribute. Assigning it goes straight to the field and never
        /// reaches AjouteHistoriqueModification.
        /// </summary>
        public BRIDATOEnrWebuser_isuite Webuser;

        /// <summary>
        /// The constructor does nothing itself, so the field initializers decide the start state:
        /// every string is "", every number is 0 and both linked objects are null. Because string
        /// setters also turn null into "", strings written through the properties never hold null.
        /// </summary>
        public BRIDATOEnrCorresp()
        {
        }

        /// <summary>
        /// Returns the Type object of BRIDATOTableCorresp, not an instance of it.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCorresp);
        }

        /// <summary>
        /// Returns only the id in decimal text. For example, idId 1234 gives "1234", and a record
        /// whose id was never set gives "0".
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }

        /// <summary>
        /// Id setter. Assigning the id already held changes nothing and sends no notification.
        /// </summary>
        public long idId
        {
            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The string passed here must spell the backing field's name exactly. Every
                    // setter in this class follows the same rule, so renaming a field means
                    // updating its string too.
                    AjouteHistoriqueModification("private_idId");
                }
            }
            get
            {
                return this.private_idId;
            }
        }

        /// <summary>
        /// String setter in the order used by every text property here: null or "" becomes "", the
        /// result is compared with the stored text, a different value is cut to 20 characters, then
        /// it is stored and AjouteHistoriqueModification is called. Example: stored "" and null
        /// assigned gives "" equal to "", so nothing happens.
        /// </summary>
        public string sCode
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                // The comparison uses the uncut input. If a 25-character string whose first 20
                // characters equal the stored code is assigned again, it still passes this test,
                // the same 20 characters are stored, and AjouteHistoriqueModification is called
                // once more.
                if (value != this.private_sCode)
                {
                    if (value != "" && value.Length > 20)
                    {
                        // Substring keeps the leading characters. A 25-character code keeps
                        // characters 0 to 19 and silently drops the last 5 without raising an
                        // error.
                        value = value.Substring(0, 20) ;
                    }
                    this.private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
            get
            {
                return this.private_sCode;
            }
        }

        /// <summary>
        /// Assigning the object already held changes nothing. Null is accepted and clears the link
        /// without any check.
        /// </summary>
        public BRIDATOEnrCritcor oCritcor
        {
            set {
                if (value != this.private_oCritcor) {
                    this.private_oCritcor = value;
                    AjouteHistoriqueModification("private_oCritcor");
                }
            }
            get {
                return this.private_oCritcor;
            }
        }

        /// <summary>
        /// Same pattern as oCritcor. Setting this to null makes GetLibelle leave out the title
        /// part.
        /// </summary>
        public BRIDATOEnrTitre oTitre
        {
            set {
                if (value != this.private_oTitre) {
                    this.private_oTitre = value;
                    AjouteHistoriqueModification("private_oTitre");
                }
            }
            get {
                return this.private_oTitre;
            }
        }

        /// <summary>
        /// Name setter limited to 80 characters. A 100-character name keeps its first 80.
        /// GetLibelle uses this value directly.
        /// </summary>
        public string sNom
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNom)
                {
                    if (value != "" && value.Length > 80)
                    {
                        value = value.Substring(0, 80) ;
                    }
                    this.private_sNom = value;
                    AjouteHistoriqueModification("private_sNom");
                }
            }
            get
            {
                return this.private_sNom;
            }
        }

        /// <summary>
        /// First-name setter limited to 40 characters. An empty value is stored as "", which leaves
        /// a trailing space in GetLibelle's output.
        /// </summary>
        public string sPrenom
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPrenom)
                {
                    if (value != "" && value.Length > 40)
                    {
                        value = value.Substring(0, 40) ;
                    }
                    this.private_sPrenom = value;
                    AjouteHistoriqueModification("private_sPrenom");
                }
            }
            get
            {
                return this.private_sPrenom;
            }
        }

        /// <summary>
        /// Phone setter limited to 20 characters. Any characters are accepted, and no digit or
        /// format check is made.
        /// </summary>
        public string sTel1
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTel1)
                {
                    if (value != "" && value.Length > 20)
                    {
                        value = value.Substring(0, 20) ;
                    }
                    this.private_sTel1 = value;
                    AjouteHistoriqueModification("private_sTel1");
                }
            }
            get
            {
                return this.private_sTel1;
            }
        }

        /// <summary>
        /// Second phone setter, same rules as sTel1 with a 20-character cut.
        /// </summary>
        public string sTel2
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTel2)
                {
                    if (value != "" && value.Length > 20)
                    {
                        value = value.Substring(0, 20) ;
                    }
                    this.private_sTel2 = value;
                    AjouteHistoriqueModification("private_sTel2");
                }
            }
            get
            {
                return this.private_sTel2;
            }
        }

        /// <summary>
        /// 20-character cut with no format check. A 22-character value keeps its first 20.
        /// </summary>
        public string sGsm
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sGsm)
                {
                    if (value != "" && value.Length > 20)
                    {
                        value = value.Substring(0, 20) ;
                    }
                    this.private_sGsm = value;
                    AjouteHistoriqueModification("private_sGsm");
                }
            }
            get
            {
                return this.private_sGsm;
            }
        }

        /// <summary>
        /// Same 20-character rule as the phone setters.
        /// </summary>
        public string sFax
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sFax)
                {
                    if (value != "" && value.Length > 20)
                    {
                        value = value.Substring(0, 20) ;
                    }
                    this.private_sFax = value;
                    AjouteHistoriqueModification("private_sFax");
                }
            }
            get
            {
                return this.private_sFax;
            }
        }

        /// <summary>
        /// Limited to 100 characters. Text longer than that is cut, and no format is checked.
        /// </summary>
        public string sEmail
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sEmail)
                {
                    if (value != "" && value.Length > 100)
                    {
                        value = value.Substring(0, 100) ;
                    }
                    this.private_sEmail = value;
                    AjouteHistoriqueModification("private_sEmail");
                }
            }
            get
            {
                return this.private_sEmail;
            }
        }

        /// <summary>
        /// Accepts any long value, including 0 and negatives. The setter does not check that
        /// another record with this id exists.
        /// </summary>
        public long idAdjoint
        {
            set
            {
                if (value != this.private_idAdjoint)
                {
                    this.private_idAdjoint = value;
                    AjouteHistoriqueModification("private_idAdjoint");
                }
            }
            get
            {
                return this.private_idAdjoint;
            }
        }

        /// <summary>
        /// First address line, cut to 40 characters. A 45-character line keeps its first 40.
        /// </summary>
        public string sAdr1
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAdr1)
                {
                    if (value != "" && value.Length > 40)
                    {
                        value = value.Substring(0, 40) ;
                    }
                    this.private_sAdr1 = value;
                    AjouteHistoriqueModification("private_sAdr1");
                }
            }
            get
            {
                return this.private_sAdr1;
            }
        }

        /// <summary>
        /// Second address line, same 40-character cut.
        /// </summary>
        public string sAdr2
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAdr2)
                {
                    if (value != "" && value.Length > 40)
                    {
                        value = value.Substring(0, 40) ;
                    }
                    this.private_sAdr2 = value;
                    AjouteHistoriqueModification("private_sAdr2");
                }
            }
            get
            {
                return this.private_sAdr2;
            }
        }

        /// <summary>
        /// Third address line, same 40-character cut.
        /// </summary>
        public string sAdr3
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAdr3)
                {
                    if (value != "" && value.Length > 40)
                    {
                        value = value.Substring(0, 40) ;
                    }
                    this.private_sAdr3 = value;
                    AjouteHistoriqueModification("private_sAdr3");
                }
            }
            get
            {
                return this.private_sAdr3;
            }
        }

        /// <summary>
        /// Cut to 10 characters with no digit or format check, so "1234567890AB" becomes
        /// "1234567890".
        /// </summary>
        public string sPostalCode
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPostalCode)
                {
                    if (value != "" && value.Length > 10)
                    {
                        value = value.Substring(0, 10) ;
                    }
                    this.private_sPostalCode = value;
                    AjouteHistoriqueModification("private_sPostalCode");
                }
            }
            get
            {
                return this.private_sPostalCode;
            }
        }

        /// <summary>
        /// City, cut to 40 characters.
        /// </summary>
        public string sVille
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sVille)
                {
                    if (value != "" && value.Length > 40)
                    {
                        value = value.Substring(0, 40) ;
                    }
                    this.private_sVille = value;
                    AjouteHistoriqueModification("private_sVille");
                }
            }
            get
            {
                return this.private_sVille;
            }
        }

        /// <summary>
        /// Setter for the COR_MEMO text. Values up to 65536 characters are stored whole, and longer
        /// ones keep only their first 65536.
        /// </summary>
        public string s
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_s)
                {
                    if (value != "" && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536) ;
                    }
                    this.private_s = value;
                    AjouteHistoriqueModification("private_s");
                }
            }
            get
            {
                return this.private_s;
            }
        }

        /// <summary>
        /// Date setter. "" or null clears the value without validation. Any other text must pass
        /// BRIDATODate.DateValide with Format.ISO, or else BRIDATOEnrExceptionDateInvalide is
        /// thrown. No truncation is applied.
        /// </summary>
        public string dDateNaissance
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateNaissance)
                {
                    if (value != "" && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        // The throw comes before the assignment. A rejected date leaves the stored
                        // value untouched and sends no notification, so callers must catch this
                        // exception when they set user input.
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de naissance) ");
                    }
                    this.private_dDateNaissance = value;
                    AjouteHistoriqueModification("private_dDateNaissance");
                }
            }
            get
            {
                return this.private_dDateNaissance;
            }
        }

        /// <summary>
        /// Cut to 100 characters. No format check is made.
        /// </summary>
        public string sWeb
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sWeb)
                {
                    if (value != "" && value.Length > 100)
                    {
                        value = value.Substring(0, 100) ;
                    }
                    this.private_sWeb = value;
                    AjouteHistoriqueModification("private_sWeb");
                }
            }
            get
            {
                return this.private_sWeb;
            }
        }

        /// <summary>
        /// Decimal equality ignores scale, so 1.0m != 1.00m is false. Assigning 1.00 over a stored
        /// 1.0 keeps the old scale and sends no notification.
        /// </summary>
        public decimal rChiffre1
        {
            set
            {
                if (value != this.private_rChiffre1)
                {
                    this.private_rChiffre1 = value;
                    AjouteHistoriqueModification("private_rChiffre1");
                }
            }
            get
            {
                return this.private_rChiffre1;
            }
        }

        /// <summary>
        /// Same comparison as rChiffre1. Any decimal is stored, with no range check.
        /// </summary>
        public decimal rChiffre2
        {
            set
            {
                if (value != this.private_rChiffre2)
                {
                    this.private_rChiffre2 = value;
                    AjouteHistoriqueModification("private_rChiffre2");
                }
            }
            get
            {
                return this.private_rChiffre2;
            }
        }

        /// <summary>
        /// Cut to 30 characters, matching the attribute's last argument.
        /// </summary>
        public string sTexte1
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTexte1)
                {
                    if (value != "" && value.Length > 30)
                    {
                        value = value.Substring(0, 30) ;
                    }
                    this.private_sTexte1 = value;
                    AjouteHistoriqueModification("private_sTexte1");
                }
            }
            get
            {
                return this.private_sTexte1;
            }
        }

        /// <summary>
        /// Cut to 30 characters. A 31-character value loses its last character.
        /// </summary>
        public string sTexte2
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTexte2)
                {
                    if (value != "" && value.Length > 30)
                    {
                        value = value.Substring(0, 30) ;
                    }
                    this.private_sTexte2 = value;
                    AjouteHistoriqueModification("private_sTexte2");
                }
            }
            get
            {
                return this.private_sTexte2;
            }
        }

        /// <summary>
        /// Cut to 30 characters, same as the other early text fields.
        /// </summary>
        public string sTexte3
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTexte3)
                {
                    if (value != "" && value.Length > 30)
                    {
                        value = value.Substring(0, 30) ;
                    }
                    this.private_sTexte3 = value;
                    AjouteHistoriqueModification("private_sTexte3");
                }
            }
            get
            {
                return this.private_sTexte3;
            }
        }

        /// <summary>
        /// Cut to 30 characters. The setter accepts any text and does not compare it against a set
        /// of allowed entries.
        /// </summary>
        public string sListe1
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sListe1)
                {
                    if (value != "" && value.Length > 30)
                    {
                        value = value.Substring(0, 30) ;
                    }
                    this.private_sListe1 = value;
                    AjouteHistoriqueModification("private_sListe1");
                }
            }
            get
            {
                return this.private_sListe1;
            }
        }

        /// <summary>
        /// Same 30-character rule as sListe1.
        /// </summary>
        public string sListe2
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sListe2)
                {
                    if (value != "" && value.Length > 30)
                    {
                        value = value.Substring(0, 30) ;
                    }
                    this.private_sListe2 = value;
                    AjouteHistoriqueModification("private_sListe2");
                }
            }
            get
            {
                return this.private_sListe2;
            }
        }

        /// <summary>
        /// Cut to 14 characters without any date check. A 16-character string keeps its first 14,
        /// and text that is not a date is stored as is.
        /// </summary>
        public string dhDateheureModif
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dhDateheureModif)
                {
                    if (value != "" && value.Length > 14)
                    {
                        value = value.Substring(0, 14) ;
                    }
                    this.private_dhDateheureModif = value;
                    AjouteHistoriqueModification("private_dhDateheureModif");
                }
            }
            get
            {
                return this.private_dhDateheureModif;
            }
        }

        /// <summary>
        /// Cut to 10 characters. It is stored in the COL_CODE_MODIF column.
        /// </summary>
        public string sColModif
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColModif)
                {
                    if (value != "" && value.Length > 10)
                    {
                        value = value.Substring(0, 10) ;
                    }
                    this.private_sColModif = value;
                    AjouteHistoriqueModification("private_sColModif");
                }
            }
            get
            {
                return this.private_sColModif;
            }
        }

        /// <summary>
        /// Cut to 3 characters, so "1234" is stored as "123".
        /// </summary>
        public string sDeptnaiss
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sDeptnaiss)
                {
                    if (value != "" && value.Length > 3)
                    {
                        value = value.Substring(0, 3) ;
                    }
                    this.private_sDeptnaiss = value;
                    AjouteHistoriqueModification("private_sDeptnaiss");
                }
            }
            get
            {
                return this.private_sDeptnaiss;
            }
        }

        /// <summary>
        /// Cut to 40 characters.
        /// </summary>
        public string sCommunenaiss
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sCommunenaiss)
                {
                    if (value != "" && value.Length > 40)
                    {
                        value = value.Substring(0, 40) ;
                    }
                    this.private_sCommunenaiss = value;
                    AjouteHistoriqueModification("private_sCommunenaiss");
                }
            }
            get
            {
                return this.private_sCommunenaiss;
            }
        }

        /// <summary>
        /// Writes the COR_PAYS_CODE column. It is cut to 40, unlike sPaysCode, which allows 100.
        /// </summary>
        public string sPaysCodeNaissance
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPaysCodeNaissance)
                {
                    if (value != "" && value.Length > 40)
                    {
                        value = value.Substring(0, 40) ;
                    }
                    this.private_sPaysCodeNaissance = value;
                    AjouteHistoriqueModification("private_sPaysCodeNaissance");
                }
            }
            get
            {
                return this.private_sPaysCodeNaissance;
            }
        }

        /// <summary>
        /// Cut to 50 characters.
        /// </summary>
        public string sNomMarital
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNomMarital)
                {
                    if (value != "" && value.Length > 50)
                    {
                        value = value.Substring(0, 50) ;
                    }
                    this.private_sNomMarital = value;
                    AjouteHistoriqueModification("private_sNomMarital");
                }
            }
            get
            {
                return this.private_sNomMarital;
            }
        }

        /// <summary>
        /// Writes the PAYS_CODE column and is cut to 100 characters.
        /// </summary>
        public string sPaysCode
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPaysCode)
                {
                    if (value != "" && value.Length > 100)
                    {
                        value = value.Substring(0, 100) ;
                    }
                    this.private_sPaysCode = value;
                    AjouteHistoriqueModification("private_sPaysCode");
                }
            }
            get
            {
                return this.private_sPaysCode;
            }
        }

        /// <summary>
        /// Stored as plain text cut to 100 characters. The setter does not check the shape of the
        /// value.
        /// </summary>
        public string sPeGuid
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPeGuid)
                {
                    if (value != "" && value.Length > 100)
                    {
                        value = value.Substring(0, 100) ;
                    }
                    this.private_sPeGuid = value;
                    AjouteHistoriqueModification("private_sPeGuid");
                }
            }
            get
            {
                return this.private_sPeGuid;
            }
        }

        /// <summary>
        /// Cut to 100 characters. This is longer than the 30-character limit of sListe1 and
        /// sListe2.
        /// </summary>
        public string sListe3
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sListe3)
                {
                    if (value != "" && value.Length > 100)
                    {
                        value = value.Substring(0, 100) ;
                    }
                    this.private_sListe3 = value;
                    AjouteHistoriqueModification("private_sListe3");
                }
            }
            get
            {
                return this.private_sListe3;
            }
        }

        /// <summary>
        /// Same 100-character rule as sListe3.
        /// </summary>
        public string sListe4
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sListe4)
                {
                    if (value != "" && value.Length > 100)
                    {
                        value = value.Substring(0, 100) ;
                    }
                    this.private_sListe4 = value;
                    AjouteHistoriqueModification("private_sListe4");
                }
            }
            get
            {
                return this.private_sListe4;
            }
        }

        /// <summary>
        /// Cut to 100 characters. The earlier text fields stop at 30.
        /// </summary>
        public string sTexte4
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTexte4)
                {
                    if (value != "" && value.Length > 100)
                    {
                        value = value.Substring(0, 100) ;
                    }
                    this.private_sTexte4 = value;
                    AjouteHistoriqueModification("private_sTexte4");
                }
            }
            get
            {
                return this.private_sTexte4;
            }
        }

        /// <summary>
        /// Cut to 5 characters. A 6-character value keeps its first 5, and no digit check is made.
        /// </summary>
        public string sInseeCommunenaiss
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sInseeCommunenaiss)
                {
                    if (value != "" && value.Length > 5)
                    {
                        value = value.Substring(0, 5) ;
                    }
                    this.private_sInseeCommunenaiss = value;
                    AjouteHistoriqueModification("private_sInseeCommunenaiss");
                }
            }
            get
            {
                return this.private_sInseeCommunenaiss;
            }
        }

        /// <summary>
        /// Validated like dDateNaissance. The exception message names the field, so a caller can
        /// tell which date failed.
        /// </summary>
        public string dDate1
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDate1)
                {
                    if (value != "" && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date 1) ");
                    }
                    this.private_dDate1 = value;
                    AjouteHistoriqueModification("private_dDate1");
                }
            }
            get
            {
                return this.private_dDate1;
            }
        }

        /// <summary>
        /// Same validation as dDate1, with its own message in the exception.
        /// </summary>
        public string dDate2
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDate2)
                {
                    if (value != "" && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date 2) ");
                    }
                    this.private_dDate2 = value;
                    AjouteHistoriqueModification("private_dDate2");
                }
            }
            get
            {
                return this.private_dDate2;
            }
        }

        /// <summary>
        /// Cut to 13 characters. A 15-character value keeps its first 13, and no format check is
        /// made.
        /// </summary>
        public string sNif
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNif)
                {
                    if (value != "" && value.Length > 13)
                    {
                        value = value.Substring(0, 13) ;
                    }
                    this.private_sNif = value;
                    AjouteHistoriqueModification("private_sNif");
                }
            }
            get
            {
                return this.private_sNif;
            }
        }

        /// <summary>
        /// Builds a label by joining title short form, name and first name with single spaces.
        /// Example: sCourt "T", sNom "N", sPrenom "P" gives "T N P". Empty parts still leave their
        /// spaces, so an empty sPrenom gives "T N ". A null sCourt adds nothing, because C#
        /// concatenation treats null as empty.
        /// </summary>
        public string GetLibelle()
        {
            // Without a linked title the label starts with the name, for example "N P".
            if(oTitre != null)
                return this.oTitre.sCourt + " " + this.sNom + " " + this.sPrenom;
            else
                return this.sNom + " " + this.sPrenom;

        }
    }
}

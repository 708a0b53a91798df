/*
 * Maps one row of the ASSOCIE table onto a BRIDATOEnr subclass: each private field carries a
 * BRIDATOAttributRubriqueBdd naming its column, and a public property of the same type wraps it.
 * Each setter compares the incoming value with the stored one and, only when they differ, stores
 * it and calls the inherited AjouteHistoriqueModification with the private field's name. Field
 * initializers and direct field writes bypass that call. String setters also turn null into an
 * empty string and cut the text to the length given as the last attribute argument.
 * getTypeBRIDATOTable hands BRIDATOTableAssocie to table-level code, and ToString yields the
 * ASS_CODE value as text.
 */
using System;
using BRIDATO.SQL;

/// <summary>
/// classe BRIDATOEnrAssocie de l'enregistrement sur la base de donnée les interface d'accès à cette table est BRIDATOTableAssocie
/// </summary>
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// The first argument is the table name this record is bound to; the column attributes on the
    /// fields below are read against it.
    /// </summary>
    [BRIDATOAttributTableBdd("ASSOCIE", false, false)]
    public class BRIDATOEnrAssocie : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur de la classe BRIDATOEnrAssocie
        /// </summary>
        public BRIDATOEnrAssocie()
            : base()
        { }

        /// <summary>
        /// Déclaration des données usuelles d'un enregistrement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ASS_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private int private_iId = 0;
        /// <summary>
        /// Boolean and numeric columns pass a default as text in the third argument ("false" for
        /// bool fields, "0" for int and double fields), while string and date columns pass
        /// ACDSQLConst.Aucune instead; a new column should follow the same pattern for its type.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ASS_MORALE", false, "false", true, false, 1, 0)]
        private bool private_bMorale = false;
        /// <summary>
        /// For every string column, the last attribute argument equals the length its property
        /// setter truncates to, here 5 for ASS_TITRE. Changing one without the other lets the
        /// stored length and the declared length disagree.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ASS_TITRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 5)]
        private string private_sTitre = "";
        [BRIDATOAttributRubriqueBdd("ASS_RS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 50)]
        private string private_sRs = "";
        [BRIDATOAttributRubriqueBdd("ASS_PRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 20)]
        private string private_sPrenom = "";
        [BRIDATOAttributRubriqueBdd("ASS_NOMJF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 30)]
        private string private_sNomjf = "";
        /// <summary>
        /// Numeric defaults in the attribute ("0") and the C# initializer (0) agree, so a fresh
        /// record and the declared column default start from the same value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ASS_NBPART", false, "0", true, false, 1, 0)]
        private double private_rNbpart = 0;
        [BRIDATOAttributRubriqueBdd("ASS_NUMV", false, "0", true, false, 1, 0)]
        private int private_iNumv = 0;
        [BRIDATOAttributRubriqueBdd("ASS_BTQ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 1)]
        private string private_sBtq = "";
        [BRIDATOAttributRubriqueBdd("ASS_NATV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 26)]
        private string private_sNatv = "";
        [BRIDATOAttributRubriqueBdd("ASS_CPLT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 32)]
        private string private_sCplt = "";
        [BRIDATOAttributRubriqueBdd("ASS_CP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 5)]
        private string private_sCp = "";
        [BRIDATOAttributRubriqueBdd("ASS_BUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 26)]
        private string private_sBur = "";
        [BRIDATOAttributRubriqueBdd("ASS_PAYS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 3)]
        private string private_sPays = "";
        [BRIDATOAttributRubriqueBdd("ASS_MAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 100)]
        private string private_sMail = "";
        [BRIDATOAttributRubriqueBdd("ASS_TEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 20)]
        private string private_sTel = "";
        [BRIDATOAttributRubriqueBdd("ASS_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 20)]
        private string private_sFax = "";
        /// <summary>
        /// Unlike the other fields this one has no initializer, so a new record holds
        /// default(DateTime), the DateTime.MinValue instant. Its last attribute argument is 8 even
        /// though the setter does no truncation for dates.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ASS_DATN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 8)]
        private DateTime private_dDatn;
        [BRIDATOAttributRubriqueBdd("ASS_DEPN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 2)]
        private string private_sDepn = "";
        [BRIDATOAttributRubriqueBdd("ASS_COMN_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 5)]
        private string private_sComnCode = "";
        [BRIDATOAttributRubriqueBdd("ASS_COMN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 26)]
        private string private_sComn = "";
        [BRIDATOAttributRubriqueBdd("ASS_PAYSN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 3)]
        private string private_sPaysn = "";
        [BRIDATOAttributRubriqueBdd("ASS_PROF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 30)]
        private string private_sProf = "";
        [BRIDATOAttributRubriqueBdd("ASS_SIRET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 14)]
        private string private_sSiret = "";
        [BRIDATOAttributRubriqueBdd("ASS_REP3165", false, "false", true, false, 1, 0)]
        private bool private_bRep3165 = false;
        [BRIDATOAttributRubriqueBdd("ASS_PFL", false, "false", true, false, 1, 0)]
        private bool private_bPfl = false;
        [BRIDATOAttributRubriqueBdd("ASS_RETENU", false, "0", true, false, 1, 0)]
        private int private_iRetenu = 0;
        [BRIDATOAttributRubriqueBdd("ASS_RETTX", false, "0", true, false, 1, 0)]
        private double private_rRettx = 0;
        [BRIDATOAttributRubriqueBdd("ASS_NUM_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 12)]
        private string private_sNumCpt = "";
        [BRIDATOAttributRubriqueBdd("ASS_NUM_CPT_ICC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 12)]
        private string private_sNumCptIcc = "";
        [BRIDATOAttributRubriqueBdd("ASS_PFL_ICC", false, "false", true, false, 1, 0)]
        private bool private_bPflIcc = false;
        [BRIDATOAttributRubriqueBdd("ASS_RETENU_AUTRE", false, "0", true, false, 1, 0)]
        private int private_iRetenuAutre = 0;
        [BRIDATOAttributRubriqueBdd("ASS_RETTX_AUTRE", false, "0", true, false, 1, 0)]
        private double private_rRettxAutre = 0;
        /// <summary>
        /// The six fields below mirror the address fields ASS_NUMV, ASS_NATV, ASS_CPLT, ASS_CP,
        /// ASS_BUR and ASS_PAYS, with the same types and the same lengths (26, 32, 5, 26, 3).
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ASS_NUMV_FIN", false, "0", true, false, 1, 0)]
        private int private_iNumvFin = 0;               ///Numéro de voie du fin de séjour
        [BRIDATOAttributRubriqueBdd("ASS_NATV_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 26)]
        private string private_sNatvFin = "";                     ///Nature de la voie du fin de séjour
        [BRIDATOAttributRubriqueBdd("ASS_CPLT_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 32)]
        private string private_sCpltFin = "";                     ///Complément destinataire du fin de séjour
        [BRIDATOAttributRubriqueBdd("ASS_CP_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 5)]
        private string private_sCpFin = "";                     ///Code postal du fin de séjour
        [BRIDATOAttributRubriqueBdd("ASS_BUR_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 26)]
        private string private_sBurFin = "";                    ///Bureau distributeur du fin de séjour
        [BRIDATOAttributRubriqueBdd("ASS_PAYS_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 3)]
        private string private_sPaysFin = "";                     ///Pays  du fin de séjour
        [BRIDATOAttributRubriqueBdd("ASS_INFO_RSI", false, "0", true, false, 1, 0)]
        private int private_iInfoRsi = 0;                      ///Information pour rsi si z et que rep3165 est coché et case np cochée



        /// <summary>
        /// Mes prorpiétés
        /// </summary>
        public int iId
        {
            // Getters return the private field as is; reading never touches the modification
            // history.
            get { return private_iId; }
            set
            {
                // An assignment of the current value is a no-op, so nothing is logged for it. For
                // a fresh record, setting 0 does not record a change because 0 is already the
                // stored value.
                if (value != this.private_iId)
                {
                    this.private_iId = value;
                    // The string passed is the private field's name, not the property name.
                    // Renaming the field without updating this literal leaves the history pointing
                    // at a name that no longer exists in the class.
                    this.AjouteHistoriqueModification("private_iId");
                }
            }
        }
        /// <summary>
        /// Same pattern as iId: store and log only when the boolean actually flips.
        /// </summary>
        public bool bMorale
        {
            get { return private_bMorale; }
            set
            {
                if (value != this.private_bMorale)
                {
                    this.private_bMorale = value;
                    this.AjouteHistoriqueModification("private_bMorale");
                }
            }
        }
        /// <summary>
        /// Same string pattern as every text property below: normalise null, compare, truncate,
        /// store, log.
        /// </summary>
        public string sTitre
        {
            get { return private_sTitre; }
            set
            {
                // Null and empty both become "", so the stored field never holds null through this
                // setter and a null assignment on a fresh record is a no-op.
                if (String.IsNullOrEmpty(value)) value = "";
                // The comparison runs on the untruncated text. If the field holds "ABCDE" and
                // "ABCDEF" is assigned, the two differ, the value is cut back to "ABCDE", and a
                // modification is recorded although the stored text is the same.
                if (value != private_sTitre)
                {
                    // Substring counts UTF-16 characters: "ABCDEFGH" (8) becomes "ABCDE" (5),
                    // while a 5-character value passes unchanged.
                    if (!String.IsNullOrEmpty(value) && value.Length > 5) value = value.Substring(0, 5);
                    this.private_sTitre = value;
                    this.AjouteHistoriqueModification("private_sTitre");
                }
            }
        }
        /// <summary>
        /// Longest company-style text column besides the mail: values beyond 50 characters are cut
        /// to their first 50.
        /// </summary>
        public string sRs
        {
            get { return private_sRs; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sRs)
                {
                    // For example, a 60-character value keeps characters 0 to 49; the remaining 10
                    // are dropped without any error.
                    if (!String.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50);
                    this.private_sRs = value;
                    this.AjouteHistoriqueModification("private_sRs");
                }
            }
        }
        public string sPrenom
        {
            get { return private_sPrenom; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sPrenom)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
                    this.private_sPrenom = value;
                    this.AjouteHistoriqueModification("private_sPrenom");
                }
            }
        }
        public string sNomjf
        {
            get { return private_sNomjf; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNomjf)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 30) value = value.Substring(0, 30);
                    this.private_sNomjf = value;
                    this.AjouteHistoriqueModification("private_sNomjf");
                }
            }
        }
        /// <summary>
        /// Doubles are compared with exact equality, so 0.1 + 0.2 assigned over a stored 0.3 counts
        /// as a change and is logged.
        /// </summary>
        public double rNbpart
        {
            get { return private_rNbpart; }
            set
            {
                if (value != this.private_rNbpart)
                {
                    this.private_rNbpart = value;
                    this.AjouteHistoriqueModification("private_rNbpart");
                }
            }
        }
        /// <summary>
        /// Plain integer with the usual store-and-log-on-change rule; no range check is done here,
        /// so negatives are accepted.
        /// </summary>
        public int iNumv
        {
            get { return private_iNumv; }
            set
            {
                if (value != this.private_iNumv)
                {
                    this.private_iNumv = value;
                    this.AjouteHistoriqueModification("private_iNumv");
                }
            }
        }
        /// <summary>
        /// One-character column: "BIS" would be stored as "B", since only the first character is
        /// kept.
        /// </summary>
        public string sBtq
        {
            get { return private_sBtq; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sBtq)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    this.private_sBtq = value;
                    this.AjouteHistoriqueModification("private_sBtq");
                }
            }
        }
        public string sNatv
        {
            get { return private_sNatv; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNatv)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 26) value = value.Substring(0, 26);
                    this.private_sNatv = value;
                    this.AjouteHistoriqueModification("private_sNatv");
                }
            }
        }
        public string sCplt
        {
            get { return private_sCplt; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sCplt)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 32) value = value.Substring(0, 32);
                    this.private_sCplt = value;
                    this.AjouteHistoriqueModification("private_sCplt");
                }
            }
        }
        /// <summary>
        /// Five characters: "75001X" is stored as "75001"; shorter values are kept without padding.
        /// </summary>
        public string sCp
        {
            get { return private_sCp; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sCp)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 5) value = value.Substring(0, 5);
                    this.private_sCp = value;
                    this.AjouteHistoriqueModification("private_sCp");
                }
            }
        }
        public string sBur
        {
            get { return private_sBur; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sBur)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 26) value = value.Substring(0, 26);
                    this.private_sBur = value;
                    this.AjouteHistoriqueModification("private_sBur");
                }
            }
        }
        /// <summary>
        /// Three characters, so "FRA" fits exactly and "FRAN" becomes "FRA".
        /// </summary>
        public string sPays
        {
            get { return private_sPays; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sPays)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 3) value = value.Substring(0, 3);
                    this.private_sPays = value;
                    this.AjouteHistoriqueModification("private_sPays");
                }
            }
        }
        /// <summary>
        /// The widest text column, 100 characters; longer addresses are cut with no error raised.
        /// </summary>
        public string sMail
        {
            get { return private_sMail; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sMail)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    this.private_sMail = value;
                    this.AjouteHistoriqueModification("private_sMail");
                }
            }
        }
        public string sTel
        {
            get { return private_sTel; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sTel)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
                    this.private_sTel = value;
                    this.AjouteHistoriqueModification("private_sTel");
                }
            }
        }
        public string sFax
        {
            get { return private_sFax; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sFax)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
                    this.private_sFax = value;
                    this.AjouteHistoriqueModification("private_sFax");
                }
            }
        }
        /// <summary>
        /// Date setter with no normalisation: time of day and Kind are stored as given.
        /// </summary>
        public DateTime dDatn
        {
            get { return private_dDatn; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different Kind is treated as unchanged and the stored Kind stays as before.
                if (value != this.private_dDatn)
                {
                    this.private_dDatn = value;
                    this.AjouteHistoriqueModification("private_dDatn");
                }
            }
        }
        /// <summary>
        /// Two characters: "750" is stored as "75".
        /// </summary>
        public string sDepn
        {
            get { return private_sDepn; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sDepn)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
                    this.private_sDepn = value;
                    this.AjouteHistoriqueModification("private_sDepn");
                }
            }
        }
        /// <summary>
        /// Five-character code column paired with sComn (26 characters) below; the two are set
        /// independently and nothing here keeps them consistent.
        /// </summary>
        public string sComnCode
        {
            get { return private_sComnCode; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sComnCode)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 5) value = value.Substring(0, 5);
                    this.private_sComnCode = value;
                    this.AjouteHistoriqueModification("private_sComnCode");
                }
            }
        }
        public string sComn
        {
            get { return private_sComn; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sComn)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 26) value = value.Substring(0, 26);
                    this.private_sComn = value;
                    this.AjouteHistoriqueModification("private_sComn");
                }
            }
        }
        /// <summary>
        /// Same 3-character limit as sPays and sPaysFin.
        /// </summary>
        public string sPaysn
        {
            get { return private_sPaysn; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sPaysn)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 3) value = value.Substring(0, 3);
                    this.private_sPaysn = value;
                    this.AjouteHistoriqueModification("private_sPaysn");
                }
            }
        }
        public string sProf
        {
            get { return private_sProf; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sProf)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 30) value = value.Substring(0, 30);
                    this.private_sProf = value;
                    this.AjouteHistoriqueModification("private_sProf");
                }
            }
        }
        /// <summary>
        /// Fourteen characters; longer input such as "123456789012345" is cut to "12345678901234"
        /// with no digit check.
        /// </summary>
        public string sSiret
        {
            get { return private_sSiret; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sSiret)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    this.private_sSiret = value;
                    this.AjouteHistoriqueModification("private_sSiret");
                }
            }
        }
        /// <summary>
        /// Boolean with the store-and-log-on-change rule; it is read alongside iInfoRsi by whatever
        /// code uses the existing note on that field.
        /// </summary>
        public bool bRep3165
        {
            get { return private_bRep3165; }
            set
            {
                if (value != this.private_bRep3165)
                {
                    this.private_bRep3165 = value;
                    this.AjouteHistoriqueModification("private_bRep3165");
                }
            }
        }
        public bool bPfl
        {
            get { return private_bPfl; }
            set
            {
                if (value != this.private_bPfl)
                {
                    this.private_bPfl = value;
                    this.AjouteHistoriqueModification("private_bPfl");
                }
            }
        }
        /// <summary>
        /// iRetenu and rRettx form a pair, as do iRetenuAutre and rRettxAutre below; each property
        /// is set and logged on its own, with no link enforced between them.
        /// </summary>
        public int iRetenu
        {
            get { return private_iRetenu; }
            set
            {
                if (value != this.private_iRetenu)
                {
                    this.private_iRetenu = value;
                    this.AjouteHistoriqueModification("private_iRetenu");
                }
            }
        }
        /// <summary>
        /// Exact double comparison as for rNbpart: any bit-level difference counts as a change.
        /// </summary>
        public double rRettx
        {
            get { return private_rRettx; }
            set
            {
                if (value != this.private_rRettx)
                {
                    this.private_rRettx = value;
                    this.AjouteHistoriqueModification("private_rRettx");
                }
            }
        }
        /// <summary>
        /// Twelve characters, the same limit as sNumCptIcc; a 13-character value loses its last
        /// character.
        /// </summary>
        public string sNumCpt
        {
            get { return private_sNumCpt; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNumCpt)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 12) value = value.Substring(0, 12);
                    this.private_sNumCpt = value;
                    this.AjouteHistoriqueModification("private_sNumCpt");
                }
            }
        }
        public string sNumCptIcc
        {
            get { return private_sNumCptIcc; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNumCptIcc)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 12) value = value.Substring(0, 12);
                    this.private_sNumCptIcc = value;
                    this.AjouteHistoriqueModification("private_sNumCptIcc");
                }
            }
        }
        /// <summary>
        /// Independent of bPfl: changing one never changes or logs the other.
        /// </summary>
        public bool bPflIcc
        {
            get { return private_bPflIcc; }
            set
            {
                if (value != this.private_bPflIcc)
                {
                    this.private_bPflIcc = value;
                    this.AjouteHistoriqueModification("private_bPflIcc");
                }
            }
        }
        public int iRetenuAutre
        {
            get { return private_iRetenuAutre; }
            set
            {
                if (value != this.private_iRetenuAutre)
                {
                    this.private_iRetenuAutre = value;
                    this.AjouteHistoriqueModification("private_iRetenuAutre");
                }
            }
        }
        public double rRettxAutre
        {
            get { return private_rRettxAutre; }
            set
            {
                if (value != this.private_rRettxAutre)
                {
                    this.private_rRettxAutre = value;
                    this.AjouteHistoriqueModification("private_rRettxAutre");
                }
            }
        }
        /// <summary>
        /// First of the fields that mirror the main address; it uses the same int change rule as
        /// iNumv.
        /// </summary>
        public int iNumvFin
        {
            get { return private_iNumvFin; }
            set
            {
                if (value != this.private_iNumvFin)
                {
                    this.private_iNumvFin = value;
                    this.AjouteHistoriqueModification("private_iNumvFin");
                }
            }
        }
        /// <summary>
        /// 26 characters, matching sNatv.
        /// </summary>
        public string sNatvFin
        {
            get { return private_sNatvFin; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNatvFin)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 26) value = value.Substring(0, 26);
                    this.private_sNatvFin = value;
                    this.AjouteHistoriqueModification("private_sNatvFin");
                }
            }
        }
        /// <summary>
        /// 32 characters, matching sCplt.
        /// </summary>
        public string sCpltFin
        {
            get { return private_sCpltFin; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sCpltFin)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 32) value = value.Substring(0, 32);
                    this.private_sCpltFin = value;
                    this.AjouteHistoriqueModification("private_sCpltFin");
                }
            }
        }
        /// <summary>
        /// Five characters, matching sCp.
        /// </summary>
        public string sCpFin
        {
            get { return private_sCpFin; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sCpFin)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 5) value = value.Substring(0, 5);
                    this.private_sCpFin = value;
                    this.AjouteHistoriqueModification("private_sCpFin");
                }
            }
        }
        /// <summary>
        /// 26 characters, matching sBur.
        /// </summary>
        public string sBurFin
        {
            get { return private_sBurFin; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sBurFin)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 26) value = value.Substring(0, 26);
                    this.private_sBurFin = value;
                    this.AjouteHistoriqueModification("private_sBurFin");
                }
            }
        }
        /// <summary>
        /// Three characters, matching sPays.
        /// </summary>
        public string sPaysFin
        {
            get { return private_sPaysFin; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sPaysFin)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 3) value = value.Substring(0, 3);
                    this.private_sPaysFin = value;
                    this.AjouteHistoriqueModification("private_sPaysFin");
                }
            }
        }
        /// <summary>
        /// Plain integer with no range check; any int value is stored and logged when it differs.
        /// </summary>
        public int iInfoRsi
        {
            get { return private_iInfoRsi; }
            set
            {
                if (value != this.private_iInfoRsi)
                {
                    this.private_iInfoRsi = value;
                    this.AjouteHistoriqueModification("private_iInfoRsi");
                }
            }
        }

        #region Méthodes spécifiques à la table

        /// <summary>
        /// This ties the record type to its table class, BRIDATOTableAssocie. The class returned
        /// here is the one the table-level code uses for this record.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // Returns the type object only; no table instance is created here, so callers decide
            // when and how to build BRIDATOTableAssocie.
            return typeof(D_Compta.BRIDATOTableAssocie);
        }

        /// <summary>
        /// Redéfinition de la méthode ToString : ici on donne l'identifiant a afficher
        /// </summary>
        public override String ToString()
        {
            // Reads the field directly, so the result reflects the stored code: a record with
            // ASS_CODE 42 displays as "42".
            return this.private_iId.ToString();
        }
        #endregion
    } // Fin de la classe BRIDATOEnrAssocie
    
}

/*
 * Holds one row of the LIGNE_ECRITURE table as a record object. Each private field carries a
 * BRIDATOAttributRubriqueBdd attribute that names its column through a ChampsLigne_ecriture
 * constant. Each public property reads its field directly. On assignment it stores the new value
 * and passes the field's name to the inherited AjouteHistoriqueModification, but only when the
 * value differs from the stored one, so assigning an equal value leaves no trace. String setters
 * turn null into "". Most of them also cut text to the length given as the last argument of the
 * field's attribute, for example 16 for sPiece. getTypeBRIDATOTable ties this record type to
 * BRIDATOTableLigne_ecriture.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    #region

    using System;

    using BRIDATO.ICompte.Gestion.Dossier;
    using BRIDATO.SQL;

    #endregion
    // ReSharper disable once InconsistentNaming
    [BRIDATOAttributTableBdd(DefinitionTable.LIGNE_ECRITURE, false)]
    public class BRIDATOEnrLigne_ecriture : BRIDATOEnr
    {

        #region Champs privés

        /// <summary>
        /// This is the only field in the class whose second attribute argument is true, and
        /// ToString reports its value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_CODE_NomTable, true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private int private_iId;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_JOUR_NomTable, false, "0")]
        private byte private_iJour;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_ORDRE_NomTable, false, "0")]
        private Int16 private_iOrdre;

        /// <summary>
        /// Each string field starts as "" rather than null, which is the same value the setters
        /// store when given null, so a fresh record and a cleared one look alike.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_PIECE_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 16)]
        private string private_sPiece = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_LIB_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 50)]
        private string private_sLib = "";

        /// <summary>
        /// The four double fields below start at 0. Their setters compare with != rather than
        /// Equals, which matters for NaN (see rDebOrg).
        /// </summary>
        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_DEB_ORG_NomTable, false, "0")]
        private double private_rDebOrg;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_CRE_ORG_NomTable, false, "0")]
        private double private_rCreOrg;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_DEB_PIV_NomTable, false, "0")]
        private double private_rDebPiv;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_CRE_PIV_NomTable, false, "0")]
        private double private_rCrePiv;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_CONV_NomTable, false, "false")]
        private bool private_bConv;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_LET_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 2)]
        private string private_sLet = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_LETP1_NomTable, false, "false")]
        private bool private_bLetp1;

        /// <summary>
        /// The DateTime fields have no initialiser, so a new record holds DateTime.MinValue in
        /// dAnc, dRapp and dDateTva until something assigns them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_ANC_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 8)]
        private DateTime private_dAnc;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_RAPP_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 8)]
        private DateTime private_dRapp;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_FOLIO_NomTable, false, "0")]
        private Int32 private_iFolio;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_VAL_NomTable, false, "false")]
        private bool private_bVal;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_REGL_NomTable, false, "R", true, false, 1, 1)]
        private string private_sRegl = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_BQE_DOSSIER_NomTable, false, "0")]
        private Int32 private_iBqeDossier;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_BQE_TIERS_NomTable, false, "0")]
        private Int32 private_iBqeTiers;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_EXT_NomTable, false, "false")]
        private bool private_bExt;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_INFOS_EIC_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 32)]
        private string private_sInfosEic = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_QTE_NomTable, false, "0")]
        private double private_rQte;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_UNITE_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 1)]
        private string private_sUnite = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_COMPTAGE_NomTable, false, "false")]
        private bool private_bComptage;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.ECR_CODE_NomTable, false, "0")]
        private Int32 private_iEcrCode;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.CPT_CODE_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        private string private_sCptCode = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.TVA_CODE_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 16)]
        private string private_sTvaCode = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_CPT_TRF_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
        private string private_sCptTrf = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_GED_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 32)]
        private string private_sGed = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.RBQ_CODE_NomTable, false, "0")]
        private Int32 private_iRbqCode;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_CODE_MDB_NomTable, false, "0")]
        private Int32 private_iCodeMdb;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.UN_CODE_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 5)]
        private string private_sUnCode = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_DATE_TVA_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 8)]
        private DateTime private_dDateTva;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_VAL_ECR_NomTable, false, "0")]
        private Int32 private_iValEcr;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_URL_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 255)]
        private string private_sUrl = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_NOTE_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sNote = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_TAUX_NomTable, false, "1")]
        private double private_rTaux;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_LET_PARTIEL_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private bool private_bLetPartiel;

        /// <summary>
        /// This field and the next two carry 2 in the sixth attribute argument, where every earlier
        /// field that gives a sixth argument carries 1.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_FACTURE_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 2, 20)]
        private string private_sFacture = "";

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.LE_QTE2_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 2, 0)]
        private double private_rQte2;

        [BRIDATOAttributRubriqueBdd(ChampsLigne_ecriture.UN_CODE2_NomTable, false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 2, 5)]
        private string private_sUnCode2 = "";

        #endregion
        /// <summary>
        /// The override returns the table class type rather than an instance, which pairs this
        /// record with BRIDATOTableLigne_ecriture.
        /// </summary>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableLigne_ecriture);}
        /// <summary>
        /// Only the id is shown, so two records that have not been given an id both print as "0".
        /// </summary>
        public override string ToString(){
            return this.private_iId.ToString();
        }
        #region INFORMATIONS Table : LIGNE_ECRITURE

        #region Propriétés

        /// <summary>
        /// nameof yields the private field's name (here "private_iId"), not the property's.
        /// Renaming a backing field therefore changes the name handed to
        /// AjouteHistoriqueModification.
        /// </summary>
        public int iId { get { return private_iId;} set { if (!value.Equals(private_iId)){private_iId = value; AjouteHistoriqueModification(nameof(private_iId));}}}
        /// <summary>
        /// The field is a byte, limited to 0 to 255, so callers must narrow wider integers first.
        /// An unchecked cast turns 300 into 44.
        /// </summary>
        public byte iJour { get { return private_iJour;} set { if (!value.Equals(private_iJour)){private_iJour = value; AjouteHistoriqueModification(nameof(private_iJour));}}}
        /// <summary>
        /// The field is an Int16 (range -32768 to 32767). An unchecked cast of 40000 gives -25536
        /// before it reaches this setter.
        /// </summary>
        public Int16 iOrdre { get { return private_iOrdre;} set { if (!value.Equals(private_iOrdre)){private_iOrdre = value; AjouteHistoriqueModification(nameof(private_iOrdre));}}}

        /// <summary>
        /// Null becomes "" before the comparison, and the comparison runs on the uncut value. If
        /// the stored piece is the 16-character "ABCDEFGHIJKLMNOP", assigning "ABCDEFGHIJKLMNOPQ"
        /// is unequal; it is cut back to the same 16 characters and still recorded as a change.
        /// </summary>
        public string sPiece { get { return private_sPiece;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sPiece)){if(!string.IsNullOrEmpty(value) && value.Length > 16){value = value.Substring(0, 16);}  private_sPiece = value; AjouteHistoriqueModification(nameof(private_sPiece));}}}
        /// <summary>
        /// Substring(0, 50) keeps the first 50 characters, so a 60-character label loses its last
        /// 10.
        /// </summary>
        public string sLib { get { return private_sLib;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sLib)){if(!string.IsNullOrEmpty(value) && value.Length > 50){value = value.Substring(0, 50);}  private_sLib = value; AjouteHistoriqueModification(nameof(private_sLib));}}}
        /// <summary>
        /// Because the test is !=, NaN never equals the stored value, so assigning NaN records a
        /// change every time. Assigning -0.0 over 0.0 compares equal and records nothing.
        /// </summary>
        public double rDebOrg { get { return private_rDebOrg;} set { if (value != private_rDebOrg){private_rDebOrg = value; AjouteHistoriqueModification(nameof(private_rDebOrg));}}}
        public double rCreOrg { get { return private_rCreOrg;} set { if (value != private_rCreOrg){private_rCreOrg = value; AjouteHistoriqueModification(nameof(private_rCreOrg));}}}
        public double rDebPiv { get { return private_rDebPiv;} set { if (value != private_rDebPiv){private_rDebPiv = value; AjouteHistoriqueModification(nameof(private_rDebPiv));}}}
        public double rCrePiv { get { return private_rCrePiv;} set { if (value != private_rCrePiv){private_rCrePiv = value; AjouteHistoriqueModification(nameof(private_rCrePiv));}}}
        public bool bConv { get { return private_bConv;} set { if (!value.Equals(private_bConv)){private_bConv = value; AjouteHistoriqueModification(nameof(private_bConv));}}}
        /// <summary>
        /// At most 2 characters are kept, so "ABC" is stored as "AB". Assigning "" over "AB"
        /// records a change.
        /// </summary>
        public string sLet { get { return private_sLet;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sLet)){if(!string.IsNullOrEmpty(value) && value.Length > 2){value = value.Substring(0, 2);}  private_sLet = value; AjouteHistoriqueModification(nameof(private_sLet));}}}
        public bool bLetp1 { get { return private_bLetp1;} set { if (!value.Equals(private_bLetp1)){private_bLetp1 = value; AjouteHistoriqueModification(nameof(private_bLetp1));}}}
        /// <summary>
        /// DateTime.Equals compares ticks only. A value that differs from the stored one only in
        /// its Kind counts as unchanged and is neither stored nor recorded.
        /// </summary>
        public DateTime dAnc { get { return private_dAnc;} set { if (!value.Equals(private_dAnc)){private_dAnc = value; AjouteHistoriqueModification(nameof(private_dAnc));}}}
        public DateTime dRapp { get { return private_dRapp;} set { if (!value.Equals(private_dRapp)){private_dRapp = value; AjouteHistoriqueModification(nameof(private_dRapp));}}}
        public Int32 iFolio { get { return private_iFolio;} set { if (!value.Equals(private_iFolio)){private_iFolio = value; AjouteHistoriqueModification(nameof(private_iFolio));}}}
        public bool bVal { get { return private_bVal;} set { if (!value.Equals(private_bVal)){private_bVal = value; AjouteHistoriqueModification(nameof(private_bVal));}}}
        /// <summary>
        /// Only one character is kept: "RX" is stored as "R" and counts as a change unless the
        /// stored value is "RX".
        /// </summary>
        public string sRegl { get { return private_sRegl;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sRegl)){if(!string.IsNullOrEmpty(value) && value.Length > 1){value = value.Substring(0, 1);}  private_sRegl = value; AjouteHistoriqueModification(nameof(private_sRegl));}}}
        public Int32 iBqeDossier { get { return private_iBqeDossier;} set { if (!value.Equals(private_iBqeDossier)){private_iBqeDossier = value; AjouteHistoriqueModification(nameof(private_iBqeDossier));}}}
        public Int32 iBqeTiers { get { return private_iBqeTiers;} set { if (!value.Equals(private_iBqeTiers)){private_iBqeTiers = value; AjouteHistoriqueModification(nameof(private_iBqeTiers));}}}
        public bool bExt { get { return private_bExt;} set { if (!value.Equals(private_bExt)){private_bExt = value; AjouteHistoriqueModification(nameof(private_bExt));}}}
        /// <summary>
        /// At most 32 characters are kept. A 40-character value is stored as its first 32.
        /// </summary>
        public string sInfosEic { get { return private_sInfosEic;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sInfosEic)){if(!string.IsNullOrEmpty(value) && value.Length > 32){value = value.Substring(0, 32);}  private_sInfosEic = value; AjouteHistoriqueModification(nameof(private_sInfosEic));}}}
        public double rQte { get { return private_rQte;} set { if (value != private_rQte){private_rQte = value; AjouteHistoriqueModification(nameof(private_rQte));}}}
        /// <summary>
        /// At most 1 character is kept, as with sRegl.
        /// </summary>
        public string sUnite { get { return private_sUnite;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sUnite)){if(!string.IsNullOrEmpty(value) && value.Length > 1){value = value.Substring(0, 1);}  private_sUnite = value; AjouteHistoriqueModification(nameof(private_sUnite));}}}
        public bool bComptage { get { return private_bComptage;} set { if (!value.Equals(private_bComptage)){private_bComptage = value; AjouteHistoriqueModification(nameof(private_bComptage));}}}
        public Int32 iEcrCode { get { return private_iEcrCode;} set { if (!value.Equals(private_iEcrCode)){private_iEcrCode = value; AjouteHistoriqueModification(nameof(private_iEcrCode));}}}
        /// <summary>
        /// At most 13 characters are kept. A 15-character value such as "123456789012345" is stored
        /// as "1234567890123".
        /// </summary>
        public string sCptCode { get { return private_sCptCode;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sCptCode)){if(!string.IsNullOrEmpty(value) && value.Length > 13){value = value.Substring(0, 13);}  private_sCptCode = value; AjouteHistoriqueModification(nameof(private_sCptCode));}}}
        /// <summary>
        /// At most 16 characters are kept, the same limit as sPiece.
        /// </summary>
        public string sTvaCode { get { return private_sTvaCode;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sTvaCode)){if(!string.IsNullOrEmpty(value) && value.Length > 16){value = value.Substring(0, 16);}  private_sTvaCode = value; AjouteHistoriqueModification(nameof(private_sTvaCode));}}}
        /// <summary>
        /// Same 13-character limit as sCptCode.
        /// </summary>
        public string sCptTrf { get { return private_sCptTrf;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sCptTrf)){if(!string.IsNullOrEmpty(value) && value.Length > 13){value = value.Substring(0, 13);}  private_sCptTrf = value; AjouteHistoriqueModification(nameof(private_sCptTrf));}}}
        public string sGed { get { return private_sGed;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sGed)){if(!string.IsNullOrEmpty(value) && value.Length > 32){value = value.Substring(0, 32);}  private_sGed = value; AjouteHistoriqueModification(nameof(private_sGed));}}}
        public Int32 iRbqCode { get { return private_iRbqCode;} set { if (!value.Equals(private_iRbqCode)){private_iRbqCode = value; AjouteHistoriqueModification(nameof(private_iRbqCode));}}}
        public Int32 iCodeMdb { get { return private_iCodeMdb;} set { if (!value.Equals(private_iCodeMdb)){private_iCodeMdb = value; AjouteHistoriqueModification(nameof(private_iCodeMdb));}}}
        /// <summary>
        /// At most 5 characters are kept, so "ABCDEFG" is stored as "ABCDE".
        /// </summary>
        public string sUnCode { get { return private_sUnCode;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sUnCode)){if(!string.IsNullOrEmpty(value) && value.Length > 5){value = value.Substring(0, 5);}  private_sUnCode = value; AjouteHistoriqueModification(nameof(private_sUnCode));}}}
        public DateTime dDateTva { get { return private_dDateTva;} set { if (!value.Equals(private_dDateTva)){private_dDateTva = value; AjouteHistoriqueModification(nameof(private_dDateTva));}}}
        public Int32 iValEcr { get { return private_iValEcr;} set { if (!value.Equals(private_iValEcr)){private_iValEcr = value; AjouteHistoriqueModification(nameof(private_iValEcr));}}}
        /// <summary>
        /// At most 255 characters are kept. A 300-character value loses its last 45.
        /// </summary>
        public string sUrl { get { return private_sUrl;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sUrl)){if(!string.IsNullOrEmpty(value) && value.Length > 255){value = value.Substring(0, 255);}  private_sUrl = value; AjouteHistoriqueModification(nameof(private_sUrl));}}}
        public string sNote { get { return private_sNote;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sNote)){if(!string.IsNullOrEmpty(value) && value.Length > int.MaxValue){value = value.Substring(0, int.MaxValue -1);}  private_sNote = value; AjouteHistoriqueModification(nameof(private_sNote));}}}
        public double rTaux { get { return private_rTaux;} set { if (value != private_rTaux){private_rTaux = value; AjouteHistoriqueModification(nameof(private_rTaux));}}}
        public bool bLetPartiel { get { return private_bLetPartiel;} set { if (!value.Equals(private_bLetPartiel)){private_bLetPartiel = value; AjouteHistoriqueModification(nameof(private_bLetPartiel));}}}
        /// <summary>
        /// At most 20 characters are kept. This property and rQte2 and sUnCode2 follow the same
        /// change-then-record pattern as the rest.
        /// </summary>
        public string sFacture { get { return private_sFacture;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sFacture)){if(!string.IsNullOrEmpty(value) && value.Length > 20){value = value.Substring(0, 20);}  private_sFacture = value; AjouteHistoriqueModification(nameof(private_sFacture));}}}
        public double rQte2 { get { return private_rQte2;} set { if (value != private_rQte2){private_rQte2 = value; AjouteHistoriqueModification(nameof(private_rQte2));}}}
        /// <summary>
        /// Same 5-character limit as sUnCode.
        /// </summary>
        public string sUnCode2 { get { return private_sUnCode2;} set { if(string.IsNullOrEmpty(value)){value = "";} if (!value.Equals(private_sUnCode2)){if(!string.IsNullOrEmpty(value) && value.Length > 5){value = value.Substring(0, 5);}  private_sUnCode2 = value; AjouteHistoriqueModification(nameof(private_sUnCode2));}}}

        #endregion

        #endregion

    }
}

/*
 * Holds one row of the table named PARAMETRE as an object, with one private field per column and a
 * public property over each field. The column is named by the first argument of the attribute on
 * each field. Every setter follows the same path: for strings it first turns null into "", then it
 * compares the incoming value with the stored one. Only on a difference does it truncate a string
 * to its column length, assign the field and pass the field's name to the base class's
 * AjouteHistoriqueModification. Setting a property to the value it already holds therefore leaves
 * both the field and the modification history untouched. The only other members are ToString,
 * which returns the PAR_CODE value as text, and getTypeBRIDATOTable, which names the matching
 * table class.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    using BRIDATO.SQL;
    using System;

    /// <summary>
    /// The attribute names the table PARAMETRE, and its two false arguments pass through as they
    /// stand. Deriving from BRIDATOEnr provides AjouteHistoriqueModification, the call every setter
    /// below makes after a real change, and the getTypeBRIDATOTable hook overridden further down.
    /// </summary>
    [BRIDATOAttributTableBdd("PARAMETRE", false, false)]
    public class BRIDATOEnrParametre_dossier : BRIDATOEnr
    {
        /// <summary>
        /// PAR_CODE is the only column here whose second attribute argument is true. It backs iId,
        /// which is also the value ToString returns, so a record with iId 42 prints as "42".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0)]
        private int private_iId;
        /// <summary>
        /// The DateTime columns all pass 8 as their last attribute argument. The string columns
        /// instead pass the same number their setter truncates to, for example 13 for
        /// PAR_CPT_ECART_DEB and 13 in sCptEcartDeb.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX0", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx0;
        /// <summary>
        /// PAR_DEB_EX0 and PAR_FIN_EX0 are declared first as a pair. The start and end fields for
        /// indexes 1 to 9 follow in two separate runs, all starts and then all ends, and the
        /// properties keep that same grouping.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX0", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx0;
        /// <summary>
        /// Each start field is set on its own. No setter here checks that a start comes before its
        /// end, so dDebEx1 later than dFinEx1 is stored just as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx1;
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx2;
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx3;
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx4;
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx5;
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx6;
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx7;
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx8;
        [BRIDATOAttributRubriqueBdd("PAR_DEB_EX9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDebEx9;
        /// <summary>
        /// The end-date run mirrors the start-date run index for index. dFinEx1 goes with dDebEx1
        /// by name only, since no code in this class links them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx1;
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx2;
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx3;
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx4;
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx5;
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx6;
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx7;
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx8;
        [BRIDATOAttributRubriqueBdd("PAR_FIN_EX9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dFinEx9;
        /// <summary>
        /// Like every DateTime field here, this one starts as default(DateTime), the minimum date,
        /// until a setter or other code assigns it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ED_DEF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dEdDef;
        /// <summary>
        /// The byte fields limit their values to 0..255 by type alone, with no check in the
        /// setters. The attribute carries the text "0" here and "9" for PAR_ARCH_HISTO.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_LONG_CPT", false, "0", true, false, 0x1, 0)]
        private byte private_iLongCpt;
        [BRIDATOAttributRubriqueBdd("PAR_ARCH_HISTO", false, "9", true, false, 0x1, 0)]
        private byte private_iArchHisto;
        /// <summary>
        /// The bool columns carry "false" or "true" as their third attribute argument. In C# the
        /// field itself still starts as false until something assigns it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_QTE", false, "false", true, false, 0x1, 0)]
        private bool private_bQte;
        /// <summary>
        /// The int columns with text "0" in the attribute start at 0 in C# too. Their setters
        /// accept any int, negative values included.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_NB_ENREG_N", false, "0", true, false, 0x1, 0)]
        private int private_iNbEnregN;
        /// <summary>
        /// PAR_REV_DATE uses ACDSQLConst.NORMAL, as most date columns do. This contrasts with
        /// PAR_DATE_VALEUR_ICOMPTE and PAR_DATE_BLOC_ENT, which carry the text "0".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_REV_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dRevDate;
        [BRIDATOAttributRubriqueBdd("PAR_VER_CYCLE", false, "0", true, false, 0x1, 0)]
        private int private_iVerCycle;
        [BRIDATOAttributRubriqueBdd("PAR_RECH_CPT", false, "false", true, false, 0x1, 0)]
        private bool private_bRechCpt;
        [BRIDATOAttributRubriqueBdd("PAR_INFO_TRANS", false, "0", true, false, 0x1, 0)]
        private int private_iInfoTrans;
        [BRIDATOAttributRubriqueBdd("PAR_NIV_ANA", false, "0", true, false, 0x1, 0)]
        private int private_iNivAna;
        [BRIDATOAttributRubriqueBdd("PAR_ANA6", false, "false", true, false, 0x1, 0)]
        private bool private_bAna6;
        [BRIDATOAttributRubriqueBdd("PAR_ANA7", false, "false", true, false, 0x1, 0)]
        private bool private_bAna7;
        [BRIDATOAttributRubriqueBdd("PAR_GESTION_TVA", false, "false", true, false, 0x1, 0)]
        private bool private_bGestionTva;
        [BRIDATOAttributRubriqueBdd("PAR_REL_DOSSIER", false, "false", true, false, 0x1, 0)]
        private bool private_bRelDossier;
        [BRIDATOAttributRubriqueBdd("PAR_ANNEXE_TVA", false, "false", true, false, 0x1, 0)]
        private bool private_bAnnexeTva;
        /// <summary>
        /// The attribute text is "0.05", but the C# field starts at 0.0. The setter compares
        /// doubles with != before it assigns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ECART_TVA", false, "0.05", true, false, 0x1, 0)]
        private double private_rEcartTva;
        [BRIDATOAttributRubriqueBdd("PAR_ID_OGA_ANNEE", false, "0", true, false, 0x1, 0)]
        private int private_iIdOgaAnnee;
        [BRIDATOAttributRubriqueBdd("PAR_DER_RAN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 8)]
        private DateTime private_dDerRan;
        [BRIDATOAttributRubriqueBdd("PAR_RETIRER_CTS", false, "false", true, false, 0x1, 0)]
        private bool private_bRetirerCts;
        [BRIDATOAttributRubriqueBdd("PAR_SAISIE_ENC", false, "false", true, false, 0x1, 0)]
        private bool private_bSaisieEnc;
        [BRIDATOAttributRubriqueBdd("PAR_CADRER_SUR_EXO", false, "false", true, false, 0x1, 0)]
        private bool private_bCadrerSurExo;
        [BRIDATOAttributRubriqueBdd("PAR_AUTO_VENTIL", false, "false", true, false, 0x1, 0)]
        private bool private_bAutoVentil;
        /// <summary>
        /// This is the only column with ACDSQLConst.NULL and true as its fifth argument, and the
        /// only nullable field. Its setter therefore compares both HasValue and the value.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_CHOIX_SAISIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, true, 0x1, 0)]
        private int? private_iChoixSaisie;
        /// <summary>
        /// This is one of the few bool columns whose attribute text is "true" (with
        /// PAR_GESTION_MULTI_HT and PAR_MAIL_BRIDATO_BANQUE). The field still starts as false in a
        /// fresh instance.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_CHOIX_TABLEAU_DE_BORD", false, "true", true, false, 0x1, 0)]
        private bool private_bChoixTableauDeBord;
        [BRIDATOAttributRubriqueBdd("PAR_REL_ADR", false, "false", true, false, 0x1, 0)]
        private bool private_bRelAdr;
        [BRIDATOAttributRubriqueBdd("PAR_SAISIE_WEB", false, "0", true, false, 0x1, 0)]
        private int private_iSaisieWeb;
        [BRIDATOAttributRubriqueBdd("PAR_GESTION_MULTI_HT", false, "true", true, false, 0x1, 0)]
        private bool private_bGestionMultiHt;
        [BRIDATOAttributRubriqueBdd("PAR_ANA_NON_HIERARCHIQUE", false, "false", true, false, 0x1, 0)]
        private bool private_bAnaNonHierarchique;
        [BRIDATOAttributRubriqueBdd("PAR_ANA12345", false, "false", true, false, 0x1, 0)]
        private bool private_bAna12345;
        [BRIDATOAttributRubriqueBdd("PAR_REGROUP_WEB", false, "false", true, false, 0x1, 0)]
        private bool private_bRegroupWeb;
        [BRIDATOAttributRubriqueBdd("PAR_MODE_PUBLICATION_ICOMPTE", false, "0", true, false, 0x1, 0)]
        private int private_iModePublicationIcompte;
        /// <summary>
        /// This DateTime column carries the text "0" instead of ACDSQLConst.NORMAL, as
        /// PAR_DATE_BLOC_ENT does further down. Its last argument is still 8, like the other dates.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_DATE_VALEUR_ICOMPTE", false, "0", true, false, 0x1, 8)]
        private DateTime private_dDateValeurIcompte;
        [BRIDATOAttributRubriqueBdd("PAR_ASSOCIE_DIA", false, "false", true, false, 0x1, 0)]
        private bool private_bAssocieDia;
        /// <summary>
        /// This double starts at 0.0. Like rEcartTva and rCoefDeduc, its setter has no range check,
        /// so negative values are stored as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_SEUIL_LET", false, "0", true, false, 0x1, 0)]
        private double private_rSeuilLet;
        [BRIDATOAttributRubriqueBdd("PAR_MULTI_DEVISE", false, "false", true, false, 0x1, 0)]
        private bool private_bMultiDevise;
        [BRIDATOAttributRubriqueBdd("PAR_MULTI_DEVISE_DIV", false, "false", true, false, 0x1, 0)]
        private bool private_bMultiDeviseDiv;
        [BRIDATOAttributRubriqueBdd("PAR_GROUPE_TVA", false, "false", true, false, 0x1, 0)]
        private bool private_bGroupeTva;
        [BRIDATOAttributRubriqueBdd("PAR_TAILLE_PIED", false, "0", true, false, 0x1, 0)]
        private int private_iTaillePied;
        [BRIDATOAttributRubriqueBdd("PAR_RAN_DUP_NOTES", false, "false", true, false, 0x1, 0)]
        private bool private_bRanDupNotes;
        [BRIDATOAttributRubriqueBdd("PAR_ENVOI_EMAIL_CLI", false, "false", true, false, 0x1, 0)]
        private bool private_bEnvoiEmailCli;
        [BRIDATOAttributRubriqueBdd("PAR_MAIL_BRIDATO_BANQUE", false, "true", true, false, 0x1, 0)]
        private bool private_bMailBridatoBanque;
        [BRIDATOAttributRubriqueBdd("PAR_DA_FM_SDPBG", false, "false", true, false, 0x1, 0)]
        private bool private_bDaFmSdpbg;
        [BRIDATOAttributRubriqueBdd("PAR_DA_FM_DCF", false, "false", true, false, 0x1, 0)]
        private bool private_bDaFmDcf;
        [BRIDATOAttributRubriqueBdd("PAR_DA_FM_CG", false, "false", true, false, 0x1, 0)]
        private bool private_bDaFmCg;
        [BRIDATOAttributRubriqueBdd("PAR_DA_FM_ARCH", false, "false", true, false, 0x1, 0)]
        private bool private_bDaFmArch;
        [BRIDATOAttributRubriqueBdd("PAR_DA_NC_NC", false, "false", true, false, 0x1, 0)]
        private bool private_bDaNcNc;
        [BRIDATOAttributRubriqueBdd("PAR_INIT_ECR_SIMU", false, "false", true, false, 0x1, 0)]
        private bool private_bInitEcrSimu;
        [BRIDATOAttributRubriqueBdd("PAR_PASEXPRIM_EURO", false, "false", true, false, 0x1, 0)]
        private bool private_bPasexprimEuro;
        [BRIDATOAttributRubriqueBdd("PAR_BRIDATO_BANQUE_LET", false, "false", true, false, 0x1, 0)]
        private bool private_bBridatoBanqueLet;
        [BRIDATOAttributRubriqueBdd("PAR_URL_PIECE", false, "false", true, false, 0x1, 0)]
        private bool private_bUrlPiece;
        [BRIDATOAttributRubriqueBdd("PAR_DESACTIVE_OCR", false, "false", true, false, 0x1, 0)]
        private bool private_bDesactiveOcr;
        /// <summary>
        /// PAR_CPT_VALIDATION and PAR_LET_PARTIEL are bool columns that pass ACDSQLConst.NORMAL
        /// instead of a "true" or "false" text.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_CPT_VALIDATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0)]
        private bool private_bCptValidation;
        /// <summary>
        /// "-1" is the only negative attribute text in the class. The int field still starts at 0
        /// before any assignment.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_HISTO_WEB", false, "-1", true, false, 0x1, 0)]
        private int private_iHistoWeb;
        [BRIDATOAttributRubriqueBdd("PAR_COEF_DEDUC", false, "0", true, false, 0x1, 0)]
        private double private_rCoefDeduc;
        [BRIDATOAttributRubriqueBdd("PAR_RAN_SUPP_LIEN_DA", false, "false", true, false, 0x1, 0)]
        private bool private_bRanSuppLienDa;
        [BRIDATOAttributRubriqueBdd("PAR_ICOMPTA", false, "false", true, false, 0x1, 0)]
        private bool private_bIcompta;
        [BRIDATOAttributRubriqueBdd("PAR_DATE_BLOC_ENT", false, "0", true, false, 0x1, 8)]
        private DateTime private_dDateBlocEnt;
        [BRIDATOAttributRubriqueBdd("PAR_ADHER_SCONS", false, "false", true, false, 0x1, 0)]
        private bool private_bAdherScons;
        [BRIDATOAttributRubriqueBdd("PAR_LET_PARTIEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0)]
        private bool private_bLetPartiel;
        /// <summary>
        /// The string fields start as "" so a getter on a new instance returns an empty string.
        /// sMonEx1 to sMonEx9 carry the text "E" and a length of 1, which their setters enforce by
        /// keeping only the first character.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX1", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx1 = "";
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX2", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx2 = "";
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX3", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx3 = "";
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX4", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx4 = "";
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX5", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx5 = "";
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX6", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx6 = "";
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX7", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx7 = "";
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX8", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx8 = "";
        [BRIDATOAttributRubriqueBdd("PAR_MON_EX9", false, "E", true, false, 0x1, 1)]
        private string private_sMonEx9 = "";
        /// <summary>
        /// PAR_DUP_INT, PAR_RAZ_LIB and PAR_RAZ_NUM_CPT share the text "C" and a length of 1. Their
        /// setters keep one character, so "Client" would be stored as "C".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_DUP_INT", false, "C", true, false, 0x1, 1)]
        private string private_sDupInt = "";
        [BRIDATOAttributRubriqueBdd("PAR_RAZ_LIB", false, "C", true, false, 0x1, 1)]
        private string private_sRazLib = "";
        [BRIDATOAttributRubriqueBdd("PAR_RAZ_NUM_CPT", false, "C", true, false, 0x1, 1)]
        private string private_sRazNumCpt = "";
        /// <summary>
        /// The text "658" fits well inside the length of 13. The setter truncates longer input, so
        /// "658000000000123" becomes "6580000000001".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_CPT_ECART_DEB", false, "658", true, false, 0x1, 13)]
        private string private_sCptEcartDeb = "";
        /// <summary>
        /// This field matches PAR_CPT_ECART_DEB in length and truncation, with the text "758"
        /// instead.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_CPT_ECART_CRE", false, "758", true, false, 0x1, 13)]
        private string private_sCptEcartCre = "";
        /// <summary>
        /// The length 4 is enforced by sRevJnl, which would store "JOURNAL" as "JOUR".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_REV_JNL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 4)]
        private string private_sRevJnl = "";
        [BRIDATOAttributRubriqueBdd("PAR_ECH", false, "C", true, false, 0x1, 1)]
        private string private_sEch = "";
        /// <summary>
        /// The text "CA3" is three characters under a limit of 4. sCerfaTva keeps up to four
        /// characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_CERFA_TVA", false, "CA3", true, false, 0x1, 4)]
        private string private_sCerfaTva = "";
        [BRIDATOAttributRubriqueBdd("PAR_CERFA_TVA_TM", false, "M", true, false, 0x1, 1)]
        private string private_sCerfaTvaTm = "";
        /// <summary>
        /// 0x23 is 35, the same limit sNumOrgEdi applies with Substring(0, 35).
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_NUM_ORG_EDI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0x23)]
        private string private_sNumOrgEdi = "";
        /// <summary>
        /// MIS_CODE is the only column here without the PAR_ prefix. It still follows the
        /// one-character rule in sMisCode.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MIS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 1)]
        private string private_sMisCode = "";
        [BRIDATOAttributRubriqueBdd("PAR_CONTR_JNL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 4)]
        private string private_sContrJnl = "";
        [BRIDATOAttributRubriqueBdd("PAR_CONTR_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 1)]
        private string private_sContrDate = "";
        /// <summary>
        /// PAR_ID_CDI, PAR_ID_CONSEIL, PAR_ID_OGA and PAR_ID_RDI all take 10 characters, and each
        /// of their setters cuts longer input at 10.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ID_CDI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 10)]
        private string private_sIdCdi = "";
        [BRIDATOAttributRubriqueBdd("PAR_ID_CONSEIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 10)]
        private string private_sIdConseil = "";
        [BRIDATOAttributRubriqueBdd("PAR_ID_OGA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 10)]
        private string private_sIdOga = "";
        /// <summary>
        /// 0x20 is 32, and sNumadh truncates to 32 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_NUMADH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0x20)]
        private string private_sNumadh = "";
        [BRIDATOAttributRubriqueBdd("PAR_ID_RDI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 10)]
        private string private_sIdRdi = "";
        [BRIDATOAttributRubriqueBdd("PAR_VISA_DIFF_CAB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 4)]
        private string private_sVisaDiffCab = "";
        [BRIDATOAttributRubriqueBdd("PAR_RAPP_BQ", false, "J", true, false, 0x1, 1)]
        private string private_sRappBq = "";
        /// <summary>
        /// 0x40 is 64, and sNumOrigLiasse keeps the first 64 characters of longer input.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_NUM_ORIG_LIASSE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0x40)]
        private string private_sNumOrigLiasse = "";
        [BRIDATOAttributRubriqueBdd("PAR_POS_DEB_CRE", false, "C", true, false, 0x1, 1)]
        private string private_sPosDebCre = "";
        /// <summary>
        /// This column passes 0 as its last argument, as PAR_FP_TEXTE, PAR_ORI_AFF and PAR_TRF_JNL
        /// do. Each of them is a string field starting as "".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_JNX_BLOQ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0)]
        private string private_sJnxBloq = "";
        [BRIDATOAttributRubriqueBdd("PAR_FP_TEXTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0)]
        private string private_sFpTexte = "";
        [BRIDATOAttributRubriqueBdd("PAR_AFF_TAB_BORD", false, "C", true, false, 0x1, 1)]
        private string private_sAffTabBord = "";
        /// <summary>
        /// The length 6 is enforced by sActFamilleOga, so "ABCDEFGH" would be kept as "ABCDEF".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ACT_FAMILLE_OGA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 6)]
        private string private_sActFamilleOga = "";
        /// <summary>
        /// The length 70 is enforced by sActLibreOga.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ACT_LIBRE_OGA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 70)]
        private string private_sActLibreOga = "";
        [BRIDATOAttributRubriqueBdd("PAR_ORI_AFF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0)]
        private string private_sOriAff = "";
        [BRIDATOAttributRubriqueBdd("PAR_DOS_PAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 10)]
        private string private_sDosPaie = "";
        /// <summary>
        /// 0x29 is 41, and sCabdos cuts input of more than 41 characters down to 41.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_CABDOS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0x29)]
        private string private_sCabdos = "";
        /// <summary>
        /// The attribute text "Niveau 1" is 8 characters under a limit of 20. The three PAR_ANA_LIB
        /// columns differ only in their number.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ANA_LIB_N1", false, "Niveau 1", true, false, 0x1, 20)]
        private string private_sAnaLibN1 = "";
        [BRIDATOAttributRubriqueBdd("PAR_ANA_LIB_N2", false, "Niveau 2", true, false, 0x1, 20)]
        private string private_sAnaLibN2 = "";
        [BRIDATOAttributRubriqueBdd("PAR_ANA_LIB_N3", false, "Niveau 3", true, false, 0x1, 20)]
        private string private_sAnaLibN3 = "";
        [BRIDATOAttributRubriqueBdd("PAR_CLT_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 100)]
        private string private_sCltLib = "";
        /// <summary>
        /// 0xff is 255, the largest length in the class, and it is enforced by sMasqueRum.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_MASQUE_RUM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0xff)]
        private string private_sMasqueRum = "";
        [BRIDATOAttributRubriqueBdd("PAR_TRF_JNL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0)]
        private string private_sTrfJnl = "";
        [BRIDATOAttributRubriqueBdd("PAR_FOUR_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 100)]
        private string private_sFourLib = "";
        [BRIDATOAttributRubriqueBdd("PAR_AFF_DATE_EDITION", false, "C", true, false, 0x1, 1)]
        private string private_sAffDateEdition = "";
        [BRIDATOAttributRubriqueBdd("PAR_SITU_TVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 1)]
        private string private_sSituTva = "";
        /// <summary>
        /// 0x11 is 17, the limit applied by sImportMeg.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_IMPORT_MEG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NORMAL, true, false, 0x1, 0x11)]
        private string private_sImportMeg = "";
        /// <summary>
        /// PAR_SAISIE has the text "C" and a length of 1. It is the last field declared, though its
        /// property is not the last one.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_SAISIE", false, "C", true, false, 0x1, 1)]
        private string private_sSaisie = "";

        /// <summary>
        /// Overrides the base hook by returning the Type of the table class paired with this
        /// record. typeof is resolved once by the runtime, so every call returns the same Type
        /// object.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableParametre_dossier);
        }

        /// <summary>
        /// Returns only the PAR_CODE value as text, not any other column. Two records with the same
        /// iId therefore print identically even if every other field differs.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(this.private_iId);
        }

        /// <summary>
        /// Changing the key counts as a change like any other column, and it is logged under
        /// "private_iId". Setting 7 over a stored 7 logs nothing.
        /// </summary>
        public int iId
        {
            get
            {
                return this.private_iId;
            }
            set
            {
                // The inequality guard ties the assignment and the history call together. Either
                // both happen or neither does, so repeated writes of the same value leave no
                // trace.
                if (value != this.private_iId)
                {
                    this.private_iId = value;
                    // The logged name is the private field's name as a string literal, not the
                    // property name. Renaming the field does not update this literal, so the two
                    // must be edited together.
                    base.AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        /// DateTime == compares Ticks and ignores Kind. A Utc value with the same ticks as a stored
        /// Local value therefore counts as unchanged and is not logged.
        /// </summary>
        public DateTime dDebEx0
        {
            get
            {
                return this.private_dDebEx0;
            }
            set
            {
                // A value that differs by one tick counts as a change. 10:00:00.0000001 over
                // 10:00:00 is assigned and logged.
                if (value != this.private_dDebEx0)
                {
                    this.private_dDebEx0 = value;
                    base.AjouteHistoriqueModification("private_dDebEx0");
                }
            }
        }

        /// <summary>
        /// This end date is set separately from dDebEx0. Assigning both logs two entries,
        /// "private_dDebEx0" and "private_dFinEx0", in whatever order the caller uses.
        /// </summary>
        public DateTime dFinEx0
        {
            get
            {
                return this.private_dFinEx0;
            }
            set
            {
                if (value != this.private_dFinEx0)
                {
                    this.private_dFinEx0 = value;
                    base.AjouteHistoriqueModification("private_dFinEx0");
                }
            }
        }

        /// <summary>
        /// dDebEx1 to dDebEx9 repeat the dDebEx0 setter. Each logs only its own field name, so
        /// changing dDebEx3 records "private_dDebEx3" and nothing else.
        /// </summary>
        public DateTime dDebEx1
        {
            get
            {
                return this.private_dDebEx1;
            }
            set
            {
                if (value != this.private_dDebEx1)
                {
                    this.private_dDebEx1 = value;
                    base.AjouteHistoriqueModification("private_dDebEx1");
                }
            }
        }

        /// <summary>
        /// Apart from the field and the logged name, this setter is the same as dDebEx1's, with the
        /// same tick-only comparison.
        /// </summary>
        public DateTime dDebEx2
        {
            get
            {
                return this.private_dDebEx2;
            }
            set
            {
                if (value != this.private_dDebEx2)
                {
                    this.private_dDebEx2 = value;
                    base.AjouteHistoriqueModification("private_dDebEx2");
                }
            }
        }

        /// <summary>
        /// The setter compares, assigns and logs "private_dDebEx3". It has no link to dFinEx3.
        /// </summary>
        public DateTime dDebEx3
        {
            get
            {
                return this.private_dDebEx3;
            }
            set
            {
                if (value != this.private_dDebEx3)
                {
                    this.private_dDebEx3 = value;
                    base.AjouteHistoriqueModification("private_dDebEx3");
                }
            }
        }

        /// <summary>
        /// The start date for index 4 has the same equality rule. Assigning default(DateTime) over
        /// a real date is a change and is logged.
        /// </summary>
        public DateTime dDebEx4
        {
            get
            {
                return this.private_dDebEx4;
            }
            set
            {
                if (value != this.private_dDebEx4)
                {
                    this.private_dDebEx4 = value;
                    base.AjouteHistoriqueModification("private_dDebEx4");
                }
            }
        }

        /// <summary>
        /// For index 5, setting the date it already holds, for instance when a form saves unedited
        /// data, leaves the history unchanged.
        /// </summary>
        public DateTime dDebEx5
        {
            get
            {
                return this.private_dDebEx5;
            }
            set
            {
                if (value != this.private_dDebEx5)
                {
                    this.private_dDebEx5 = value;
                    base.AjouteHistoriqueModification("private_dDebEx5");
                }
            }
        }

        /// <summary>
        /// For index 6, only the ticks matter in the comparison. The same instant in two Kinds is
        /// not logged.
        /// </summary>
        public DateTime dDebEx6
        {
            get
            {
                return this.private_dDebEx6;
            }
            set
            {
                if (value != this.private_dDebEx6)
                {
                    this.private_dDebEx6 = value;
                    base.AjouteHistoriqueModification("private_dDebEx6");
                }
            }
        }

        /// <summary>
        /// Index 7 follows the same compare, assign and log sequence. No other field is touched.
        /// </summary>
        public DateTime dDebEx7
        {
            get
            {
                return this.private_dDebEx7;
            }
            set
            {
                if (value != this.private_dDebEx7)
                {
                    this.private_dDebEx7 = value;
                    base.AjouteHistoriqueModification("private_dDebEx7");
                }
            }
        }

        /// <summary>
        /// Index 8 has no bounds check. A start date of DateTime.MaxValue is stored as given.
        /// </summary>
        public DateTime dDebEx8
        {
            get
            {
                return this.private_dDebEx8;
            }
            set
            {
                if (value != this.private_dDebEx8)
                {
                    this.private_dDebEx8 = value;
                    base.AjouteHistoriqueModification("private_dDebEx8");
                }
            }
        }

        /// <summary>
        /// Index 9 is the last of the start dates. It logs "private_dDebEx9".
        /// </summary>
        public DateTime dDebEx9
        {
            get
            {
                return this.private_dDebEx9;
            }
            set
            {
                if (value != this.private_dDebEx9)
                {
                    this.private_dDebEx9 = value;
                    base.AjouteHistoriqueModification("private_dDebEx9");
                }
            }
        }

        /// <summary>
        /// dFinEx1 to dFinEx9 mirror the start-date setters. No cross-field check ties an end to
        /// its start.
        /// </summary>
        public DateTime dFinEx1
        {
            get
            {
                return this.private_dFinEx1;
            }
            set
            {
                if (value != this.private_dFinEx1)
                {
                    this.private_dFinEx1 = value;
                    base.AjouteHistoriqueModification("private_dFinEx1");
                }
            }
        }

        /// <summary>
        /// For end index 2, assigning the same DateTime twice in a row logs only on the first
        /// assignment.
        /// </summary>
        public DateTime dFinEx2
        {
            get
            {
                return this.private_dFinEx2;
            }
            set
            {
                if (value != this.private_dFinEx2)
                {
                    this.private_dFinEx2 = value;
                    base.AjouteHistoriqueModification("private_dFinEx2");
                }
            }
        }

        /// <summary>
        /// For end index 3, the comparison before the assignment keeps the history to real changes.
        /// </summary>
        public DateTime dFinEx3
        {
            get
            {
                return this.private_dFinEx3;
            }
            set
            {
                if (value != this.private_dFinEx3)
                {
                    this.private_dFinEx3 = value;
                    base.AjouteHistoriqueModification("private_dFinEx3");
                }
            }
        }

        /// <summary>
        /// For end index 4, the tick-only equality means a change in Kind alone is not recorded.
        /// </summary>
        public DateTime dFinEx4
        {
            get
            {
                return this.private_dFinEx4;
            }
            set
            {
                if (value != this.private_dFinEx4)
                {
                    this.private_dFinEx4 = value;
                    base.AjouteHistoriqueModification("private_dFinEx4");
                }
            }
        }

        /// <summary>
        /// End index 5 is independent of every other field. It logs "private_dFinEx5".
        /// </summary>
        public DateTime dFinEx5
        {
            get
            {
                return this.private_dFinEx5;
            }
            set
            {
                if (value != this.private_dFinEx5)
                {
                    this.private_dFinEx5 = value;
                    base.AjouteHistoriqueModification("private_dFinEx5");
                }
            }
        }

        /// <summary>
        /// End index 6 follows the same pattern, with default(DateTime) as its starting value.
        /// </summary>
        public DateTime dFinEx6
        {
            get
            {
                return this.private_dFinEx6;
            }
            set
            {
                if (value != this.private_dFinEx6)
                {
                    this.private_dFinEx6 = value;
                    base.AjouteHistoriqueModification("private_dFinEx6");
                }
            }
        }

        /// <summary>
        /// End index 7 applies the same rule: assignment and log happen only when the ticks differ.
        /// </summary>
        public DateTime dFinEx7
        {
            get
            {
                return this.private_dFinEx7;
            }
            set
            {
                if (value != this.private_dFinEx7)
                {
                    this.private_dFinEx7 = value;
                    base.AjouteHistoriqueModification("private_dFinEx7");
                }
            }
        }

        /// <summary>
        /// End index 8 is stored as given, with no range or order check.
        /// </summary>
        public DateTime dFinEx8
        {
            get
            {
                return this.private_dFinEx8;
            }
            set
            {
                if (value != this.private_dFinEx8)
                {
                    this.private_dFinEx8 = value;
                    base.AjouteHistoriqueModification("private_dFinEx8");
                }
            }
        }

        /// <summary>
        /// End index 9 is the last of the end dates, and its logged name is "private_dFinEx9".
        /// </summary>
        public DateTime dFinEx9
        {
            get
            {
                return this.private_dFinEx9;
            }
            set
            {
                if (value != this.private_dFinEx9)
                {
                    this.private_dFinEx9 = value;
                    base.AjouteHistoriqueModification("private_dFinEx9");
                }
            }
        }

        /// <summary>
        /// Shows the shape of every string setter here: turn null into "", compare with the stored
        /// text, then truncate to the column length, assign and log. For example, "EUR" over "" is
        /// stored as "E" and logged.
        /// </summary>
        public string sMonEx1
        {
            get
            {
                return this.private_sMonEx1;
            }
            set
            {
                // Null and "" collapse into "". Assigning null over a stored "" therefore compares
                // equal and logs nothing, and the field never receives null from this setter.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison uses the value before truncation. With "E" stored, assigning "EX"
                // counts as a change, so the field is rewritten with "E" and "private_sMonEx1" is
                // logged.
                if (value != this.private_sMonEx1)
                {
                    // Substring(0, 1) keeps the first character. Input of exactly one character
                    // skips this step because the test is strictly greater than 1.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx1 = value;
                    base.AjouteHistoriqueModification("private_sMonEx1");
                }
            }
        }

        /// <summary>
        /// This setter is the same as sMonEx1's with its own field. "F" over "E" is stored and
        /// logged, while "E" over "E" is not.
        /// </summary>
        public string sMonEx2
        {
            get
            {
                return this.private_sMonEx2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMonEx2)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx2 = value;
                    base.AjouteHistoriqueModification("private_sMonEx2");
                }
            }
        }

        /// <summary>
        /// Index 3 applies the same one-character limit. A 3-letter input keeps only its first
        /// letter.
        /// </summary>
        public string sMonEx3
        {
            get
            {
                return this.private_sMonEx3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMonEx3)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx3 = value;
                    base.AjouteHistoriqueModification("private_sMonEx3");
                }
            }
        }

        /// <summary>
        /// Index 4 turns null into "". A stored "E" then compares unequal to "", so "" is stored
        /// and the change is logged.
        /// </summary>
        public string sMonEx4
        {
            get
            {
                return this.private_sMonEx4;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMonEx4)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx4 = value;
                    base.AjouteHistoriqueModification("private_sMonEx4");
                }
            }
        }

        /// <summary>
        /// Index 5 compares before truncating, as sMonEx1 does.
        /// </summary>
        public string sMonEx5
        {
            get
            {
                return this.private_sMonEx5;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMonEx5)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx5 = value;
                    base.AjouteHistoriqueModification("private_sMonEx5");
                }
            }
        }

        /// <summary>
        /// Index 6 keeps one character; "Euro" would be stored as "E".
        /// </summary>
        public string sMonEx6
        {
            get
            {
                return this.private_sMonEx6;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMonEx6)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx6 = value;
                    base.AjouteHistoriqueModification("private_sMonEx6");
                }
            }
        }

        /// <summary>
        /// Index 7 follows the same normalize, compare, truncate and log sequence.
        /// </summary>
        public string sMonEx7
        {
            get
            {
                return this.private_sMonEx7;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMonEx7)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx7 = value;
                    base.AjouteHistoriqueModification("private_sMonEx7");
                }
            }
        }

        /// <summary>
        /// Index 8 logs under "private_sMonEx8" only when the incoming text differs before
        /// truncation.
        /// </summary>
        public string sMonEx8
        {
            get
            {
                return this.private_sMonEx8;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMonEx8)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx8 = value;
                    base.AjouteHistoriqueModification("private_sMonEx8");
                }
            }
        }

        /// <summary>
        /// Index 9 is the last of the nine one-character fields.
        /// </summary>
        public string sMonEx9
        {
            get
            {
                return this.private_sMonEx9;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMonEx9)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMonEx9 = value;
                    base.AjouteHistoriqueModification("private_sMonEx9");
                }
            }
        }

        /// <summary>
        /// This DateTime setter is like the exercise dates. Its field starts at the minimum date.
        /// </summary>
        public DateTime dEdDef
        {
            get
            {
                return this.private_dEdDef;
            }
            set
            {
                if (value != this.private_dEdDef)
                {
                    this.private_dEdDef = value;
                    base.AjouteHistoriqueModification("private_dEdDef");
                }
            }
        }

        /// <summary>
        /// Callers passing an int must cast to byte. In an unchecked context 300 wraps to 44 before
        /// it reaches this setter.
        /// </summary>
        public byte iLongCpt
        {
            get
            {
                return this.private_iLongCpt;
            }
            set
            {
                if (value != this.private_iLongCpt)
                {
                    this.private_iLongCpt = value;
                    base.AjouteHistoriqueModification("private_iLongCpt");
                }
            }
        }

        /// <summary>
        /// The byte type caps values at 255. The attribute text for this column is "9", while the
        /// C# field starts at 0.
        /// </summary>
        public byte iArchHisto
        {
            get
            {
                return this.private_iArchHisto;
            }
            set
            {
                if (value != this.private_iArchHisto)
                {
                    this.private_iArchHisto = value;
                    base.AjouteHistoriqueModification("private_iArchHisto");
                }
            }
        }

        /// <summary>
        /// A bool setter logs only when the flag flips. true over true does nothing.
        /// </summary>
        public bool bQte
        {
            get
            {
                return this.private_bQte;
            }
            set
            {
                if (value != this.private_bQte)
                {
                    this.private_bQte = value;
                    base.AjouteHistoriqueModification("private_bQte");
                }
            }
        }

        /// <summary>
        /// One character is kept. With "C" stored, assigning "Copie" counts as changed, and the
        /// field ends as "C" again with a log entry.
        /// </summary>
        public string sDupInt
        {
            get
            {
                return this.private_sDupInt;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sDupInt)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sDupInt = value;
                    base.AjouteHistoriqueModification("private_sDupInt");
                }
            }
        }

        /// <summary>
        /// Like the other one-character fields, null and "" are treated as the same empty value.
        /// </summary>
        public string sRazLib
        {
            get
            {
                return this.private_sRazLib;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRazLib)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sRazLib = value;
                    base.AjouteHistoriqueModification("private_sRazLib");
                }
            }
        }

        /// <summary>
        /// The same one-character rule applies. A two-character input is cut to its first character
        /// after the comparison.
        /// </summary>
        public string sRazNumCpt
        {
            get
            {
                return this.private_sRazNumCpt;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRazNumCpt)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sRazNumCpt = value;
                    base.AjouteHistoriqueModification("private_sRazNumCpt");
                }
            }
        }

        /// <summary>
        /// An int setter compares with != and stores any value, including negative ones.
        /// </summary>
        public int iNbEnregN
        {
            get
            {
                return this.private_iNbEnregN;
            }
            set
            {
                if (value != this.private_iNbEnregN)
                {
                    this.private_iNbEnregN = value;
                    base.AjouteHistoriqueModification("private_iNbEnregN");
                }
            }
        }

        /// <summary>
        /// Another tick-compared date with no link to the exercise dates.
        /// </summary>
        public DateTime dRevDate
        {
            get
            {
                return this.private_dRevDate;
            }
            set
            {
                if (value != this.private_dRevDate)
                {
                    this.private_dRevDate = value;
                    base.AjouteHistoriqueModification("private_dRevDate");
                }
            }
        }

        /// <summary>
        /// The limit is 13. A 15-character number like "658000000000123" is compared whole against
        /// the stored text, then stored as "6580000000001".
        /// </summary>
        public string sCptEcartDeb
        {
            get
            {
                return this.private_sCptEcartDeb;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCptEcartDeb)
                {
                    // Truncation runs only after a difference is found. A long input whose first
                    // 13 characters equal the stored text is still logged.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 13))
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sCptEcartDeb = value;
                    base.AjouteHistoriqueModification("private_sCptEcartDeb");
                }
            }
        }

        /// <summary>
        /// The same 13-character rule as sCptEcartDeb, applied to its own field.
        /// </summary>
        public string sCptEcartCre
        {
            get
            {
                return this.private_sCptEcartCre;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCptEcartCre)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 13))
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sCptEcartCre = value;
                    base.AjouteHistoriqueModification("private_sCptEcartCre");
                }
            }
        }

        /// <summary>
        /// The limit is 4. "JOURNAL" becomes "JOUR", and "AC" is stored whole.
        /// </summary>
        public string sRevJnl
        {
            get
            {
                return this.private_sRevJnl;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRevJnl)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 4))
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sRevJnl = value;
                    base.AjouteHistoriqueModification("private_sRevJnl");
                }
            }
        }

        /// <summary>
        /// An int counter setter with no range check. 0 over 0 logs nothing.
        /// </summary>
        public int iVerCycle
        {
            get
            {
                return this.private_iVerCycle;
            }
            set
            {
                if (value != this.private_iVerCycle)
                {
                    this.private_iVerCycle = value;
                    base.AjouteHistoriqueModification("private_iVerCycle");
                }
            }
        }

        /// <summary>
        /// Keeps one character. A single letter over a different letter is stored and logged.
        /// </summary>
        public string sEch
        {
            get
            {
                return this.private_sEch;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sEch)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sEch = value;
                    base.AjouteHistoriqueModification("private_sEch");
                }
            }
        }

        /// <summary>
        /// The flag is logged only when it actually flips.
        /// </summary>
        public bool bRechCpt
        {
            get
            {
                return this.private_bRechCpt;
            }
            set
            {
                if (value != this.private_bRechCpt)
                {
                    this.private_bRechCpt = value;
                    base.AjouteHistoriqueModification("private_bRechCpt");
                }
            }
        }

        /// <summary>
        /// An int value stored as given, with the usual guard.
        /// </summary>
        public int iInfoTrans
        {
            get
            {
                return this.private_iInfoTrans;
            }
            set
            {
                if (value != this.private_iInfoTrans)
                {
                    this.private_iInfoTrans = value;
                    base.AjouteHistoriqueModification("private_iInfoTrans");
                }
            }
        }

        /// <summary>
        /// An int value with no upper or lower bound enforced here.
        /// </summary>
        public int iNivAna
        {
            get
            {
                return this.private_iNivAna;
            }
            set
            {
                if (value != this.private_iNivAna)
                {
                    this.private_iNivAna = value;
                    base.AjouteHistoriqueModification("private_iNivAna");
                }
            }
        }

        /// <summary>
        /// These analytic flags, bAna6 and bAna7, are independent. Setting one does not touch the
        /// other.
        /// </summary>
        public bool bAna6
        {
            get
            {
                return this.private_bAna6;
            }
            set
            {
                if (value != this.private_bAna6)
                {
                    this.private_bAna6 = value;
                    base.AjouteHistoriqueModification("private_bAna6");
                }
            }
        }

        public bool bAna7
        {
            get
            {
                return this.private_bAna7;
            }
            set
            {
                if (value != this.private_bAna7)
                {
                    this.private_bAna7 = value;
                    base.AjouteHistoriqueModification("private_bAna7");
                }
            }
        }

        /// <summary>
        /// A bool flag logged only on change.
        /// </summary>
        public bool bGestionTva
        {
            get
            {
                return this.private_bGestionTva;
            }
            set
            {
                if (value != this.private_bGestionTva)
                {
                    this.private_bGestionTva = value;
                    base.AjouteHistoriqueModification("private_bGestionTva");
                }
            }
        }

        /// <summary>
        /// The limit is 4. "CA12" fits exactly and "CA3" is stored whole.
        /// </summary>
        public string sCerfaTva
        {
            get
            {
                return this.private_sCerfaTva;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCerfaTva)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 4))
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCerfaTva = value;
                    base.AjouteHistoriqueModification("private_sCerfaTva");
                }
            }
        }

        /// <summary>
        /// One character. "Mensuel" would be stored as "M", matching the attribute text's length.
        /// </summary>
        public string sCerfaTvaTm
        {
            get
            {
                return this.private_sCerfaTvaTm;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCerfaTvaTm)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sCerfaTvaTm = value;
                    base.AjouteHistoriqueModification("private_sCerfaTvaTm");
                }
            }
        }

        /// <summary>
        /// A flag with the standard compare-then-log setter.
        /// </summary>
        public bool bRelDossier
        {
            get
            {
                return this.private_bRelDossier;
            }
            set
            {
                if (value != this.private_bRelDossier)
                {
                    this.private_bRelDossier = value;
                    base.AjouteHistoriqueModification("private_bRelDossier");
                }
            }
        }

        /// <summary>
        /// A flag whose history entry is "private_bAnnexeTva".
        /// </summary>
        public bool bAnnexeTva
        {
            get
            {
                return this.private_bAnnexeTva;
            }
            set
            {
                if (value != this.private_bAnnexeTva)
                {
                    this.private_bAnnexeTva = value;
                    base.AjouteHistoriqueModification("private_bAnnexeTva");
                }
            }
        }

        /// <summary>
        /// A double compared with !=. Because NaN != NaN is true, assigning NaN over a stored NaN
        /// logs every time, while 0.0 over -0.0 compares equal and logs nothing.
        /// </summary>
        public double rEcartTva
        {
            get
            {
                return this.private_rEcartTva;
            }
            set
            {
                if (value != this.private_rEcartTva)
                {
                    this.private_rEcartTva = value;
                    base.AjouteHistoriqueModification("private_rEcartTva");
                }
            }
        }

        /// <summary>
        /// The limit is 35. A 40-character value keeps its first 35 characters.
        /// </summary>
        public string sNumOrgEdi
        {
            get
            {
                return this.private_sNumOrgEdi;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumOrgEdi)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 35))
                    {
                        value = value.Substring(0, 35);
                    }
                    this.private_sNumOrgEdi = value;
                    base.AjouteHistoriqueModification("private_sNumOrgEdi");
                }
            }
        }

        /// <summary>
        /// One character, with the same before-truncation comparison as the other short fields.
        /// </summary>
        public string sMisCode
        {
            get
            {
                return this.private_sMisCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMisCode)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sMisCode = value;
                    base.AjouteHistoriqueModification("private_sMisCode");
                }
            }
        }

        /// <summary>
        /// The limit is 4, as for sRevJnl.
        /// </summary>
        public string sContrJnl
        {
            get
            {
                return this.private_sContrJnl;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sContrJnl)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 4))
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sContrJnl = value;
                    base.AjouteHistoriqueModification("private_sContrJnl");
                }
            }
        }

        /// <summary>
        /// One character. Null and "" both end as "".
        /// </summary>
        public string sContrDate
        {
            get
            {
                return this.private_sContrDate;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sContrDate)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sContrDate = value;
                    base.AjouteHistoriqueModification("private_sContrDate");
                }
            }
        }

        /// <summary>
        /// The limit is 10. A 12-character identifier keeps its first 10 characters.
        /// </summary>
        public string sIdCdi
        {
            get
            {
                return this.private_sIdCdi;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sIdCdi)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sIdCdi = value;
                    base.AjouteHistoriqueModification("private_sIdCdi");
                }
            }
        }

        /// <summary>
        /// Same 10-character truncation as sIdCdi.
        /// </summary>
        public string sIdConseil
        {
            get
            {
                return this.private_sIdConseil;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sIdConseil)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sIdConseil = value;
                    base.AjouteHistoriqueModification("private_sIdConseil");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule, for the PAR_ID_OGA column.
        /// </summary>
        public string sIdOga
        {
            get
            {
                return this.private_sIdOga;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sIdOga)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sIdOga = value;
                    base.AjouteHistoriqueModification("private_sIdOga");
                }
            }
        }

        /// <summary>
        /// An int stored as given. Negative or zero values are accepted.
        /// </summary>
        public int iIdOgaAnnee
        {
            get
            {
                return this.private_iIdOgaAnnee;
            }
            set
            {
                if (value != this.private_iIdOgaAnnee)
                {
                    this.private_iIdOgaAnnee = value;
                    base.AjouteHistoriqueModification("private_iIdOgaAnnee");
                }
            }
        }

        /// <summary>
        /// The limit is 32, matching 0x20 in the attribute.
        /// </summary>
        public string sNumadh
        {
            get
            {
                return this.private_sNumadh;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumadh)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 32))
                    {
                        value = value.Substring(0, 32);
                    }
                    this.private_sNumadh = value;
                    base.AjouteHistoriqueModification("private_sNumadh");
                }
            }
        }

        /// <summary>
        /// The limit is 10, like the other PAR_ID columns.
        /// </summary>
        public string sIdRdi
        {
            get
            {
                return this.private_sIdRdi;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sIdRdi)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sIdRdi = value;
                    base.AjouteHistoriqueModification("private_sIdRdi");
                }
            }
        }

        /// <summary>
        /// A date compared by ticks and logged on change.
        /// </summary>
        public DateTime dDerRan
        {
            get
            {
                return this.private_dDerRan;
            }
            set
            {
                if (value != this.private_dDerRan)
                {
                    this.private_dDerRan = value;
                    base.AjouteHistoriqueModification("private_dDerRan");
                }
            }
        }

        /// <summary>
        /// The limit is 4. Longer input is cut after the comparison.
        /// </summary>
        public string sVisaDiffCab
        {
            get
            {
                return this.private_sVisaDiffCab;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sVisaDiffCab)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 4))
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sVisaDiffCab = value;
                    base.AjouteHistoriqueModification("private_sVisaDiffCab");
                }
            }
        }

        /// <summary>
        /// A flag with the standard guarded setter.
        /// </summary>
        public bool bRetirerCts
        {
            get
            {
                return this.private_bRetirerCts;
            }
            set
            {
                if (value != this.private_bRetirerCts)
                {
                    this.private_bRetirerCts = value;
                    base.AjouteHistoriqueModification("private_bRetirerCts");
                }
            }
        }

        /// <summary>
        /// Logged only when the value flips.
        /// </summary>
        public bool bSaisieEnc
        {
            get
            {
                return this.private_bSaisieEnc;
            }
            set
            {
                if (value != this.private_bSaisieEnc)
                {
                    this.private_bSaisieEnc = value;
                    base.AjouteHistoriqueModification("private_bSaisieEnc");
                }
            }
        }

        /// <summary>
        /// An independent bool flag.
        /// </summary>
        public bool bCadrerSurExo
        {
            get
            {
                return this.private_bCadrerSurExo;
            }
            set
            {
                if (value != this.private_bCadrerSurExo)
                {
                    this.private_bCadrerSurExo = value;
                    base.AjouteHistoriqueModification("private_bCadrerSurExo");
                }
            }
        }

        /// <summary>
        /// One character. "Journal" would be stored as "J".
        /// </summary>
        public string sRappBq
        {
            get
            {
                return this.private_sRappBq;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRappBq)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sRappBq = value;
                    base.AjouteHistoriqueModification("private_sRappBq");
                }
            }
        }

        /// <summary>
        /// The limit is 64. A 70-character value loses its last 6 characters.
        /// </summary>
        public string sNumOrigLiasse
        {
            get
            {
                return this.private_sNumOrigLiasse;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumOrigLiasse)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 64))
                    {
                        value = value.Substring(0, 64);
                    }
                    this.private_sNumOrigLiasse = value;
                    base.AjouteHistoriqueModification("private_sNumOrigLiasse");
                }
            }
        }

        /// <summary>
        /// One character, with the attribute text "C" fitting exactly.
        /// </summary>
        public string sPosDebCre
        {
            get
            {
                return this.private_sPosDebCre;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPosDebCre)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sPosDebCre = value;
                    base.AjouteHistoriqueModification("private_sPosDebCre");
                }
            }
        }

        /// <summary>
        /// A flag with the compare, assign and log sequence.
        /// </summary>
        public bool bAutoVentil
        {
            get
            {
                return this.private_bAutoVentil;
            }
            set
            {
                if (value != this.private_bAutoVentil)
                {
                    this.private_bAutoVentil = value;
                    base.AjouteHistoriqueModification("private_bAutoVentil");
                }
            }
        }

        /// <summary>
        /// The only property whose getter can return null. Callers reading it need HasValue or
        /// GetValueOrDefault before using the number.
        /// </summary>
        public int? iChoixSaisie
        {
            get
            {
                return this.private_iChoixSaisie;
            }
            set
            {
                // A nullable has to be compared on both the value and HasValue. GetValueOrDefault
                // alone would treat null and 0 as equal and drop that change from the history.
                // Null and a value count as different in both directions, so null to 0 and 0 to
                // null are both logged. Null to null, and 3 to 3, log nothing.
                if (!((value.GetValueOrDefault() == this.private_iChoixSaisie.GetValueOrDefault()) & (value.HasValue == this.private_iChoixSaisie.HasValue)))
                {
                    // Null is stored as well, so after setting null a later get returns a value
                    // with HasValue false.
                    this.private_iChoixSaisie = value;
                    base.AjouteHistoriqueModification("private_iChoixSaisie");
                }
            }
        }

        /// <summary>
        /// Its attribute text is "true", but this setter, like the others, logs only when the
        /// incoming value differs from the field.
        /// </summary>
        public bool bChoixTableauDeBord
        {
            get
            {
                return this.private_bChoixTableauDeBord;
            }
            set
            {
                if (value != this.private_bChoixTableauDeBord)
                {
                    this.private_bChoixTableauDeBord = value;
                    base.AjouteHistoriqueModification("private_bChoixTableauDeBord");
                }
            }
        }

        /// <summary>
        /// A flag logged under "private_bRelAdr" on change.
        /// </summary>
        public bool bRelAdr
        {
            get
            {
                return this.private_bRelAdr;
            }
            set
            {
                if (value != this.private_bRelAdr)
                {
                    this.private_bRelAdr = value;
                    base.AjouteHistoriqueModification("private_bRelAdr");
                }
            }
        }

        /// <summary>
        /// An int with no range check.
        /// </summary>
        public int iSaisieWeb
        {
            get
            {
                return this.private_iSaisieWeb;
            }
            set
            {
                if (value != this.private_iSaisieWeb)
                {
                    this.private_iSaisieWeb = value;
                    base.AjouteHistoriqueModification("private_iSaisieWeb");
                }
            }
        }

        /// <summary>
        /// A bool whose attribute text is "true". Its setter is the usual equality guard.
        /// </summary>
        public bool bGestionMultiHt
        {
            get
            {
                return this.private_bGestionMultiHt;
            }
            set
            {
                if (value != this.private_bGestionMultiHt)
                {
                    this.private_bGestionMultiHt = value;
                    base.AjouteHistoriqueModification("private_bGestionMultiHt");
                }
            }
        }

        /// <summary>
        /// A flag logged only on a flip.
        /// </summary>
        public bool bAnaNonHierarchique
        {
            get
            {
                return this.private_bAnaNonHierarchique;
            }
            set
            {
                if (value != this.private_bAnaNonHierarchique)
                {
                    this.private_bAnaNonHierarchique = value;
                    base.AjouteHistoriqueModification("private_bAnaNonHierarchique");
                }
            }
        }

        /// <summary>
        /// A flag independent from bAna6 and bAna7.
        /// </summary>
        public bool bAna12345
        {
            get
            {
                return this.private_bAna12345;
            }
            set
            {
                if (value != this.private_bAna12345)
                {
                    this.private_bAna12345 = value;
                    base.AjouteHistoriqueModification("private_bAna12345");
                }
            }
        }

        /// <summary>
        /// A standard bool setter.
        /// </summary>
        public bool bRegroupWeb
        {
            get
            {
                return this.private_bRegroupWeb;
            }
            set
            {
                if (value != this.private_bRegroupWeb)
                {
                    this.private_bRegroupWeb = value;
                    base.AjouteHistoriqueModification("private_bRegroupWeb");
                }
            }
        }

        /// <summary>
        /// An int stored as given when it differs.
        /// </summary>
        public int iModePublicationIcompte
        {
            get
            {
                return this.private_iModePublicationIcompte;
            }
            set
            {
                if (value != this.private_iModePublicationIcompte)
                {
                    this.private_iModePublicationIcompte = value;
                    base.AjouteHistoriqueModification("private_iModePublicationIcompte");
                }
            }
        }

        /// <summary>
        /// A date compared by ticks. Its field starts at default(DateTime).
        /// </summary>
        public DateTime dDateValeurIcompte
        {
            get
            {
                return this.private_dDateValeurIcompte;
            }
            set
            {
                if (value != this.private_dDateValeurIcompte)
                {
                    this.private_dDateValeurIcompte = value;
                    base.AjouteHistoriqueModification("private_dDateValeurIcompte");
                }
            }
        }

        /// <summary>
        /// Null is turned into "" like the other string setters, and a change is logged under
        /// "private_sJnxBloq".
        /// </summary>
        public string sJnxBloq
        {
            get
            {
                return this.private_sJnxBloq;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sJnxBloq)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x7FFFFFFF))
                    {
                        value = value.Substring(0, 0x7FFFFFFE);
                    }
                    this.private_sJnxBloq = value;
                    base.AjouteHistoriqueModification("private_sJnxBloq");
                }
            }
        }

        /// <summary>
        /// A flag logged on change.
        /// </summary>
        public bool bAssocieDia
        {
            get
            {
                return this.private_bAssocieDia;
            }
            set
            {
                if (value != this.private_bAssocieDia)
                {
                    this.private_bAssocieDia = value;
                    base.AjouteHistoriqueModification("private_bAssocieDia");
                }
            }
        }

        /// <summary>
        /// A double with the same != comparison as rEcartTva, including the NaN and signed-zero
        /// cases.
        /// </summary>
        public double rSeuilLet
        {
            get
            {
                return this.private_rSeuilLet;
            }
            set
            {
                if (value != this.private_rSeuilLet)
                {
                    this.private_rSeuilLet = value;
                    base.AjouteHistoriqueModification("private_rSeuilLet");
                }
            }
        }

        /// <summary>
        /// Null is stored as "" here as well, and a change is logged under "private_sFpTexte".
        /// </summary>
        public string sFpTexte
        {
            get
            {
                return this.private_sFpTexte;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFpTexte)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x7FFFFFFF))
                    {
                        value = value.Substring(0, 0x7FFFFFFE);
                    }
                    this.private_sFpTexte = value;
                    base.AjouteHistoriqueModification("private_sFpTexte");
                }
            }
        }

        /// <summary>
        /// bMultiDevise and bMultiDeviseDiv are set independently. Neither setter reads the other.
        /// </summary>
        public bool bMultiDevise
        {
            get
            {
                return this.private_bMultiDevise;
            }
            set
            {
                if (value != this.private_bMultiDevise)
                {
                    this.private_bMultiDevise = value;
                    base.AjouteHistoriqueModification("private_bMultiDevise");
                }
            }
        }

        /// <summary>
        /// One character. "Complet" is stored as "C".
        /// </summary>
        public string sAffTabBord
        {
            get
            {
                return this.private_sAffTabBord;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAffTabBord)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sAffTabBord = value;
                    base.AjouteHistoriqueModification("private_sAffTabBord");
                }
            }
        }

        /// <summary>
        /// The limit is 6. "ABCDEFGH" becomes "ABCDEF".
        /// </summary>
        public string sActFamilleOga
        {
            get
            {
                return this.private_sActFamilleOga;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sActFamilleOga)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 6))
                    {
                        value = value.Substring(0, 6);
                    }
                    this.private_sActFamilleOga = value;
                    base.AjouteHistoriqueModification("private_sActFamilleOga");
                }
            }
        }

        /// <summary>
        /// The limit is 70. A 75-character label keeps its first 70 characters.
        /// </summary>
        public string sActLibreOga
        {
            get
            {
                return this.private_sActLibreOga;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sActLibreOga)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 70))
                    {
                        value = value.Substring(0, 70);
                    }
                    this.private_sActLibreOga = value;
                    base.AjouteHistoriqueModification("private_sActLibreOga");
                }
            }
        }

        /// <summary>
        /// The same null-to-"" step and guarded log as the other string properties.
        /// </summary>
        public string sOriAff
        {
            get
            {
                return this.private_sOriAff;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sOriAff)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x7FFFFFFF))
                    {
                        value = value.Substring(0, 0x7FFFFFFE);
                    }
                    this.private_sOriAff = value;
                    base.AjouteHistoriqueModification("private_sOriAff");
                }
            }
        }

        /// <summary>
        /// A flag logged only on change, independent of bMultiDevise.
        /// </summary>
        public bool bMultiDeviseDiv
        {
            get
            {
                return this.private_bMultiDeviseDiv;
            }
            set
            {
                if (value != this.private_bMultiDeviseDiv)
                {
                    this.private_bMultiDeviseDiv = value;
                    base.AjouteHistoriqueModification("private_bMultiDeviseDiv");
                }
            }
        }

        /// <summary>
        /// A standard bool setter.
        /// </summary>
        public bool bGroupeTva
        {
            get
            {
                return this.private_bGroupeTva;
            }
            set
            {
                if (value != this.private_bGroupeTva)
                {
                    this.private_bGroupeTva = value;
                    base.AjouteHistoriqueModification("private_bGroupeTva");
                }
            }
        }

        /// <summary>
        /// The limit is 10. "DOSSIER12345" becomes "DOSSIER123".
        /// </summary>
        public string sDosPaie
        {
            get
            {
                return this.private_sDosPaie;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sDosPaie)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sDosPaie = value;
                    base.AjouteHistoriqueModification("private_sDosPaie");
                }
            }
        }

        /// <summary>
        /// The limit is 41 (0x29). A 50-character value keeps 41.
        /// </summary>
        public string sCabdos
        {
            get
            {
                return this.private_sCabdos;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCabdos)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x29))
                    {
                        value = value.Substring(0, 0x29);
                    }
                    this.private_sCabdos = value;
                    base.AjouteHistoriqueModification("private_sCabdos");
                }
            }
        }

        /// <summary>
        /// The limit is 20. "Niveau analytique un" is exactly 20 characters and kept whole, while
        /// "Niveau analytique une" loses its final letter.
        /// </summary>
        public string sAnaLibN1
        {
            get
            {
                return this.private_sAnaLibN1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAnaLibN1)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    this.private_sAnaLibN1 = value;
                    base.AjouteHistoriqueModification("private_sAnaLibN1");
                }
            }
        }

        /// <summary>
        /// The same 20-character rule as sAnaLibN1.
        /// </summary>
        public string sAnaLibN2
        {
            get
            {
                return this.private_sAnaLibN2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAnaLibN2)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    this.private_sAnaLibN2 = value;
                    base.AjouteHistoriqueModification("private_sAnaLibN2");
                }
            }
        }

        /// <summary>
        /// The same 20-character rule, for the third label.
        /// </summary>
        public string sAnaLibN3
        {
            get
            {
                return this.private_sAnaLibN3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAnaLibN3)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    this.private_sAnaLibN3 = value;
                    base.AjouteHistoriqueModification("private_sAnaLibN3");
                }
            }
        }

        /// <summary>
        /// The limit is 100, matching the attribute's last argument.
        /// </summary>
        public string sCltLib
        {
            get
            {
                return this.private_sCltLib;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCltLib)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 100))
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sCltLib = value;
                    base.AjouteHistoriqueModification("private_sCltLib");
                }
            }
        }

        /// <summary>
        /// The limit is 255 (0xFF), the largest in the class.
        /// </summary>
        public string sMasqueRum
        {
            get
            {
                return this.private_sMasqueRum;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMasqueRum)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0xFF))
                    {
                        value = value.Substring(0, 0xFF);
                    }
                    this.private_sMasqueRum = value;
                    base.AjouteHistoriqueModification("private_sMasqueRum");
                }
            }
        }

        /// <summary>
        /// An int stored as given. No sign check is made.
        /// </summary>
        public int iTaillePied
        {
            get
            {
                return this.private_iTaillePied;
            }
            set
            {
                if (value != this.private_iTaillePied)
                {
                    this.private_iTaillePied = value;
                    base.AjouteHistoriqueModification("private_iTaillePied");
                }
            }
        }

        /// <summary>
        /// A flag logged only on change.
        /// </summary>
        public bool bRanDupNotes
        {
            get
            {
                return this.private_bRanDupNotes;
            }
            set
            {
                if (value != this.private_bRanDupNotes)
                {
                    this.private_bRanDupNotes = value;
                    base.AjouteHistoriqueModification("private_bRanDupNotes");
                }
            }
        }

        /// <summary>
        /// A standard guarded bool setter.
        /// </summary>
        public bool bEnvoiEmailCli
        {
            get
            {
                return this.private_bEnvoiEmailCli;
            }
            set
            {
                if (value != this.private_bEnvoiEmailCli)
                {
                    this.private_bEnvoiEmailCli = value;
                    base.AjouteHistoriqueModification("private_bEnvoiEmailCli");
                }
            }
        }

        /// <summary>
        /// Its attribute text is "true", and the field starts as false in C#.
        /// </summary>
        public bool bMailBridatoBanque
        {
            get
            {
                return this.private_bMailBridatoBanque;
            }
            set
            {
                if (value != this.private_bMailBridatoBanque)
                {
                    this.private_bMailBridatoBanque = value;
                    base.AjouteHistoriqueModification("private_bMailBridatoBanque");
                }
            }
        }

        /// <summary>
        /// bDaFmSdpbg, bDaFmDcf, bDaFmCg, bDaFmArch and bDaNcNc are five separate flags, each
        /// logged under its own field name.
        /// </summary>
        public bool bDaFmSdpbg
        {
            get
            {
                return this.private_bDaFmSdpbg;
            }
            set
            {
                if (value != this.private_bDaFmSdpbg)
                {
                    this.private_bDaFmSdpbg = value;
                    base.AjouteHistoriqueModification("private_bDaFmSdpbg");
                }
            }
        }

        public bool bDaFmDcf
        {
            get
            {
                return this.private_bDaFmDcf;
            }
            set
            {
                if (value != this.private_bDaFmDcf)
                {
                    this.private_bDaFmDcf = value;
                    base.AjouteHistoriqueModification("private_bDaFmDcf");
                }
            }
        }

        public bool bDaFmCg
        {
            get
            {
                return this.private_bDaFmCg;
            }
            set
            {
                if (value != this.private_bDaFmCg)
                {
                    this.private_bDaFmCg = value;
                    base.AjouteHistoriqueModification("private_bDaFmCg");
                }
            }
        }

        public bool bDaFmArch
        {
            get
            {
                return this.private_bDaFmArch;
            }
            set
            {
                if (value != this.private_bDaFmArch)
                {
                    this.private_bDaFmArch = value;
                    base.AjouteHistoriqueModification("private_bDaFmArch");
                }
            }
        }

        public bool bDaNcNc
        {
            get
            {
                return this.private_bDaNcNc;
            }
            set
            {
                if (value != this.private_bDaNcNc)
                {
                    this.private_bDaNcNc = value;
                    base.AjouteHistoriqueModification("private_bDaNcNc");
                }
            }
        }

        /// <summary>
        /// Null is turned into "", and a change is logged under "private_sTrfJnl".
        /// </summary>
        public string sTrfJnl
        {
            get
            {
                return this.private_sTrfJnl;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sTrfJnl)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x7FFFFFFF))
                    {
                        value = value.Substring(0, 0x7FFFFFFE);
                    }
                    this.private_sTrfJnl = value;
                    base.AjouteHistoriqueModification("private_sTrfJnl");
                }
            }
        }

        /// <summary>
        /// A flag with the usual guarded setter.
        /// </summary>
        public bool bInitEcrSimu
        {
            get
            {
                return this.private_bInitEcrSimu;
            }
            set
            {
                if (value != this.private_bInitEcrSimu)
                {
                    this.private_bInitEcrSimu = value;
                    base.AjouteHistoriqueModification("private_bInitEcrSimu");
                }
            }
        }

        /// <summary>
        /// The limit is 100, the same as sCltLib.
        /// </summary>
        public string sFourLib
        {
            get
            {
                return this.private_sFourLib;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFourLib)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 100))
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sFourLib = value;
                    base.AjouteHistoriqueModification("private_sFourLib");
                }
            }
        }

        /// <summary>
        /// A flag logged only on a flip.
        /// </summary>
        public bool bPasexprimEuro
        {
            get
            {
                return this.private_bPasexprimEuro;
            }
            set
            {
                if (value != this.private_bPasexprimEuro)
                {
                    this.private_bPasexprimEuro = value;
                    base.AjouteHistoriqueModification("private_bPasexprimEuro");
                }
            }
        }

        /// <summary>
        /// A standard bool setter.
        /// </summary>
        public bool bBridatoBanqueLet
        {
            get
            {
                return this.private_bBridatoBanqueLet;
            }
            set
            {
                if (value != this.private_bBridatoBanqueLet)
                {
                    this.private_bBridatoBanqueLet = value;
                    base.AjouteHistoriqueModification("private_bBridatoBanqueLet");
                }
            }
        }

        /// <summary>
        /// A flag with no dependency on other fields.
        /// </summary>
        public bool bUrlPiece
        {
            get
            {
                return this.private_bUrlPiece;
            }
            set
            {
                if (value != this.private_bUrlPiece)
                {
                    this.private_bUrlPiece = value;
                    base.AjouteHistoriqueModification("private_bUrlPiece");
                }
            }
        }

        /// <summary>
        /// Logged under "private_bDesactiveOcr" on change.
        /// </summary>
        public bool bDesactiveOcr
        {
            get
            {
                return this.private_bDesactiveOcr;
            }
            set
            {
                if (value != this.private_bDesactiveOcr)
                {
                    this.private_bDesactiveOcr = value;
                    base.AjouteHistoriqueModification("private_bDesactiveOcr");
                }
            }
        }

        /// <summary>
        /// A bool whose attribute uses ACDSQLConst.NORMAL instead of text. The setter is the same
        /// guarded pattern.
        /// </summary>
        public bool bCptValidation
        {
            get
            {
                return this.private_bCptValidation;
            }
            set
            {
                if (value != this.private_bCptValidation)
                {
                    this.private_bCptValidation = value;
                    base.AjouteHistoriqueModification("private_bCptValidation");
                }
            }
        }

        /// <summary>
        /// One character. A longer input is cut after the comparison.
        /// </summary>
        public string sAffDateEdition
        {
            get
            {
                return this.private_sAffDateEdition;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAffDateEdition)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sAffDateEdition = value;
                    base.AjouteHistoriqueModification("private_sAffDateEdition");
                }
            }
        }

        /// <summary>
        /// The attribute text is "-1", but the C# field starts at 0, so a fresh instance reads 0
        /// until assigned.
        /// </summary>
        public int iHistoWeb
        {
            get
            {
                return this.private_iHistoWeb;
            }
            set
            {
                if (value != this.private_iHistoWeb)
                {
                    this.private_iHistoWeb = value;
                    base.AjouteHistoriqueModification("private_iHistoWeb");
                }
            }
        }

        /// <summary>
        /// One character, with null treated as "".
        /// </summary>
        public string sSituTva
        {
            get
            {
                return this.private_sSituTva;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sSituTva)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sSituTva = value;
                    base.AjouteHistoriqueModification("private_sSituTva");
                }
            }
        }

        /// <summary>
        /// A double with the same != guard, so NaN over NaN is logged each time.
        /// </summary>
        public double rCoefDeduc
        {
            get
            {
                return this.private_rCoefDeduc;
            }
            set
            {
                if (value != this.private_rCoefDeduc)
                {
                    this.private_rCoefDeduc = value;
                    base.AjouteHistoriqueModification("private_rCoefDeduc");
                }
            }
        }

        /// <summary>
        /// The limit is 17 (0x11). An 18-character value loses its last character.
        /// </summary>
        public string sImportMeg
        {
            get
            {
                return this.private_sImportMeg;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sImportMeg)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x11))
                    {
                        value = value.Substring(0, 0x11);
                    }
                    this.private_sImportMeg = value;
                    base.AjouteHistoriqueModification("private_sImportMeg");
                }
            }
        }

        /// <summary>
        /// A flag logged on change.
        /// </summary>
        public bool bRanSuppLienDa
        {
            get
            {
                return this.private_bRanSuppLienDa;
            }
            set
            {
                if (value != this.private_bRanSuppLienDa)
                {
                    this.private_bRanSuppLienDa = value;
                    base.AjouteHistoriqueModification("private_bRanSuppLienDa");
                }
            }
        }

        /// <summary>
        /// A standard guarded bool setter.
        /// </summary>
        public bool bIcompta
        {
            get
            {
                return this.private_bIcompta;
            }
            set
            {
                if (value != this.private_bIcompta)
                {
                    this.private_bIcompta = value;
                    base.AjouteHistoriqueModification("private_bIcompta");
                }
            }
        }

        /// <summary>
        /// A date column whose attribute text is "0". The field compares by ticks like the others.
        /// </summary>
        public DateTime dDateBlocEnt
        {
            get
            {
                return this.private_dDateBlocEnt;
            }
            set
            {
                if (value != this.private_dDateBlocEnt)
                {
                    this.private_dDateBlocEnt = value;
                    base.AjouteHistoriqueModification("private_dDateBlocEnt");
                }
            }
        }

        /// <summary>
        /// A flag logged only when it flips.
        /// </summary>
        public bool bAdherScons
        {
            get
            {
                return this.private_bAdherScons;
            }
            set
            {
                if (value != this.private_bAdherScons)
                {
                    this.private_bAdherScons = value;
                    base.AjouteHistoriqueModification("private_bAdherScons");
                }
            }
        }

        /// <summary>
        /// One character. The property sits near the end even though its field is declared last.
        /// </summary>
        public string sSaisie
        {
            get
            {
                return this.private_sSaisie;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sSaisie)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 1))
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sSaisie = value;
                    base.AjouteHistoriqueModification("private_sSaisie");
                }
            }
        }

        /// <summary>
        /// The last property. A bool with ACDSQLConst.NORMAL in its attribute and the same compare,
        /// assign and log setter.
        /// </summary>
        public bool bLetPartiel
        {
            get
            {
                return this.private_bLetPartiel;
            }
            set
            {
                if (value != this.private_bLetPartiel)
                {
                    this.private_bLetPartiel = value;
                    base.AjouteHistoriqueModification("private_bLetPartiel");
                }
            }
        }
    }
}

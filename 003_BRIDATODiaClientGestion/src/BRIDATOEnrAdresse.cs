/*
 * Maps one row of the ADRESSE table onto an in-memory record. Each private field carries an
 * attribute naming its column, and a public property wraps each field. The setters turn null into
 * an empty string, cut most text to the length repeated in the column attribute, and check date
 * strings with BRIDATODate in ISO format. Only when the new value differs from the stored one do
 * they report the backing field's name through AjouteHistoriqueModification. A transient array of
 * correspondents, set from outside the class, feeds getCorresps, hasCorresps and the ranking
 * method orderResearch; getCorresps and orderResearch throw while that array is null, which
 * hasCorresps lets a caller test first. The remaining helpers build display labels, derive a SIREN
 * from the SIRET, and compare the exit and web-validity dates with the local clock.
 */
using System;
using System.Linq;
using System.Text;
using BRIDATO.Util;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Names ADRESSE as the table this record maps to; getTypeBRIDATOTable further down returns the
    /// table class that goes with this mapping.
    /// </summary>
    [ BRIDATOAttributTableBdd("ADRESSE", false) ]
    public class BRIDATOEnrAdresse : BRIDATOEnr
    {
        #region Attributs

        /// <summary>
        /// ADR_ID is the only column in this class whose second attribute argument is true;
        /// ToString returns this value as text, and its setter records history exactly like every
        /// other column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 30, 0)]
        private long private_idId = 0;

        /// <summary>
        /// Every boolean, numeric and DateTime column in this class carries 0 as its last attribute
        /// argument, while text columns carry a length there.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_B_MORALE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 90, 0)]
        private bool private_bMorale = false;

        /// <summary>
        /// For text columns the last attribute argument equals the limit the matching setter
        /// truncates to: ADR_CODE carries 10, and sCode keeps at most 10 characters, so changing
        /// one without the other lets them drift apart.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 10)]
        private string private_sCode = "";

        /// <summary>
        /// Carries 20 as its length, the same limit the sClicodeGescom setter cuts at.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_CLICODE_GESCOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 20)]
        private string private_sClicodeGescom = "";

        /// <summary>
        /// Foreign keys hold the referenced record object rather than its code; the attribute pairs
        /// ADRESSE.SOC_CODE with SOCIETE.SOC_CODE, and the oSociete setter writes history only when
        /// != reports a different value.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("societes", "ADRESSE.SOC_CODE", "SOCIETE.SOC_CODE", 0, 7)]
        private BRIDATOEnrSociete private_oSociete = null;

        /// <summary>
        /// Joined on TITRE_CODE; when non-null, getLibelle puts this record's sCourt in front of
        /// the name, and when null the label starts directly with the name.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("titres", "ADRESSE.TITRE_CODE", "TITRE.TITRE_CODE", 0, 270)]
        private BRIDATOEnrTitre private_oTitre = null;

        /// <summary>
        /// Read by getLibelle, GetLibelleSansFormeJuridique and orderResearch, so the 50-character
        /// limit given here also bounds what those methods see.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 50)]
        private string private_sNom = "";

        /// <summary>
        /// An empty first name is skipped by both label methods, so no trailing space is produced.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_PRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 50)]
        private string private_sPrenom = "";

        [BRIDATOAttributRubriqueBdd("ADR_NOMPHON", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 10)]
        private string private_sNomphon = "";

        /// <summary>
        /// Joined on GENRE_CODE in the same way as the title key; no method of this class reads it
        /// besides its own property.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("genres", "ADRESSE.GENRE_CODE", "GENRE.GENRE_CODE", 0, 270)]
        private BRIDATOEnrGenre private_oGenre = null;

        /// <summary>
        /// The three address lines share the same 50-character length and are tracked independently
        /// in the history.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ADR1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 50)]
        private string private_sAdr1 = "";

        [BRIDATOAttributRubriqueBdd("ADR_ADR2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 50)]
        private string private_sAdr2 = "";

        [BRIDATOAttributRubriqueBdd("ADR_ADR3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 50)]
        private string private_sAdr3 = "";

        /// <summary>
        /// The city is the third text orderResearch searches, after the code and the surname with
        /// first name.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_VILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 50)]
        private string private_sVille = "";

        /// <summary>
        /// Ten characters at most, matching the sPostalCode setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("POSTAL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 10)]
        private string private_sPostalCode = "";

        [BRIDATOAttributRubriqueBdd("PAYS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 10)]
        private string private_sPaysCode = "";

        /// <summary>
        /// Plain long column with 0 as the initial value; the setter does no range check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID_PRESC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 0)]
        private long private_idPresc = 0;

        [BRIDATOAttributRubriqueBdd("REGION_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 10)]
        private string private_sRegionCode = "";

        /// <summary>
        /// Phone and fax columns are held as free text with a 20-character limit and no format
        /// check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_TEL1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 20)]
        private string private_sTel1 = "";

        [BRIDATOAttributRubriqueBdd("ADR_TEL2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 304, 20)]
        private string private_sTel2 = "";

        [BRIDATOAttributRubriqueBdd("ADR_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 20)]
        private string private_sFax = "";

        /// <summary>
        /// The setter applies only the 100-character cut given here; no format check is made on the
        /// address text.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_EMAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 22, 100)]
        private string private_sEmail = "";

        [BRIDATOAttributRubriqueBdd("ADR_WEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 22, 100)]
        private string private_sWeb = "";

        /// <summary>
        /// Memo columns carry 65536 as their length, so their setters cut only text longer than
        /// 65536 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_MEMO_1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 271, 65536)]
        private string private_s1 = "";

        [BRIDATOAttributRubriqueBdd("ADR_MEMO_2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 65536)]
        private string private_s2 = "";

        [BRIDATOAttributRubriqueBdd("ADR_MEMO_3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 65536)]
        private string private_s3 = "";

        [BRIDATOAttributRubriqueBdd("ACT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sActCode = "";

        [BRIDATOAttributRubriqueBdd("NAF_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sNafCode = "";

        [BRIDATOAttributRubriqueBdd("JUR_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sJurCode = "";

        /// <summary>
        /// Siren derives its 9-character value from this field after removing the spaces.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_SIRET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 20)]
        private string private_sSiret = "";

        [BRIDATOAttributRubriqueBdd("ADR_NUMRC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 50)]
        private string private_sNumrc = "";

        [BRIDATOAttributRubriqueBdd("ADR_NUMTVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 450, 20)]
        private string private_sNumtva = "";

        /// <summary>
        /// COL_CODE_N1 to N4 here and N5 to N15 further down all use a 10-character limit.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE_N1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 270, 10)]
        private string private_sColN1 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 270, 10)]
        private string private_sColN2 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 270, 10)]
        private string private_sColN3 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 270, 10)]
        private string private_sColN4 = "";

        [BRIDATOAttributRubriqueBdd("ADR_DOSSCPTA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sDosscpta = "";

        [BRIDATOAttributRubriqueBdd("ADR_DOSSPAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sDosspaie = "";

        [BRIDATOAttributRubriqueBdd("TARIF_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 94, 10)]
        private string private_sTarifCode = "";

        [BRIDATOAttributRubriqueBdd("TVACLI_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 10)]
        private string private_sTvacliCode = "";

        /// <summary>
        /// Integer columns take any int value; the setter compares and stores without bounds.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_I_PERIODE_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 0)]
        private int private_iPeriodeReg = 0;

        [BRIDATOAttributRubriqueBdd("ADR_I_DELAI_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 0)]
        private int private_iDelareg = 0;

        [BRIDATOAttributRubriqueBdd("ADR_B_FINMOIS_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 0)]
        private bool private_bFinmoisReg = false;

        /// <summary>
        /// Only two characters are kept for this column by its setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_JOURS_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 2)]
        private string private_sJoursReg = "";

        [BRIDATOAttributRubriqueBdd("ADR_I_NBECH_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 0)]
        private int private_iNbechReg = 0;

        [BRIDATOAttributRubriqueBdd("ADR_B_DECAD_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 0)]
        private bool private_bDecadReg = false;

        [BRIDATOAttributRubriqueBdd("ADR_J_FACTAUTO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 2)]
        private string private_sJFactauto = "";

        [BRIDATOAttributRubriqueBdd("REG_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sRegCode = "";

        /// <summary>
        /// Bank text columns are cut to 30, 34 and 11 characters respectively, with no format
        /// validation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_RIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 44, 30)]
        private string private_sRib = "";

        [BRIDATOAttributRubriqueBdd("ADR_IBAN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 56, 34)]
        private string private_sIban = "";

        [BRIDATOAttributRubriqueBdd("ADR_BIC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 56, 11)]
        private string private_sBic = "";

        [BRIDATOAttributRubriqueBdd("ADR_NOMBANQ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 30)]
        private string private_sNombanq = "";

        [BRIDATOAttributRubriqueBdd("ADR_AD1BANQ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 30)]
        private string private_sAd1banq = "";

        [BRIDATOAttributRubriqueBdd("ADR_VILLBANQ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 30)]
        private string private_sVillbanq = "";

        [BRIDATOAttributRubriqueBdd("ADR_B_INTERNE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 0)]
        private bool private_bInterne = false;

        [BRIDATOAttributRubriqueBdd("ADR_NUMCOMPTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 40, 13)]
        private string private_sNumcompte = "";

        /// <summary>
        /// Thirteen characters, matching the sCollectif setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_COLLECTIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 21, 13)]
        private string private_sCollectif = "";

        [BRIDATOAttributRubriqueBdd("ADR_ID_FACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 0)]
        private long private_idFact = 0;

        /// <summary>
        /// Dates are kept as strings; the dDateEntree setter checks them with BRIDATODate in ISO
        /// format instead of truncating them to the 8 given here.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_DATE_ENTREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 8)]
        private string private_dDateEntree = "";

        /// <summary>
        /// isSorti parses this string and compares it with the current local time.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_DATE_SORTIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 8)]
        private string private_dDateSortie = "";

        [BRIDATOAttributRubriqueBdd("ADR_MOTIF_SORTIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 50)]
        private string private_sMotifSortie = "";

        [BRIDATOAttributRubriqueBdd("VENTCLI_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sVentcliCode = "";

        [BRIDATOAttributRubriqueBdd("GRP_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sGrpCode = "";

        [BRIDATOAttributRubriqueBdd("ADR_CODE_TITREFACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sCodeTitrefact = "";

        [BRIDATOAttributRubriqueBdd("ADR_NOMFACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 100)]
        private string private_sNomfact = "";

        [BRIDATOAttributRubriqueBdd("ADR_AD1FACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 50)]
        private string private_sAd1fact = "";

        [BRIDATOAttributRubriqueBdd("ADR_AD2FACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 50)]
        private string private_sAd2fact = "";

        [BRIDATOAttributRubriqueBdd("ADR_AD3FACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 50)]
        private string private_sAd3fact = "";

        [BRIDATOAttributRubriqueBdd("ADR_CPOSTALFACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 10)]
        private string private_sCpostalfact = "";

        [BRIDATOAttributRubriqueBdd("ADR_VILLEFACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 50)]
        private string private_sVillefact = "";

        [BRIDATOAttributRubriqueBdd("ADR_CODE_PAYSFACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 10)]
        private string private_sCodePaysfact = "";

        [BRIDATOAttributRubriqueBdd("ADR_DATE_SOLDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 8)]
        private string private_dDateSolde = "";

        /// <summary>
        /// Amounts use decimal, so the setter's equality test is numeric rather than textual.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_M_SOLDE_COMPTABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 400, 0)]
        private decimal private_rSoldeComptable = 0;

        [BRIDATOAttributRubriqueBdd("ADR_I_ARCHIVEMLAUTO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 0)]
        private int private_iArchivemlauto = 0;

        [BRIDATOAttributRubriqueBdd("COL_CODE_CREAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 93, 10)]
        private string private_sColCodeCreat = "";

        [BRIDATOAttributRubriqueBdd("ADR_DATE_CREAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 8)]
        private string private_dDateCreat = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_MODIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 180, 10)]
        private string private_sColCodeModif = "";

        [BRIDATOAttributRubriqueBdd("ADR_DATE_MODIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 1, 8)]
        private string private_dDateModif = "";

        [BRIDATOAttributRubriqueBdd("ADR_DATE_TEMPSMIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 8, 8)]
        private string private_dDateTempsmin = "";

        /// <summary>
        /// Thirty characters at most, matching the sAlias setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ALIAS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 7, 30)]
        private string private_sAlias = "";

        /// <summary>
        /// Stored as given, only cut to 100 characters by the setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_MDPWEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 300, 100)]
        private string private_sMdpweb = "";

        /// <summary>
        /// Five-character limit shared with the two columns that follow.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_TYP_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 5)]
        private string private_sTypReg = "";

        [BRIDATOAttributRubriqueBdd("ADR_REG_FISCAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 5)]
        private string private_sRegFiscal = "";

        [BRIDATOAttributRubriqueBdd("ADR_IMPOSITION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 5)]
        private string private_sImposition = "";

        [BRIDATOAttributRubriqueBdd("ADR_FRP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 15)]
        private string private_sFrp = "";

        [BRIDATOAttributRubriqueBdd("ADR_CDI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 10)]
        private string private_sCdi = "";

        [BRIDATOAttributRubriqueBdd("ADR_INSP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 10)]
        private string private_sInsp = "";

        [BRIDATOAttributRubriqueBdd("ADR_I_TYPEINT_FISC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 0)]
        private int private_iTypeintFisc = 0;

        [BRIDATOAttributRubriqueBdd("ADR_ID_TYPEINT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 40, 0)]
        private long private_idTypeint = 0;

        [BRIDATOAttributRubriqueBdd("ADR_B_SSF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 0)]
        private bool private_bSsf = false;

        [BRIDATOAttributRubriqueBdd("ADR_ID_SIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 450, 0)]
        private long private_idSie = 0;

        [BRIDATOAttributRubriqueBdd("ADR_ID_CONSEIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 0)]
        private long private_idConseil = 0;

        [BRIDATOAttributRubriqueBdd("ADR_ID_OGA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 0)]
        private long private_idOga = 0;

        [BRIDATOAttributRubriqueBdd("ADR_OGA_NUMADHR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 32)]
        private string private_sOgaNumadhr = "";

        [BRIDATOAttributRubriqueBdd("ADR_OGA_ANNEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 16, 4)]
        private string private_sOgaAnnee = "";

        [BRIDATOAttributRubriqueBdd("ADR_OGA_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 270, 8)]
        private string private_dOga = "";

        [BRIDATOAttributRubriqueBdd("ADR_OGA_NUMAGREMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 270, 20)]
        private string private_sOgaNumagrement = "";

        [BRIDATOAttributRubriqueBdd("REL_ID_BANQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 350, 0)]
        private long private_idRelBanque = 0;

        [BRIDATOAttributRubriqueBdd("ADR_DOMICILIATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 351, 50)]
        private string private_sDomiciliation = "";

        [BRIDATOAttributRubriqueBdd("ADR_NUMTVA_FACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 450, 20)]
        private string private_sNumtvaFact = "";

        [BRIDATOAttributRubriqueBdd("ADR_MEMO_RELANCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 451, 65536)]
        private string private_sRelance = "";

        [BRIDATOAttributRubriqueBdd("ADR_M_RISQUEMAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 22, 0)]
        private decimal private_rRisquemax = 0;

        [BRIDATOAttributRubriqueBdd("ADR_M_TAUXPROV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 32, 0)]
        private decimal private_rTauxprov = 0;

        [BRIDATOAttributRubriqueBdd("ADR_B_ACCDISTANT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 40, 0)]
        private bool private_bAccdistant = false;

        [BRIDATOAttributRubriqueBdd("ADR_B_ACCWEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 40, 0)]
        private bool private_bAccweb = false;

        /// <summary>
        /// ADR_M_NBPART is the only double column in this class; its setter compares with exact
        /// floating-point inequality.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_M_NBPART", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 153, 0)]
        private double private_rMNbpart = 0;

        [BRIDATOAttributRubriqueBdd("ADR_M_RELANCE_MINI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 90, 0)]
        private decimal private_rRelanceMini = 0;

        [BRIDATOAttributRubriqueBdd("ADR_B_PAS_RELANCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 270, 0)]
        private bool private_bPasRelance = false;

        [BRIDATOAttributRubriqueBdd("ADR_I_NIVEAU_RELANCE_MAXI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 90, 0)]
        private int private_iNiveauRelanceMaxi = 0;

        /// <summary>
        /// isIsuiteAutorise reads this date; when it is empty or not a valid ISO date, access is
        /// treated as allowed.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_DATE_VALIDITEWEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 92, 8)]
        private string private_dDateValiditeweb = "";

        [BRIDATOAttributRubriqueBdd("DAA_ID_LM_PRINCIPALE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 270, 0)]
        private long private_idDaaLmPrincipale = 0;

        /// <summary>
        /// COL_CODE_N5 to N15 share the same attribute values and the same 10-character setter
        /// limit.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE_N5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN5 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN6 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN7 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN8 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN9 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N10", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN10 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N11", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN11 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N12", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN12 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N13", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN13 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N14", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN14 = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_N15", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 122, 10)]
        private string private_sColN15 = "";

        [BRIDATOAttributRubriqueBdd("ADR_INSEE_COMMUNE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 180, 10)]
        private string private_sInseeCommune = "";

        /// <summary>
        /// The longest non-memo text limit in this class, 255 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_QUALITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 18, 255)]
        private string private_sQualite = "";

        [BRIDATOAttributRubriqueBdd("ADR_NOM_MARITAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 221, 50)]
        private string private_sNomMarital = "";

        [BRIDATOAttributRubriqueBdd("ADR_DEPTNAISS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 221, 2)]
        private string private_sDeptnaiss = "";

        [BRIDATOAttributRubriqueBdd("ADR_PAYSNAISS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 221, 40)]
        private string private_sPaysnaiss = "";

        [BRIDATOAttributRubriqueBdd("ADR_COMMUNENAISS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 221, 50)]
        private string private_sCommunenaiss = "";

        [BRIDATOAttributRubriqueBdd("ADR_DATENAISS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 221, 8)]
        private string private_dDatenaiss = "";

        [BRIDATOAttributRubriqueBdd("ADR_INSEE_COMMUNENAISS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 221, 5)]
        private string private_sInseeCommunenaiss = "";

        [BRIDATOAttributRubriqueBdd("ADR_TVA_REG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 18, 5)]
        private string private_sTvaReg = "";

        /// <summary>
        /// The dh columns are truncated to 14 characters by their setters but, unlike the date
        /// columns, never checked by BRIDATODate.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_DATEHEURE_MODIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 19, 14)]
        private string private_dhDateheureModif = "";

        [BRIDATOAttributRubriqueBdd("ADR_MEMO_PROV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 32, 65536)]
        private string private_sProv = "";

        [BRIDATOAttributRubriqueBdd("EVEPRIO_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 37, 10)]
        private string private_sEveprio = "";

        [BRIDATOAttributRubriqueBdd("ADR_MDPAPACHE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 300, 100)]
        private string private_sMdpapache = "";

        [BRIDATOAttributRubriqueBdd("ADR_PROFESSION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 153, 30)]
        private string private_sProfession = "";

        [BRIDATOAttributRubriqueBdd("RELTYPE_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 54, 10)]
        private string private_sReltype = "";

        [BRIDATOAttributRubriqueBdd("ADR_CODE_POLYOFFICE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 90, 100)]
        private string private_sCodePolyoffice = "";

        /// <summary>
        /// Held as plain text up to 100 characters; the setter does no GUID parsing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DO_GUID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 73, 100)]
        private string private_sDoGuid = "";

        [BRIDATOAttributRubriqueBdd("PE_GUID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 73, 100)]
        private string private_sPeGuid = "";

        [BRIDATOAttributRubriqueBdd("ADR_JUR_CODE_INSEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 800, 4)]
        private string private_sJurCodeInsee = "";

        [BRIDATOAttributRubriqueBdd("ADR_NIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 800, 13)]
        private string private_sNif = "";

        /// <summary>
        /// Single-character columns: a longer value keeps only its first character.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_TENUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 550, 1)]
        private string private_sTenue = "";

        [BRIDATOAttributRubriqueBdd("ADR_TRESORERIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 550, 1)]
        private string private_sTresorerie = "";

        /// <summary>
        /// The only column declared with PasNull rather than PasDeNull; the field has no
        /// initializer, so a new record holds DateTime.MinValue until it is set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_TIMESTP_PSYNC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasNull, true, false, 400, 0)]
        private System.DateTime private_timestpPsync;

        [BRIDATOAttributRubriqueBdd("ADR_B_DESACTIV_EMAILGED_AUTO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 450, 0)]
        private bool private_bDesactivEmailgedAuto = false;

        [BRIDATOAttributRubriqueBdd("ADR_I_ARRET_ACTIVITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 450, 0)]
        private int private_iArretActivite = 0;

        [BRIDATOAttributRubriqueBdd("ADR_B_NOTTRANSFERT_HA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 470, 0)]
        private bool private_bNottransfertHa = false;

        [BRIDATOAttributRubriqueBdd("ADR_I_ENVOIEMAILFACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 500, 0)]
        private int private_iEnvoiemailfact = 0;

        [BRIDATOAttributRubriqueBdd("ADR_ENVOIEMAILFACT_USER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 500, 50)]
        private string private_sEnvoiemailfactUser = "";

        [BRIDATOAttributRubriqueBdd("ADR_ENVOIEMAILFACT_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 500, 14)]
        private string private_dhEnvoiemailfactDate = "";

        /// <summary>
        /// The third argument here is the string literal "0" instead of one of the ACDSQLConst
        /// values used elsewhere; the field also starts at DateTime.MinValue.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_TIMESTP_MEG_SYNC", false, "0", true, false, 503, 0)]
        private System.DateTime private_timestpMegSync;

        [BRIDATOAttributRubriqueBdd("ADR_B_CHORUS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 600, 0)]
        private bool private_bChorus = false;

        /// <summary>
        /// Separate from ADR_SIRET; Siren reads only ADR_SIRET, never this column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_CHORUS_SIRET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 600, 20)]
        private string private_sChorusSiret = "";

        [BRIDATOAttributRubriqueBdd("ADR_CHORUS_ENGAGEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 600, 20)]
        private string private_sChorusEngagement = "";

        [BRIDATOAttributRubriqueBdd("ADR_CHORUS_SERVICE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 600, 100)]
        private string private_sChorusService = "";

        /// <summary>
        /// Its property is declared beside Siren, apart from the other Chorus properties, and its
        /// setter differs slightly from the common pattern.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_CHORUS_ROUTAGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 600, 100)]
        private string private_sChorusRoutage = "";

        [BRIDATOAttributRubriqueBdd("ADR_INT_FISCALE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 700, 1)]
        private string private_sIntFiscale = "";

        [BRIDATOAttributRubriqueBdd("ADR_I_AVAC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.PasDeNull, true, false, 700, 0)]
        private int private_iAvac = 0;

        #endregion

        #region Attributs transitoires
        /// <summary>
        /// Tableau de correspondants
        /// Permet d'éviter un grand nombre de select dans le cas où on a récupéré l'information lors d'une jointure par exemple
        /// </summary>
        internal BRIDATOEnrAdr_cor[] adr_corresp;
        #endregion

        #region Méthodes

        /// <summary>
        /// Récupere les Correspondant(s) de l'adresse
        /// </summary>
        /// <param name="type">Type du correspondant</param>
        /// <returns>Les Correspondant(s) de l'adresse</returns>
        public BRIDATOAdrCorresp[] getCorresps(BRIDATOEnumTypeCorrespondant type)
        {
            // A null array means the correspondents were never attached and throws; an empty array
            // passes the guard and yields an empty result, which is how an address without
            // correspondents must be represented.
            if (this.adr_corresp == null)
            {
                throw new BRIDATOException("Les correspondants n'ont pas été récuperés");
            }
            // Each raw row is wrapped in a BRIDATOAdrCorresp, filtered on the requested type and a
            // non-null oCorresp, then collapsed with BRIDATOAdrCorrespComparer so entries the
            // comparer treats as equal appear once; the result is a new array, empty when nothing
            // matches.
            return this.adr_corresp.Select(T => new BRIDATOAdrCorresp(T)).Where(T => T.type == type && T.oCorresp != null).Distinct(new BRIDATOAdrCorresp.BRIDATOAdrCorrespComparer()).ToArray();
        }

        /// <summary>
        /// Récupere les Correspondant(s) de l'adresse
        /// </summary>
        /// <returns>Les Correspondant(s) de l'adresse</returns>
        public BRIDATOAdrCorresp[] getCorresps()
        {
            // Same null guard as the typed overload; calling hasCorresps first avoids the
            // exception.
            if (this.adr_corresp == null)
            {
                throw new BRIDATOException("Les correspondants n'ont pas été récuperés");
            }
            // Keeps correspondents of every type, dropping only wrappers whose oCorresp is null,
            // then removes duplicates with the same comparer as the typed overload.
            return this.adr_corresp.Select(T => new BRIDATOAdrCorresp(T)).Where(T=>T.oCorresp != null).Distinct(new BRIDATOAdrCorresp.BRIDATOAdrCorrespComparer()).ToArray();
        }
        
        /// <summary>
        /// Retourne le libellé de l'Adresse
        /// </summary>
        /// <returns>le libellé de l'Adresse</returns>
        public string getLibelle()
        {
            // Joins the title's short form, the surname and the first name with single spaces:
            // sCourt "SA" with sNom "NOM" and an empty first name gives "SA NOM"; no title, sNom
            // "NOM" and sPrenom "PRENOM" gives "NOM PRENOM". The leading "" only starts the
            // concatenation.
            return (""
                + (this.oTitre != null ? this.oTitre.sCourt + " " + this.sNom : this.sNom)
                + (!string.IsNullOrEmpty(this.sPrenom) ? " " + this.sPrenom : "")
                );
        }
        /// <summary>
        /// Builds the same text as getLibelle but never reads oTitre, so the result is the surname
        /// optionally followed by the first name.
        /// </summary>
        public string GetLibelleSansFormeJuridique()
        {
            // Mise en mémoire de la chaîne
            StringBuilder oLibelle = new StringBuilder(this.sNom);
            // The first name and its separating space are added only when non-empty, so sNom "NOM"
            // with an empty first name gives exactly "NOM" with no trailing space.
            if (!string.IsNullOrEmpty(this.sPrenom))
            {
                oLibelle.Append(" " + this.sPrenom);
            }
            return oLibelle.ToString();
        }

        /// <summary>
        /// Retourne un numérique indiquant ou se trouve la recherche sur l'Adresse
        /// </summary>
        /// <param name="sRecherche">Chaine à rechercher</param>
        /// <returns>Un numérique indiquant ou se trouve la recherche sur l'Adresse</returns>
        public int orderResearch(string sRecherche)
        {
            // Stays empty when there is no responsible correspondent, so the last search below
            // finds nothing for a non-empty search text.
            string sNomResp = "";
            // Si il y a bien un responsable
            if (this.getCorresps(BRIDATOEnumTypeCorrespondant.Responsable).Length > 0)
            {
                // getCorresps is called up to three times here, each call building a new filtered
                // array, and it throws when adr_corresp is null, so orderResearch needs the
                // correspondents attached even for addresses without a responsible. Only the first
                // responsible is used, as surname, space, first name.
                sNomResp = this.getCorresps(BRIDATOEnumTypeCorrespondant.Responsable).First().oCorresp.sNom + " " +
                    this.getCorresps(BRIDATOEnumTypeCorrespondant.Responsable).First().oCorresp.sPrenom;
            }
            // IndexOf returns -1 when the text is absent, so adding 1 gives 0 for no match and a
            // 1-based position otherwise; a code match keeps its bare position, 1 to 10, the best
            // band. Matching ignores case under the current culture, and an empty search text
            // matches at index 0, giving 1.
            int iOrder = this.sCode.IndexOf(sRecherche, 0, StringComparison.CurrentCultureIgnoreCase) + 1;
            
            // Each later field is tried only while no earlier one matched, so the first field
            // containing the text decides the band: search "dup" with sCode "C01" and sNom
            // "DUPONT" misses the code, then hits the name at index 0 and scores 1 * 100 = 100.
            if (iOrder < 1)
            {
                // Surname and first name are searched as one string joined by a space, so a search
                // text spanning both, such as "NOM PRE" against "NOM PRENOM", also matches.
                iOrder = (this.sNom+" "+this.sPrenom).IndexOf(sRecherche, 0, StringComparison.CurrentCultureIgnoreCase) + 1;
                // After the +1 the value is at least 0; a miss gives 0, and 0 multiplied by 100
                // stays 0, so the next test still sees no match.
                if (iOrder > -1)
                {
                    // A name match at index 2 scores (2+1) * 100 = 300, so any name match ranks
                    // behind a code match, which scores 10 at most.
                    iOrder = 100 * iOrder;
                }
            }
            if (iOrder < 1)
            {
                // City search; a match at index 0 scores 1 * 10000 = 10000, and a miss again
                // leaves 0 for the next test.
                iOrder = this.sVille.IndexOf(sRecherche, 0, StringComparison.CurrentCultureIgnoreCase) + 1;
                if (iOrder > -1)
                {
                    iOrder = 10000 * iOrder;
                }
            }
            if (iOrder < 1)
            {
                // Responsible's name search; a match at index 4 scores 5 * 1000000 = 5000000.
                iOrder = sNomResp.IndexOf(sRecherche, 0, StringComparison.CurrentCultureIgnoreCase) + 1;
                if (iOrder > -1)
                {
                    iOrder = 1000000 * iOrder;
                }
            }
            if (iOrder < 1)
            {
                // No field matched, so the fixed value 100000000 places the address behind every
                // matching score.
                iOrder = 100000000;
            }
            // Lower values mean an earlier field or an earlier position within it, so sorting
            // ascending on this number puts the best matches first.
            return iOrder;
        }

        /// <summary>
        /// L'Adresse est elle sortie?
        /// </summary>
        /// <returns>true si l'Adresse est elle sortie</returns>
        public bool isSorti()
        {
            // True only when an exit date is set and lies strictly before DateTime.Now; an empty
            // date, or one still in the future, returns false. The empty test comes first so the
            // parser never receives "", and the comparison uses the local clock.
            return (!string.IsNullOrEmpty(this.dDateSortie) && BRIDATODate.DateChaineVersDateTime(this.dDateSortie, BRIDATODate.Format.ISO) < DateTime.Now);
        }

        /// <summary>
        /// L'Adresse a- t- il le droit d'avoir un iSuite
        /// </summary>
        /// <returns>true si l'Adresse a- t- il le droit d'avoir un iSuite</returns>
        public bool isIsuiteAutorise()
        {
            // Returns false only for a valid ISO date that is already in the past; an empty
            // string, an invalid date, or a date equal to or after now returns true. DateValide
            // runs before parsing, so DateChaineVersDateTime receives only strings that passed the
            // check.
            return (string.IsNullOrEmpty(this.dDateValiditeweb)
                || !BRIDATODate.DateValide(this.dDateValiditeweb, BRIDATODate.Format.ISO)
                || BRIDATODate.DateChaineVersDateTime(this.dDateValiditeweb, BRIDATODate.Format.ISO) >= DateTime.Now);
        }

        /// <summary>
        /// L'adresse a- t-= il des corréspondants
        /// </summary>
        /// <returns>true si l'adresse a des corréspondants</returns>
        public bool hasCorresps()
        {
            // True for any non-null array, including an empty one: it tells whether getCorresps
            // and orderResearch can run without throwing, not whether any correspondent exists.
            return (this.adr_corresp != null);
        }
        #endregion

        #region Constructeurs
        #endregion

        /// <summary>
        /// Retourne le Type de la Table
        /// </summary>
        /// <returns>Le Type de la table</returns>
        public override Type getTypeBRIDATOTable()
        {
            // Ties this record type to BRIDATOTableAdresse, the table class paired with the
            // ADRESSE mapping.
            return typeof(BRIDATOTableAdresse);
        }

        /// <summary>
        /// Retoure la clef primaire en chaine
        /// </summary>
        /// <returns>retour de la clef primaire</returns>
        public override String ToString()
        {
            // Only the numeric identifier is used: an idId of 42 gives "42", whatever the code,
            // name or other columns hold.
            return this.private_idId.ToString();
        }

        /// <summary>
        /// Setting the identifier to its current value does nothing; any other value is stored and
        /// recorded under private_idId.
        /// </summary>
        public long idId
        {
            get
            {
                return this.private_idId;
            }

            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The string names the backing field, not the property; every setter in this
                    // class follows that convention, so renaming a field means changing its
                    // literal as well.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// A bool setter writes history only when the flag actually flips, e.g. false to true.
        /// </summary>
        public bool bMorale
        {
            get
            {
                return this.private_bMorale;
            }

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
        /// Null and empty both store ""; a 12-character code keeps its first 10 characters.
        /// orderResearch searches this field first, so its value sets the best ranking band.
        /// </summary>
        public string sCode
        {
            get
            {
                return this.private_sCode;
            }

            set
            {
                // Null is folded into "" first, so the comparison below treats null and empty as
                // the same value and never records a change between them.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                // Comparing before storing keeps repeated assignments of the same text out of the
                // modification history.
                if (value != this.private_sCode)
                {
                    // Empty strings skip the length test and are stored as "".
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            // Substring keeps the leading characters: "ABCDEFGHIJKL" becomes
                            // "ABCDEFGHIJ".
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        /// <summary>
        /// Same rules as sCode with a 20-character limit: a 25-character value keeps its first 20
        /// characters.
        /// </summary>
        public string sClicodeGescom
        {
            get
            {
                return this.private_sClicodeGescom;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sClicodeGescom)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sClicodeGescom = value;
                    this.AjouteHistoriqueModification("private_sClicodeGescom");
                }
            }
        }

        /// <summary>
        /// No null folding or truncation applies to referenced records; only the != test decides
        /// whether the reference is replaced and history written.
        /// </summary>
        public BRIDATOEnrSociete oSociete
        {
            get
            {
                return this.private_oSociete;
            }

            set
            {
                if (value != this.private_oSociete)
                {
                    this.private_oSociete = value;
                    this.AjouteHistoriqueModification("private_oSociete");
                }
            }
        }

        /// <summary>
        /// getLibelle reads this reference: a non-null title puts its sCourt and a space before the
        /// surname.
        /// </summary>
        public BRIDATOEnrTitre oTitre
        {
            get
            {
                return this.private_oTitre;
            }

            set
            {
                if (value != this.private_oTitre)
                {
                    this.private_oTitre = value;
                    this.AjouteHistoriqueModification("private_oTitre");
                }
            }
        }

        /// <summary>
        /// Cut at 50 characters; getLibelle, GetLibelleSansFormeJuridique and orderResearch all
        /// read the stored text, so a 55-character surname is searched and displayed as its first
        /// 50 characters.
        /// </summary>
        public string sNom
        {
            get
            {
                return this.private_sNom;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNom)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sNom = value;
                    this.AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        /// <summary>
        /// Cut at 50 characters; an empty first name is left out of both labels and out of the
        /// combined string that orderResearch searches, apart from the joining space.
        /// </summary>
        public string sPrenom
        {
            get
            {
                return this.private_sPrenom;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPrenom)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sPrenom = value;
                    this.AjouteHistoriqueModification("private_sPrenom");
                }
            }
        }

        /// <summary>
        /// Ten characters at most; no method of this class reads it besides the property itself.
        /// </summary>
        public string sNomphon
        {
            get
            {
                return this.private_sNomphon;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNomphon)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sNomphon = value;
                    this.AjouteHistoriqueModification("private_sNomphon");
                }
            }
        }

        /// <summary>
        /// Tracked with the same != test as the other referenced records; neither label method
        /// reads it.
        /// </summary>
        public BRIDATOEnrGenre oGenre
        {
            get
            {
                return this.private_oGenre;
            }

            set
            {
                if (value != this.private_oGenre)
                {
                    this.private_oGenre = value;
                    this.AjouteHistoriqueModification("private_oGenre");
                }
            }
        }

        /// <summary>
        /// First of three address lines, each cut to 50 characters and tracked under its own field
        /// name.
        /// </summary>
        public string sAdr1
        {
            get
            {
                return this.private_sAdr1;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAdr1)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sAdr1 = value;
                    this.AjouteHistoriqueModification("private_sAdr1");
                }
            }
        }

        /// <summary>
        /// Second address line; a 60-character value loses its last 10 characters.
        /// </summary>
        public string sAdr2
        {
            get
            {
                return this.private_sAdr2;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAdr2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sAdr2 = value;
                    this.AjouteHistoriqueModification("private_sAdr2");
                }
            }
        }

        /// <summary>
        /// Third address line, with the same 50-character limit as the other two.
        /// </summary>
        public string sAdr3
        {
            get
            {
                return this.private_sAdr3;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAdr3)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sAdr3 = value;
                    this.AjouteHistoriqueModification("private_sAdr3");
                }
            }
        }

        /// <summary>
        /// Cut to 50 characters; orderResearch searches it after the code and name, so a city match
        /// scores (index+1) * 10000.
        /// </summary>
        public string sVille
        {
            get
            {
                return this.private_sVille;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sVille)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sVille = value;
                    this.AjouteHistoriqueModification("private_sVille");
                }
            }
        }

        /// <summary>
        /// Ten characters kept at most; null or empty clears the value to "".
        /// </summary>
        public string sPostalCode
        {
            get
            {
                return this.private_sPostalCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPostalCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sPostalCode = value;
                    this.AjouteHistoriqueModification("private_sPostalCode");
                }
            }
        }

        /// <summary>
        /// Ten characters kept at most; "ABCDEFGHIJK" would be stored as "ABCDEFGHIJ".
        /// </summary>
        public string sPaysCode
        {
            get
            {
                return this.private_sPaysCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPaysCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sPaysCode = value;
                    this.AjouteHistoriqueModification("private_sPaysCode");
                }
            }
        }

        /// <summary>
        /// Plain long with no range check; 0 is both the initial value and an ordinary value for
        /// the setter.
        /// </summary>
        public long idPresc
        {
            get
            {
                return this.private_idPresc;
            }

            set
            {
                if (value != this.private_idPresc)
                {
                    this.private_idPresc = value;
                    this.AjouteHistoriqueModification("private_idPresc");
                }
            }
        }

        /// <summary>
        /// Same 10-character text rule as the other code properties.
        /// </summary>
        public string sRegionCode
        {
            get
            {
                return this.private_sRegionCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sRegionCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sRegionCode = value;
                    this.AjouteHistoriqueModification("private_sRegionCode");
                }
            }
        }

        /// <summary>
        /// Kept as typed except for the 20-character cut; no digit or format check is made.
        /// </summary>
        public string sTel1
        {
            get
            {
                return this.private_sTel1;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTel1)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sTel1 = value;
                    this.AjouteHistoriqueModification("private_sTel1");
                }
            }
        }

        /// <summary>
        /// Same 20-character limit as sTel1, tracked under its own field name.
        /// </summary>
        public string sTel2
        {
            get
            {
                return this.private_sTel2;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTel2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sTel2 = value;
                    this.AjouteHistoriqueModification("private_sTel2");
                }
            }
        }

        /// <summary>
        /// Free text cut to 20 characters, like the two phone properties.
        /// </summary>
        public string sFax
        {
            get
            {
                return this.private_sFax;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sFax)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sFax = value;
                    this.AjouteHistoriqueModification("private_sFax");
                }
            }
        }

        /// <summary>
        /// Only the 100-character cut applies; the setter does not check the address format.
        /// </summary>
        public string sEmail
        {
            get
            {
                return this.private_sEmail;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sEmail)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sEmail = value;
                    this.AjouteHistoriqueModification("private_sEmail");
                }
            }
        }

        /// <summary>
        /// Free text up to 100 characters; a 120-character value keeps its first 100.
        /// </summary>
        public string sWeb
        {
            get
            {
                return this.private_sWeb;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sWeb)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sWeb = value;
                    this.AjouteHistoriqueModification("private_sWeb");
                }
            }
        }

        /// <summary>
        /// Memo text up to 65536 characters; a longer string keeps exactly its first 65536.
        /// </summary>
        public string s1
        {
            get
            {
                return this.private_s1;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_s1)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 65536)
                        {
                            value = value.Substring(0,65536);
                        }
                    }
                    this.private_s1 = value;
                    this.AjouteHistoriqueModification("private_s1");
                }
            }
        }

        /// <summary>
        /// Second memo, with the same 65536-character limit and history rule as s1.
        /// </summary>
        public string s2
        {
            get
            {
                return this.private_s2;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_s2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 65536)
                        {
                            value = value.Substring(0,65536);
                        }
                    }
                    this.private_s2 = value;
                    this.AjouteHistoriqueModification("private_s2");
                }
            }
        }

        /// <summary>
        /// Third memo, with the same 65536-character limit.
        /// </summary>
        public string s3
        {
            get
            {
                return this.private_s3;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_s3)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 65536)
                        {
                            value = value.Substring(0,65536);
                        }
                    }
                    this.private_s3 = value;
                    this.AjouteHistoriqueModification("private_s3");
                }
            }
        }

        /// <summary>
        /// Ten-character code; longer input is cut from the right.
        /// </summary>
        public string sActCode
        {
            get
            {
                return this.private_sActCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sActCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sActCode = value;
                    this.AjouteHistoriqueModification("private_sActCode");
                }
            }
        }

        /// <summary>
        /// Ten-character code, stored without any format check.
        /// </summary>
        public string sNafCode
        {
            get
            {
                return this.private_sNafCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNafCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sNafCode = value;
                    this.AjouteHistoriqueModification("private_sNafCode");
                }
            }
        }

        /// <summary>
        /// Ten-character code, tracked under private_sJurCode.
        /// </summary>
        public string sJurCode
        {
            get
            {
                return this.private_sJurCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sJurCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sJurCode = value;
                    this.AjouteHistoriqueModification("private_sJurCode");
                }
            }
        }

        /// <summary>
        /// Up to 20 characters, spaces included; Siren reads this stored value and strips the
        /// spaces.
        /// </summary>
        public string sSiret
        {
            get
            {
                return this.private_sSiret;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sSiret)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sSiret = value;
                    this.AjouteHistoriqueModification("private_sSiret");
                }
            }
        }

        /// <summary>
        /// SIREN du dossier : les 9 premiers caractères du SIRET sans espace.
        /// </summary>
        public string Siren
        {
            // Read-only and computed on each access, so it never writes history and always follows
            // the current SIRET.
            get
            {
                // The null fallback and Replace remove every space: "123 456 789 00012" becomes
                // "12345678900012".
                string siret = (this.private_sSiret ?? "").Replace(" ", "");
                // Keeps the first 9 characters, here "123456789"; a value of 9 characters or
                // fewer, including "", is returned whole.
                return siret.Length > 9 ? siret.Substring(0, 9) : siret;
            }
        }

        /// <summary>
        /// Code de routage Chorus Pro du dossier (destinataire public).
        /// </summary>
        public string sChorusRoutage
        {
            // Cut to 100 characters and tracked under private_sChorusRoutage like any other
            // column.
            get
            {
                return this.private_sChorusRoutage;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sChorusRoutage)
                {
                    // value cannot be null here because null was replaced by "" above, so reading
                    // Length does not throw and "" simply fails the test.
                    if (value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sChorusRoutage = value;
                    this.AjouteHistoriqueModification("private_sChorusRoutage");
                }
            }
        }

        /// <summary>
        /// Fifty-character limit; a 52-character value keeps its first 50.
        /// </summary>
        public string sNumrc
        {
            get
            {
                return this.private_sNumrc;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNumrc)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sNumrc = value;
                    this.AjouteHistoriqueModification("private_sNumrc");
                }
            }
        }

        /// <summary>
        /// Twenty characters kept at most, with no format check.
        /// </summary>
        public string sNumtva
        {
            get
            {
                return this.private_sNumtva;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNumtva)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sNumtva = value;
                    this.AjouteHistoriqueModification("private_sNumtva");
                }
            }
        }

        /// <summary>
        /// First of the COL_CODE_N properties; each keeps at most 10 characters.
        /// </summary>
        public string sColN1
        {
            get
            {
                return this.private_sColN1;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN1)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN1 = value;
                    this.AjouteHistoriqueModification("private_sColN1");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule as sColN1.
        /// </summary>
        public string sColN2
        {
            get
            {
                return this.private_sColN2;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN2 = value;
                    this.AjouteHistoriqueModification("private_sColN2");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule as sColN1.
        /// </summary>
        public string sColN3
        {
            get
            {
                return this.private_sColN3;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN3)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN3 = value;
                    this.AjouteHistoriqueModification("private_sColN3");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule as sColN1; N5 to N15 follow further down.
        /// </summary>
        public string sColN4
        {
            get
            {
                return this.private_sColN4;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN4)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN4 = value;
                    this.AjouteHistoriqueModification("private_sColN4");
                }
            }
        }

        /// <summary>
        /// Ten-character code, tracked under private_sDosscpta.
        /// </summary>
        public string sDosscpta
        {
            get
            {
                return this.private_sDosscpta;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sDosscpta)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sDosscpta = value;
                    this.AjouteHistoriqueModification("private_sDosscpta");
                }
            }
        }

        /// <summary>
        /// Ten-character code, tracked under private_sDosspaie.
        /// </summary>
        public string sDosspaie
        {
            get
            {
                return this.private_sDosspaie;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sDosspaie)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sDosspaie = value;
                    this.AjouteHistoriqueModification("private_sDosspaie");
                }
            }
        }

        /// <summary>
        /// Ten-character code; null clears it to "".
        /// </summary>
        public string sTarifCode
        {
            get
            {
                return this.private_sTarifCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTarifCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sTarifCode = value;
                    this.AjouteHistoriqueModification("private_sTarifCode");
                }
            }
        }

        /// <summary>
        /// Ten-character code; an unchanged value writes no history.
        /// </summary>
        public string sTvacliCode
        {
            get
            {
                return this.private_sTvacliCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTvacliCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sTvacliCode = value;
                    this.AjouteHistoriqueModification("private_sTvacliCode");
                }
            }
        }

        /// <summary>
        /// Integer with no range check; negative values are stored like any other.
        /// </summary>
        public int iPeriodeReg
        {
            get
            {
                return this.private_iPeriodeReg;
            }

            set
            {
                if (value != this.private_iPeriodeReg)
                {
                    this.private_iPeriodeReg = value;
                    this.AjouteHistoriqueModification("private_iPeriodeReg");
                }
            }
        }

        /// <summary>
        /// Integer with no range check; history is written only on a real change.
        /// </summary>
        public int iDelareg
        {
            get
            {
                return this.private_iDelareg;
            }

            set
            {
                if (value != this.private_iDelareg)
                {
                    this.private_iDelareg = value;
                    this.AjouteHistoriqueModification("private_iDelareg");
                }
            }
        }

        /// <summary>
        /// Bool flag; assigning the current value does nothing.
        /// </summary>
        public bool bFinmoisReg
        {
            get
            {
                return this.private_bFinmoisReg;
            }

            set
            {
                if (value != this.private_bFinmoisReg)
                {
                    this.private_bFinmoisReg = value;
                    this.AjouteHistoriqueModification("private_bFinmoisReg");
                }
            }
        }

        /// <summary>
        /// Only two characters are kept: "123" is stored as "12".
        /// </summary>
        public string sJoursReg
        {
            get
            {
                return this.private_sJoursReg;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sJoursReg)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 2)
                        {
                            value = value.Substring(0,2);
                        }
                    }
                    this.private_sJoursReg = value;
                    this.AjouteHistoriqueModification("private_sJoursReg");
                }
            }
        }

        /// <summary>
        /// Integer with no range check, including zero and negatives.
        /// </summary>
        public int iNbechReg
        {
            get
            {
                return this.private_iNbechReg;
            }

            set
            {
                if (value != this.private_iNbechReg)
                {
                    this.private_iNbechReg = value;
                    this.AjouteHistoriqueModification("private_iNbechReg");
                }
            }
        }

        /// <summary>
        /// Bool flag; only a flip from one state to the other is recorded.
        /// </summary>
        public bool bDecadReg
        {
            get
            {
                return this.private_bDecadReg;
            }

            set
            {
                if (value != this.private_bDecadReg)
                {
                    this.private_bDecadReg = value;
                    this.AjouteHistoriqueModification("private_bDecadReg");
                }
            }
        }

        /// <summary>
        /// Two characters at most: "ABC" is stored as "AB".
        /// </summary>
        public string sJFactauto
        {
            get
            {
                return this.private_sJFactauto;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sJFactauto)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 2)
                        {
                            value = value.Substring(0,2);
                        }
                    }
                    this.private_sJFactauto = value;
                    this.AjouteHistoriqueModification("private_sJFactauto");
                }
            }
        }

        /// <summary>
        /// Ten-character code, stored as given otherwise.
        /// </summary>
        public string sRegCode
        {
            get
            {
                return this.private_sRegCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sRegCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sRegCode = value;
                    this.AjouteHistoriqueModification("private_sRegCode");
                }
            }
        }

        /// <summary>
        /// Cut to 30 characters; no key or format check is made.
        /// </summary>
        public string sRib
        {
            get
            {
                return this.private_sRib;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sRib)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 30)
                        {
                            value = value.Substring(0,30);
                        }
                    }
                    this.private_sRib = value;
                    this.AjouteHistoriqueModification("private_sRib");
                }
            }
        }

        /// <summary>
        /// No checksum or format validation; text beyond 34 characters is dropped.
        /// </summary>
        public string sIban
        {
            get
            {
                return this.private_sIban;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sIban)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 34)
                        {
                            value = value.Substring(0,34);
                        }
                    }
                    this.private_sIban = value;
                    this.AjouteHistoriqueModification("private_sIban");
                }
            }
        }

        /// <summary>
        /// Eleven characters at most; a 12-character value loses its last character.
        /// </summary>
        public string sBic
        {
            get
            {
                return this.private_sBic;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sBic)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 11)
                        {
                            value = value.Substring(0,11);
                        }
                    }
                    this.private_sBic = value;
                    this.AjouteHistoriqueModification("private_sBic");
                }
            }
        }

        /// <summary>
        /// Thirty characters at most, like the two bank text properties that follow.
        /// </summary>
        public string sNombanq
        {
            get
            {
                return this.private_sNombanq;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNombanq)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 30)
                        {
                            value = value.Substring(0,30);
                        }
                    }
                    this.private_sNombanq = value;
                    this.AjouteHistoriqueModification("private_sNombanq");
                }
            }
        }

        /// <summary>
        /// Thirty characters at most.
        /// </summary>
        public string sAd1banq
        {
            get
            {
                return this.private_sAd1banq;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAd1banq)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 30)
                        {
                            value = value.Substring(0,30);
                        }
                    }
                    this.private_sAd1banq = value;
                    this.AjouteHistoriqueModification("private_sAd1banq");
                }
            }
        }

        /// <summary>
        /// Thirty characters at most.
        /// </summary>
        public string sVillbanq
        {
            get
            {
                return this.private_sVillbanq;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sVillbanq)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 30)
                        {
                            value = value.Substring(0,30);
                        }
                    }
                    this.private_sVillbanq = value;
                    this.AjouteHistoriqueModification("private_sVillbanq");
                }
            }
        }

        /// <summary>
        /// Bool flag with the usual change test.
        /// </summary>
        public bool bInterne
        {
            get
            {
                return this.private_bInterne;
            }

            set
            {
                if (value != this.private_bInterne)
                {
                    this.private_bInterne = value;
                    this.AjouteHistoriqueModification("private_bInterne");
                }
            }
        }

        /// <summary>
        /// Thirteen characters at most; a 15-character value keeps its first 13.
        /// </summary>
        public string sNumcompte
        {
            get
            {
                return this.private_sNumcompte;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNumcompte)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 13)
                        {
                            value = value.Substring(0,13);
                        }
                    }
                    this.private_sNumcompte = value;
                    this.AjouteHistoriqueModification("private_sNumcompte");
                }
            }
        }

        /// <summary>
        /// Thirteen characters at most, the same limit as sNumcompte.
        /// </summary>
        public string sCollectif
        {
            get
            {
                return this.private_sCollectif;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sCollectif)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 13)
                        {
                            value = value.Substring(0,13);
                        }
                    }
                    this.private_sCollectif = value;
                    this.AjouteHistoriqueModification("private_sCollectif");
                }
            }
        }

        /// <summary>
        /// Plain long with no range check.
        /// </summary>
        public long idFact
        {
            get
            {
                return this.private_idFact;
            }

            set
            {
                if (value != this.private_idFact)
                {
                    this.private_idFact = value;
                    this.AjouteHistoriqueModification("private_idFact");
                }
            }
        }

        /// <summary>
        /// Unlike text columns, dates are validated rather than truncated; an invalid string throws
        /// before anything is stored, so the old date and the history stay untouched.
        /// </summary>
        public string dDateEntree
        {
            get
            {
                return this.private_dDateEntree;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateEntree)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Only non-empty strings reach the ISO check; "" clears the date without
                        // validation.
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            // Throwing here leaves private_dDateEntree unchanged, so a caller
                            // catching BRIDATOEnrExceptionDateInvalide keeps the previous date.
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date entrée) ");
                        }
                    }
                    this.private_dDateEntree = value;
                    this.AjouteHistoriqueModification("private_dDateEntree");
                }
            }
        }

        /// <summary>
        /// Feeds isSorti; clearing it with "" or null makes isSorti return false.
        /// </summary>
        public string dDateSortie
        {
            get
            {
                return this.private_dDateSortie;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateSortie)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Same ISO check as the entry date; a failure leaves the stored exit date
                        // and the history as they were.
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de Sortie) ");
                        }
                    }
                    this.private_dDateSortie = value;
                    this.AjouteHistoriqueModification("private_dDateSortie");
                }
            }
        }

        /// <summary>
        /// Fifty-character limit, cut from the right.
        /// </summary>
        public string sMotifSortie
        {
            get
            {
                return this.private_sMotifSortie;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sMotifSortie)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sMotifSortie = value;
                    this.AjouteHistoriqueModification("private_sMotifSortie");
                }
            }
        }

        /// <summary>
        /// Ten-character code with the usual null folding.
        /// </summary>
        public string sVentcliCode
        {
            get
            {
                return this.private_sVentcliCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sVentcliCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sVentcliCode = value;
                    this.AjouteHistoriqueModification("private_sVentcliCode");
                }
            }
        }

        /// <summary>
        /// Ten-character code with the usual null folding.
        /// </summary>
        public string sGrpCode
        {
            get
            {
                return this.private_sGrpCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sGrpCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sGrpCode = value;
                    this.AjouteHistoriqueModification("private_sGrpCode");
                }
            }
        }

        /// <summary>
        /// Ten-character code; no link to oTitre is made here.
        /// </summary>
        public string sCodeTitrefact
        {
            get
            {
                return this.private_sCodeTitrefact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sCodeTitrefact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sCodeTitrefact = value;
                    this.AjouteHistoriqueModification("private_sCodeTitrefact");
                }
            }
        }

        /// <summary>
        /// Up to 100 characters, twice the limit of sNom.
        /// </summary>
        public string sNomfact
        {
            get
            {
                return this.private_sNomfact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNomfact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sNomfact = value;
                    this.AjouteHistoriqueModification("private_sNomfact");
                }
            }
        }

        /// <summary>
        /// First of three lines limited to 50 characters each.
        /// </summary>
        public string sAd1fact
        {
            get
            {
                return this.private_sAd1fact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAd1fact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sAd1fact = value;
                    this.AjouteHistoriqueModification("private_sAd1fact");
                }
            }
        }

        /// <summary>
        /// Same 50-character limit as sAd1fact.
        /// </summary>
        public string sAd2fact
        {
            get
            {
                return this.private_sAd2fact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAd2fact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sAd2fact = value;
                    this.AjouteHistoriqueModification("private_sAd2fact");
                }
            }
        }

        /// <summary>
        /// Same 50-character limit as sAd1fact.
        /// </summary>
        public string sAd3fact
        {
            get
            {
                return this.private_sAd3fact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAd3fact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sAd3fact = value;
                    this.AjouteHistoriqueModification("private_sAd3fact");
                }
            }
        }

        /// <summary>
        /// Ten characters at most, like sPostalCode.
        /// </summary>
        public string sCpostalfact
        {
            get
            {
                return this.private_sCpostalfact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sCpostalfact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sCpostalfact = value;
                    this.AjouteHistoriqueModification("private_sCpostalfact");
                }
            }
        }

        /// <summary>
        /// Fifty characters at most, like sVille.
        /// </summary>
        public string sVillefact
        {
            get
            {
                return this.private_sVillefact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sVillefact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sVillefact = value;
                    this.AjouteHistoriqueModification("private_sVillefact");
                }
            }
        }

        /// <summary>
        /// Ten characters at most, like sPaysCode.
        /// </summary>
        public string sCodePaysfact
        {
            get
            {
                return this.private_sCodePaysfact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sCodePaysfact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sCodePaysfact = value;
                    this.AjouteHistoriqueModification("private_sCodePaysfact");
                }
            }
        }

        /// <summary>
        /// Decimal equality decides the history entry, so assigning 1.00m over a stored 1.0m counts
        /// as no change.
        /// </summary>
        public decimal rSoldeComptable
        {
            get
            {
                return this.private_rSoldeComptable;
            }

            set
            {
                if (value != this.private_rSoldeComptable)
                {
                    this.private_rSoldeComptable = value;
                    this.AjouteHistoriqueModification("private_rSoldeComptable");
                }
            }
        }

        /// <summary>
        /// Validated with BRIDATODate like the other date strings; "" clears it without a check.
        /// </summary>
        public string dDateSolde
        {
            get
            {
                return this.private_dDateSolde;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateSolde)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date système d\'import du solde comptable) ");
                        }
                    }
                    this.private_dDateSolde = value;
                    this.AjouteHistoriqueModification("private_dDateSolde");
                }
            }
        }

        /// <summary>
        /// Integer with no range check.
        /// </summary>
        public int iArchivemlauto
        {
            get
            {
                return this.private_iArchivemlauto;
            }

            set
            {
                if (value != this.private_iArchivemlauto)
                {
                    this.private_iArchivemlauto = value;
                    this.AjouteHistoriqueModification("private_iArchivemlauto");
                }
            }
        }

        /// <summary>
        /// Ten-character code; the setter does not fill it in automatically.
        /// </summary>
        public string sColCodeCreat
        {
            get
            {
                return this.private_sColCodeCreat;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColCodeCreat)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColCodeCreat = value;
                    this.AjouteHistoriqueModification("private_sColCodeCreat");
                }
            }
        }

        /// <summary>
        /// ISO-validated date; an invalid value throws and keeps the previous one.
        /// </summary>
        public string dDateCreat
        {
            get
            {
                return this.private_dDateCreat;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateCreat)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de Création de l\'adresse) ");
                        }
                    }
                    this.private_dDateCreat = value;
                    this.AjouteHistoriqueModification("private_dDateCreat");
                }
            }
        }

        /// <summary>
        /// Ten-character code; the setter does not fill it in automatically.
        /// </summary>
        public string sColCodeModif
        {
            get
            {
                return this.private_sColCodeModif;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColCodeModif)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColCodeModif = value;
                    this.AjouteHistoriqueModification("private_sColCodeModif");
                }
            }
        }

        /// <summary>
        /// ISO-validated date, set only through this setter and never by another method of this
        /// class.
        /// </summary>
        public string dDateModif
        {
            get
            {
                return this.private_dDateModif;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateModif)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date dernière modification) ");
                        }
                    }
                    this.private_dDateModif = value;
                    this.AjouteHistoriqueModification("private_dDateModif");
                }
            }
        }

        /// <summary>
        /// ISO-validated date; the 8 in its attribute is not applied as a truncation.
        /// </summary>
        public string dDateTempsmin
        {
            get
            {
                return this.private_dDateTempsmin;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateTempsmin)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de saisie temps minimum (facturation)) ");
                        }
                    }
                    this.private_dDateTempsmin = value;
                    this.AjouteHistoriqueModification("private_dDateTempsmin");
                }
            }
        }

        /// <summary>
        /// Thirty characters at most.
        /// </summary>
        public string sAlias
        {
            get
            {
                return this.private_sAlias;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sAlias)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 30)
                        {
                            value = value.Substring(0,30);
                        }
                    }
                    this.private_sAlias = value;
                    this.AjouteHistoriqueModification("private_sAlias");
                }
            }
        }

        /// <summary>
        /// Stored as given apart from the 100-character cut; the setter applies no other
        /// transformation.
        /// </summary>
        public string sMdpweb
        {
            get
            {
                return this.private_sMdpweb;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sMdpweb)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sMdpweb = value;
                    this.AjouteHistoriqueModification("private_sMdpweb");
                }
            }
        }

        /// <summary>
        /// Five characters kept: "ABCDEF" is stored as "ABCDE".
        /// </summary>
        public string sTypReg
        {
            get
            {
                return this.private_sTypReg;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTypReg)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 5)
                        {
                            value = value.Substring(0,5);
                        }
                    }
                    this.private_sTypReg = value;
                    this.AjouteHistoriqueModification("private_sTypReg");
                }
            }
        }

        /// <summary>
        /// Five characters kept at most.
        /// </summary>
        public string sRegFiscal
        {
            get
            {
                return this.private_sRegFiscal;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sRegFiscal)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 5)
                        {
                            value = value.Substring(0,5);
                        }
                    }
                    this.private_sRegFiscal = value;
                    this.AjouteHistoriqueModification("private_sRegFiscal");
                }
            }
        }

        /// <summary>
        /// Five characters kept at most.
        /// </summary>
        public string sImposition
        {
            get
            {
                return this.private_sImposition;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sImposition)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 5)
                        {
                            value = value.Substring(0,5);
                        }
                    }
                    this.private_sImposition = value;
                    this.AjouteHistoriqueModification("private_sImposition");
                }
            }
        }

        /// <summary>
        /// Fifteen characters kept at most.
        /// </summary>
        public string sFrp
        {
            get
            {
                return this.private_sFrp;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sFrp)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 15)
                        {
                            value = value.Substring(0,15);
                        }
                    }
                    this.private_sFrp = value;
                    this.AjouteHistoriqueModification("private_sFrp");
                }
            }
        }

        /// <summary>
        /// Ten characters kept at most.
        /// </summary>
        public string sCdi
        {
            get
            {
                return this.private_sCdi;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sCdi)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sCdi = value;
                    this.AjouteHistoriqueModification("private_sCdi");
                }
            }
        }

        /// <summary>
        /// Ten characters kept at most.
        /// </summary>
        public string sInsp
        {
            get
            {
                return this.private_sInsp;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sInsp)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sInsp = value;
                    this.AjouteHistoriqueModification("private_sInsp");
                }
            }
        }

        /// <summary>
        /// Integer with no range check.
        /// </summary>
        public int iTypeintFisc
        {
            get
            {
                return this.private_iTypeintFisc;
            }

            set
            {
                if (value != this.private_iTypeintFisc)
                {
                    this.private_iTypeintFisc = value;
                    this.AjouteHistoriqueModification("private_iTypeintFisc");
                }
            }
        }

        /// <summary>
        /// Plain long with no range check.
        /// </summary>
        public long idTypeint
        {
            get
            {
                return this.private_idTypeint;
            }

            set
            {
                if (value != this.private_idTypeint)
                {
                    this.private_idTypeint = value;
                    this.AjouteHistoriqueModification("private_idTypeint");
                }
            }
        }

        /// <summary>
        /// Bool flag with the usual change test.
        /// </summary>
        public bool bSsf
        {
            get
            {
                return this.private_bSsf;
            }

            set
            {
                if (value != this.private_bSsf)
                {
                    this.private_bSsf = value;
                    this.AjouteHistoriqueModification("private_bSsf");
                }
            }
        }

        /// <summary>
        /// Plain long with no range check.
        /// </summary>
        public long idSie
        {
            get
            {
                return this.private_idSie;
            }

            set
            {
                if (value != this.private_idSie)
                {
                    this.private_idSie = value;
                    this.AjouteHistoriqueModification("private_idSie");
                }
            }
        }

        /// <summary>
        /// Plain long with no range check.
        /// </summary>
        public long idConseil
        {
            get
            {
                return this.private_idConseil;
            }

            set
            {
                if (value != this.private_idConseil)
                {
                    this.private_idConseil = value;
                    this.AjouteHistoriqueModification("private_idConseil");
                }
            }
        }

        /// <summary>
        /// Plain long with no range check.
        /// </summary>
        public long idOga
        {
            get
            {
                return this.private_idOga;
            }

            set
            {
                if (value != this.private_idOga)
                {
                    this.private_idOga = value;
                    this.AjouteHistoriqueModification("private_idOga");
                }
            }
        }

        /// <summary>
        /// Thirty-two characters at most.
        /// </summary>
        public string sOgaNumadhr
        {
            get
            {
                return this.private_sOgaNumadhr;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sOgaNumadhr)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 32)
                        {
                            value = value.Substring(0,32);
                        }
                    }
                    this.private_sOgaNumadhr = value;
                    this.AjouteHistoriqueModification("private_sOgaNumadhr");
                }
            }
        }

        /// <summary>
        /// Kept as text and cut to 4 characters with no numeric check: "12345" becomes "1234".
        /// </summary>
        public string sOgaAnnee
        {
            get
            {
                return this.private_sOgaAnnee;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sOgaAnnee)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 4)
                        {
                            value = value.Substring(0,4);
                        }
                    }
                    this.private_sOgaAnnee = value;
                    this.AjouteHistoriqueModification("private_sOgaAnnee");
                }
            }
        }

        /// <summary>
        /// Five characters kept at most.
        /// </summary>
        public string sTvaReg
        {
            get
            {
                return this.private_sTvaReg;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTvaReg)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 5)
                        {
                            value = value.Substring(0,5);
                        }
                    }
                    this.private_sTvaReg = value;
                    this.AjouteHistoriqueModification("private_sTvaReg");
                }
            }
        }

        /// <summary>
        /// Up to 255 characters, the largest non-memo limit here.
        /// </summary>
        public string sQualite
        {
            get
            {
                return this.private_sQualite;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sQualite)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 255)
                        {
                            value = value.Substring(0,255);
                        }
                    }
                    this.private_sQualite = value;
                    this.AjouteHistoriqueModification("private_sQualite");
                }
            }
        }

        /// <summary>
        /// Date-time text is only cut to 14 characters, never checked by BRIDATODate as the date
        /// columns are.
        /// </summary>
        public string dhDateheureModif
        {
            get
            {
                return this.private_dhDateheureModif;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dhDateheureModif)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 14)
                        {
                            value = value.Substring(0,14);
                        }
                    }
                    this.private_dhDateheureModif = value;
                    this.AjouteHistoriqueModification("private_dhDateheureModif");
                }
            }
        }

        /// <summary>
        /// Decimal amount compared numerically before storing.
        /// </summary>
        public decimal rRisquemax
        {
            get
            {
                return this.private_rRisquemax;
            }

            set
            {
                if (value != this.private_rRisquemax)
                {
                    this.private_rRisquemax = value;
                    this.AjouteHistoriqueModification("private_rRisquemax");
                }
            }
        }

        /// <summary>
        /// Decimal compared numerically; 0.50m over a stored 0.5m writes no history.
        /// </summary>
        public decimal rTauxprov
        {
            get
            {
                return this.private_rTauxprov;
            }

            set
            {
                if (value != this.private_rTauxprov)
                {
                    this.private_rTauxprov = value;
                    this.AjouteHistoriqueModification("private_rTauxprov");
                }
            }
        }

        /// <summary>
        /// Memo text up to 65536 characters.
        /// </summary>
        public string sProv
        {
            get
            {
                return this.private_sProv;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sProv)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 65536)
                        {
                            value = value.Substring(0,65536);
                        }
                    }
                    this.private_sProv = value;
                    this.AjouteHistoriqueModification("private_sProv");
                }
            }
        }

        /// <summary>
        /// Ten-character code.
        /// </summary>
        public string sEveprio
        {
            get
            {
                return this.private_sEveprio;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sEveprio)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sEveprio = value;
                    this.AjouteHistoriqueModification("private_sEveprio");
                }
            }
        }

        /// <summary>
        /// Bool flag with the usual change test.
        /// </summary>
        public bool bAccdistant
        {
            get
            {
                return this.private_bAccdistant;
            }

            set
            {
                if (value != this.private_bAccdistant)
                {
                    this.private_bAccdistant = value;
                    this.AjouteHistoriqueModification("private_bAccdistant");
                }
            }
        }

        /// <summary>
        /// Bool flag with the usual change test.
        /// </summary>
        public bool bAccweb
        {
            get
            {
                return this.private_bAccweb;
            }

            set
            {
                if (value != this.private_bAccweb)
                {
                    this.private_bAccweb = value;
                    this.AjouteHistoriqueModification("private_bAccweb");
                }
            }
        }

        /// <summary>
        /// Stored as given apart from the 100-character cut, like sMdpweb.
        /// </summary>
        public string sMdpapache
        {
            get
            {
                return this.private_sMdpapache;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sMdpapache)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sMdpapache = value;
                    this.AjouteHistoriqueModification("private_sMdpapache");
                }
            }
        }

        /// <summary>
        /// Thirty characters at most.
        /// </summary>
        public string sProfession
        {
            get
            {
                return this.private_sProfession;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sProfession)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 30)
                        {
                            value = value.Substring(0,30);
                        }
                    }
                    this.private_sProfession = value;
                    this.AjouteHistoriqueModification("private_sProfession");
                }
            }
        }

        /// <summary>
        /// Ten-character code.
        /// </summary>
        public string sReltype
        {
            get
            {
                return this.private_sReltype;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sReltype)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sReltype = value;
                    this.AjouteHistoriqueModification("private_sReltype");
                }
            }
        }

        /// <summary>
        /// Double compared with !=: assigning 0.1 + 0.2 over a stored 0.3 counts as a change,
        /// because the two doubles differ.
        /// </summary>
        public double rMNbpart
        {
            get
            {
                return this.private_rMNbpart;
            }

            set
            {
                if (value != this.private_rMNbpart)
                {
                    this.private_rMNbpart = value;
                    this.AjouteHistoriqueModification("private_rMNbpart");
                }
            }
        }

        /// <summary>
        /// Up to 100 characters.
        /// </summary>
        public string sCodePolyoffice
        {
            get
            {
                return this.private_sCodePolyoffice;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sCodePolyoffice)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sCodePolyoffice = value;
                    this.AjouteHistoriqueModification("private_sCodePolyoffice");
                }
            }
        }

        /// <summary>
        /// Free text up to 100 characters; no GUID parsing is done.
        /// </summary>
        public string sDoGuid
        {
            get
            {
                return this.private_sDoGuid;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sDoGuid)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sDoGuid = value;
                    this.AjouteHistoriqueModification("private_sDoGuid");
                }
            }
        }

        /// <summary>
        /// Free text up to 100 characters, like sDoGuid.
        /// </summary>
        public string sPeGuid
        {
            get
            {
                return this.private_sPeGuid;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPeGuid)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sPeGuid = value;
                    this.AjouteHistoriqueModification("private_sPeGuid");
                }
            }
        }

        /// <summary>
        /// Decimal compared numerically before storing.
        /// </summary>
        public decimal rRelanceMini
        {
            get
            {
                return this.private_rRelanceMini;
            }

            set
            {
                if (value != this.private_rRelanceMini)
                {
                    this.private_rRelanceMini = value;
                    this.AjouteHistoriqueModification("private_rRelanceMini");
                }
            }
        }

        /// <summary>
        /// Bool flag with the usual change test.
        /// </summary>
        public bool bPasRelance
        {
            get
            {
                return this.private_bPasRelance;
            }

            set
            {
                if (value != this.private_bPasRelance)
                {
                    this.private_bPasRelance = value;
                    this.AjouteHistoriqueModification("private_bPasRelance");
                }
            }
        }

        /// <summary>
        /// Integer with no range check.
        /// </summary>
        public int iNiveauRelanceMaxi
        {
            get
            {
                return this.private_iNiveauRelanceMaxi;
            }

            set
            {
                if (value != this.private_iNiveauRelanceMaxi)
                {
                    this.private_iNiveauRelanceMaxi = value;
                    this.AjouteHistoriqueModification("private_iNiveauRelanceMaxi");
                }
            }
        }

        /// <summary>
        /// Validated like the other dates; isIsuiteAutorise treats this value as an end date, so
        /// clearing it with "" makes that method return true again.
        /// </summary>
        public string dDateValiditeweb
        {
            get
            {
                return this.private_dDateValiditeweb;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateValiditeweb)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin de validité de la connexion iSuite) ");
                        }
                    }
                    this.private_dDateValiditeweb = value;
                    this.AjouteHistoriqueModification("private_dDateValiditeweb");
                }
            }
        }

        /// <summary>
        /// Plain long with no range check.
        /// </summary>
        public long idDaaLmPrincipale
        {
            get
            {
                return this.private_idDaaLmPrincipale;
            }

            set
            {
                if (value != this.private_idDaaLmPrincipale)
                {
                    this.private_idDaaLmPrincipale = value;
                    this.AjouteHistoriqueModification("private_idDaaLmPrincipale");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule as sColN1 to sColN4.
        /// </summary>
        public string sColN5
        {
            get
            {
                return this.private_sColN5;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN5)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN5 = value;
                    this.AjouteHistoriqueModification("private_sColN5");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN6
        {
            get
            {
                return this.private_sColN6;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN6)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN6 = value;
                    this.AjouteHistoriqueModification("private_sColN6");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN7
        {
            get
            {
                return this.private_sColN7;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN7)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN7 = value;
                    this.AjouteHistoriqueModification("private_sColN7");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN8
        {
            get
            {
                return this.private_sColN8;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN8)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN8 = value;
                    this.AjouteHistoriqueModification("private_sColN8");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN9
        {
            get
            {
                return this.private_sColN9;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN9)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN9 = value;
                    this.AjouteHistoriqueModification("private_sColN9");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN10
        {
            get
            {
                return this.private_sColN10;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN10)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN10 = value;
                    this.AjouteHistoriqueModification("private_sColN10");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN11
        {
            get
            {
                return this.private_sColN11;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN11)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN11 = value;
                    this.AjouteHistoriqueModification("private_sColN11");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN12
        {
            get
            {
                return this.private_sColN12;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN12)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN12 = value;
                    this.AjouteHistoriqueModification("private_sColN12");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN13
        {
            get
            {
                return this.private_sColN13;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN13)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN13 = value;
                    this.AjouteHistoriqueModification("private_sColN13");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule.
        /// </summary>
        public string sColN14
        {
            get
            {
                return this.private_sColN14;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN14)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN14 = value;
                    this.AjouteHistoriqueModification("private_sColN14");
                }
            }
        }

        /// <summary>
        /// Last of the COL_CODE_N properties, with the same 10-character rule.
        /// </summary>
        public string sColN15
        {
            get
            {
                return this.private_sColN15;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sColN15)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sColN15 = value;
                    this.AjouteHistoriqueModification("private_sColN15");
                }
            }
        }

        /// <summary>
        /// Ten characters at most.
        /// </summary>
        public string sInseeCommune
        {
            get
            {
                return this.private_sInseeCommune;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sInseeCommune)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 10)
                        {
                            value = value.Substring(0,10);
                        }
                    }
                    this.private_sInseeCommune = value;
                    this.AjouteHistoriqueModification("private_sInseeCommune");
                }
            }
        }

        /// <summary>
        /// Fifty characters at most, like sNom.
        /// </summary>
        public string sNomMarital
        {
            get
            {
                return this.private_sNomMarital;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNomMarital)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sNomMarital = value;
                    this.AjouteHistoriqueModification("private_sNomMarital");
                }
            }
        }

        /// <summary>
        /// Two characters kept: "123" becomes "12".
        /// </summary>
        public string sDeptnaiss
        {
            get
            {
                return this.private_sDeptnaiss;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sDeptnaiss)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 2)
                        {
                            value = value.Substring(0,2);
                        }
                    }
                    this.private_sDeptnaiss = value;
                    this.AjouteHistoriqueModification("private_sDeptnaiss");
                }
            }
        }

        /// <summary>
        /// Forty characters at most.
        /// </summary>
        public string sPaysnaiss
        {
            get
            {
                return this.private_sPaysnaiss;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sPaysnaiss)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 40)
                        {
                            value = value.Substring(0,40);
                        }
                    }
                    this.private_sPaysnaiss = value;
                    this.AjouteHistoriqueModification("private_sPaysnaiss");
                }
            }
        }

        /// <summary>
        /// Fifty characters at most.
        /// </summary>
        public string sCommunenaiss
        {
            get
            {
                return this.private_sCommunenaiss;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sCommunenaiss)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sCommunenaiss = value;
                    this.AjouteHistoriqueModification("private_sCommunenaiss");
                }
            }
        }

        /// <summary>
        /// ISO-validated date; an invalid string throws before anything changes.
        /// </summary>
        public string dDatenaiss
        {
            get
            {
                return this.private_dDatenaiss;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDatenaiss)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de naissance) ");
                        }
                    }
                    this.private_dDatenaiss = value;
                    this.AjouteHistoriqueModification("private_dDatenaiss");
                }
            }
        }

        /// <summary>
        /// Five characters kept at most.
        /// </summary>
        public string sInseeCommunenaiss
        {
            get
            {
                return this.private_sInseeCommunenaiss;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sInseeCommunenaiss)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 5)
                        {
                            value = value.Substring(0,5);
                        }
                    }
                    this.private_sInseeCommunenaiss = value;
                    this.AjouteHistoriqueModification("private_sInseeCommunenaiss");
                }
            }
        }

        /// <summary>
        /// ISO-validated date; the exception message names this column.
        /// </summary>
        public string dOga
        {
            get
            {
                return this.private_dOga;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dOga)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de l\'OGA) ");
                        }
                    }
                    this.private_dOga = value;
                    this.AjouteHistoriqueModification("private_dOga");
                }
            }
        }

        /// <summary>
        /// Twenty characters kept at most.
        /// </summary>
        public string sOgaNumagrement
        {
            get
            {
                return this.private_sOgaNumagrement;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sOgaNumagrement)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sOgaNumagrement = value;
                    this.AjouteHistoriqueModification("private_sOgaNumagrement");
                }
            }
        }

        /// <summary>
        /// Plain long with no range check.
        /// </summary>
        public long idRelBanque
        {
            get
            {
                return this.private_idRelBanque;
            }

            set
            {
                if (value != this.private_idRelBanque)
                {
                    this.private_idRelBanque = value;
                    this.AjouteHistoriqueModification("private_idRelBanque");
                }
            }
        }

        /// <summary>
        /// Fifty characters kept at most.
        /// </summary>
        public string sDomiciliation
        {
            get
            {
                return this.private_sDomiciliation;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sDomiciliation)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sDomiciliation = value;
                    this.AjouteHistoriqueModification("private_sDomiciliation");
                }
            }
        }

        /// <summary>
        /// No normalization applies; a new record already holds DateTime.MinValue, so assigning
        /// DateTime.MinValue to it writes no history.
        /// </summary>
        public DateTime timestpPsync
        {
            get
            {
                return this.private_timestpPsync;
            }

            set
            {
                if (value != this.private_timestpPsync)
                {
                    this.private_timestpPsync = value;
                    this.AjouteHistoriqueModification("private_timestpPsync");
                }
            }
        }

        /// <summary>
        /// Bool flag with the usual change test.
        /// </summary>
        public bool bDesactivEmailgedAuto
        {
            get
            {
                return this.private_bDesactivEmailgedAuto;
            }

            set
            {
                if (value != this.private_bDesactivEmailgedAuto)
                {
                    this.private_bDesactivEmailgedAuto = value;
                    this.AjouteHistoriqueModification("private_bDesactivEmailgedAuto");
                }
            }
        }

        /// <summary>
        /// Integer with no range check.
        /// </summary>
        public int iArretActivite
        {
            get
            {
                return this.private_iArretActivite;
            }

            set
            {
                if (value != this.private_iArretActivite)
                {
                    this.private_iArretActivite = value;
                    this.AjouteHistoriqueModification("private_iArretActivite");
                }
            }
        }

        /// <summary>
        /// Twenty characters, the same limit as sNumtva.
        /// </summary>
        public string sNumtvaFact
        {
            get
            {
                return this.private_sNumtvaFact;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNumtvaFact)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sNumtvaFact = value;
                    this.AjouteHistoriqueModification("private_sNumtvaFact");
                }
            }
        }

        /// <summary>
        /// Memo text up to 65536 characters.
        /// </summary>
        public string sRelance
        {
            get
            {
                return this.private_sRelance;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sRelance)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 65536)
                        {
                            value = value.Substring(0,65536);
                        }
                    }
                    this.private_sRelance = value;
                    this.AjouteHistoriqueModification("private_sRelance");
                }
            }
        }

        /// <summary>
        /// Bool flag with the usual change test.
        /// </summary>
        public bool bNottransfertHa
        {
            get
            {
                return this.private_bNottransfertHa;
            }

            set
            {
                if (value != this.private_bNottransfertHa)
                {
                    this.private_bNottransfertHa = value;
                    this.AjouteHistoriqueModification("private_bNottransfertHa");
                }
            }
        }

        /// <summary>
        /// Integer with no range check.
        /// </summary>
        public int iEnvoiemailfact
        {
            get
            {
                return this.private_iEnvoiemailfact;
            }

            set
            {
                if (value != this.private_iEnvoiemailfact)
                {
                    this.private_iEnvoiemailfact = value;
                    this.AjouteHistoriqueModification("private_iEnvoiemailfact");
                }
            }
        }

        /// <summary>
        /// Fifty characters kept at most.
        /// </summary>
        public string sEnvoiemailfactUser
        {
            get
            {
                return this.private_sEnvoiemailfactUser;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sEnvoiemailfactUser)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 50)
                        {
                            value = value.Substring(0,50);
                        }
                    }
                    this.private_sEnvoiemailfactUser = value;
                    this.AjouteHistoriqueModification("private_sEnvoiemailfactUser");
                }
            }
        }

        /// <summary>
        /// Like dhDateheureModif, only cut to 14 characters and never validated.
        /// </summary>
        public string dhEnvoiemailfactDate
        {
            get
            {
                return this.private_dhEnvoiemailfactDate;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dhEnvoiemailfactDate)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 14)
                        {
                            value = value.Substring(0,14);
                        }
                    }
                    this.private_dhEnvoiemailfactDate = value;
                    this.AjouteHistoriqueModification("private_dhEnvoiemailfactDate");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks and ignores Kind, so the same instant in local and UTC
        /// Kind counts as no change.
        /// </summary>
        public DateTime timestpMegSync
        {
            get
            {
                return this.private_timestpMegSync;
            }

            set
            {
                if (value != this.private_timestpMegSync)
                {
                    this.private_timestpMegSync = value;
                    this.AjouteHistoriqueModification("private_timestpMegSync");
                }
            }
        }

        /// <summary>
        /// Single character kept: "AB" becomes "A".
        /// </summary>
        public string sTenue
        {
            get
            {
                return this.private_sTenue;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTenue)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 1)
                        {
                            value = value.Substring(0,1);
                        }
                    }
                    this.private_sTenue = value;
                    this.AjouteHistoriqueModification("private_sTenue");
                }
            }
        }

        /// <summary>
        /// Single character kept at most.
        /// </summary>
        public string sTresorerie
        {
            get
            {
                return this.private_sTresorerie;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sTresorerie)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 1)
                        {
                            value = value.Substring(0,1);
                        }
                    }
                    this.private_sTresorerie = value;
                    this.AjouteHistoriqueModification("private_sTresorerie");
                }
            }
        }

        /// <summary>
        /// Bool flag with the usual change test.
        /// </summary>
        public bool bChorus
        {
            get
            {
                return this.private_bChorus;
            }

            set
            {
                if (value != this.private_bChorus)
                {
                    this.private_bChorus = value;
                    this.AjouteHistoriqueModification("private_bChorus");
                }
            }
        }

        /// <summary>
        /// Twenty characters kept; Siren never reads this value.
        /// </summary>
        public string sChorusSiret
        {
            get
            {
                return this.private_sChorusSiret;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sChorusSiret)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sChorusSiret = value;
                    this.AjouteHistoriqueModification("private_sChorusSiret");
                }
            }
        }

        /// <summary>
        /// Twenty characters kept at most.
        /// </summary>
        public string sChorusEngagement
        {
            get
            {
                return this.private_sChorusEngagement;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sChorusEngagement)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 20)
                        {
                            value = value.Substring(0,20);
                        }
                    }
                    this.private_sChorusEngagement = value;
                    this.AjouteHistoriqueModification("private_sChorusEngagement");
                }
            }
        }

        /// <summary>
        /// Up to 100 characters, the same limit as sChorusRoutage.
        /// </summary>
        public string sChorusService
        {
            get
            {
                return this.private_sChorusService;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sChorusService)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 100)
                        {
                            value = value.Substring(0,100);
                        }
                    }
                    this.private_sChorusService = value;
                    this.AjouteHistoriqueModification("private_sChorusService");
                }
            }
        }

        /// <summary>
        /// Single character kept at most.
        /// </summary>
        public string sIntFiscale
        {
            get
            {
                return this.private_sIntFiscale;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sIntFiscale)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 1)
                        {
                            value = value.Substring(0,1);
                        }
                    }
                    this.private_sIntFiscale = value;
                    this.AjouteHistoriqueModification("private_sIntFiscale");
                }
            }
        }

        /// <summary>
        /// Integer with no range check.
        /// </summary>
        public int iAvac
        {
            get
            {
                return this.private_iAvac;
            }

            set
            {
                if (value != this.private_iAvac)
                {
                    this.private_iAvac = value;
                    this.AjouteHistoriqueModification("private_iAvac");
                }
            }
        }

        /// <summary>
        /// Four characters kept: "12345" becomes "1234".
        /// </summary>
        public string sJurCodeInsee
        {
            get
            {
                return this.private_sJurCodeInsee;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sJurCodeInsee)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 4)
                        {
                            value = value.Substring(0,4);
                        }
                    }
                    this.private_sJurCodeInsee = value;
                    this.AjouteHistoriqueModification("private_sJurCodeInsee");
                }
            }
        }

        /// <summary>
        /// Thirteen characters kept at most.
        /// </summary>
        public string sNif
        {
            get
            {
                return this.private_sNif;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sNif)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // On tronque s'il y a dépassement du nombre de caractères autorisés
                        if (value.Length > 13)
                        {
                            value = value.Substring(0,13);
                        }
                    }
                    this.private_sNif = value;
                    this.AjouteHistoriqueModification("private_sNif");
                }
            }
        }
    }
}

/*
 * Holds one row of the INTERFACE_ECRITURE table as a BRIDATOEnr record. Each private field carries
 * a column attribute giving its column name, its default text and two flags. Each public property
 * returns its field; when the incoming value differs from the stored one, the setter writes the
 * field and passes the field's name to AjouteHistoriqueModification. Most columns come in _POS and
 * _LG integer pairs, a few are strings capped at a fixed length, and two are booleans.
 * getTypeBRIDATOTable links the record to BRIDATOTableInterface_ecriture, and ToString renders the
 * IE_CODE value.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Names the table INTERFACE_ECRITURE with two false flags for the BRIDATO.SQL attribute. Each
    /// field below names its own column in the first argument of its BRIDATOAttributRubriqueBdd,
    /// for example IE_CODE for private_iId, and that text differs from the C# field name.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("INTERFACE_ECRITURE", false, false)]
    public class BRIDATOEnrInterface_ecriture : BRIDATO.SQL.BRIDATOEnr
    {

        #region "Champs"
        //#CHAMP_TABLE(INTERFACE_ECRITURE)
        

        //SS IE_CODE INTEGER Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.LigneVide, true)]
        private int private_iId;
        //SS IE_JNL_POS INTEGER Non 0

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_JNL_POS", false, "0", true)]
        private int private_iJnlPos;

        //SS IE_JNL_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_JNL_LG", false, "0", true)]
        private int private_iJnlLg;

        //SS IE_CPT_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_CPT_POS", false, "0", true)]
        private int private_iCptPos;

        //SS IE_CPT_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_CPT_LG", false, "0", true)]
        private int private_iCptLg;

        //SS IE_INT_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_INT_POS", false, "0", true)]
        private int private_iIntPos;

        //SS IE_INT_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_INT_LG", false, "0", true)]
        private int private_iIntLg;

        //SS IE_ANNEE_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_ANNEE_POS", false, "0", true)]
        private int private_iAnneePos;

        //SS IE_ANNEE_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_ANNEE_LG", false, "0", true)]
        private int private_iAnneeLg;

        //SS IE_MOIS_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_MOIS_POS", false, "0", true)]
        private int private_iMoisPos;

        //SS IE_MOIS_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_MOIS_LG", false, "0", true)]
        private int private_iMoisLg;

        //SS IE_JOUR_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_JOUR_POS", false, "0", true)]
        private int private_iJourPos;

        //SS IE_JOUR_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_JOUR_LG", false, "0", true)]
        private int private_iJourLg;

        //SS IE_PIECE_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_PIECE_POS", false, "0", true)]
        private int private_iPiecePos;

        //SS IE_PIECE_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_PIECE_LG", false, "0", true)]
        private int private_iPieceLg;

        //SS IE_DEB_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_DEB_POS", false, "0", true)]
        private int private_iDebPos;

        //SS IE_DEB_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_DEB_LG", false, "0", true)]
        private int private_iDebLg;

        //SS IE_CRE_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_CRE_POS", false, "0", true)]
        private int private_iCrePos;

        //SS IE_CRE_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_CRE_LG", false, "0", true)]
        private int private_iCreLg;

        //SS IE_DC_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_DC_POS", false, "0", true)]
        private int private_iDcPos;

        //SS IE_DC_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_DC_LG", false, "0", true)]
        private int private_iDcLg;

        //SS IE_DC_VAL VARCHAR(8) Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_DC_VAL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.LigneVide, true)]
        private string private_sDcVal = "";

        //SS IE_DEV_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_DEV_POS", false, "0", true)]
        private int private_iDevPos;

        //SS IE_DEV_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_DEV_LG", false, "0", true)]
        private int private_iDevLg;

        //SS IE_TRI BOOLEEN false Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_TRI", false, "false", true)]
        private bool private_bTri;

        //SS IE_FORMAT_DATE VARCHAR(11) Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_FORMAT_DATE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.LigneVide, true)]
        private string private_sFormatDate = "";

        //SS IE_LET_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_LET_POS", false, "0", true)]
        private int private_iLetPos;

        //SS IE_LET_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_LET_LG", false, "0", true)]
        private int private_iLetLg;

        /// <summary>
        /// IE_ENTETE is a plain integer column with default "0", like the _POS and _LG fields, but
        /// it has no partner column. It sits between the IE_LET pair and the _ECH group and is
        /// exposed through iEntete.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_ENTETE", false, "0", true)]
        private int private_iEntete;


        //SS IE_ANNEE_ECH_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_ANNEE_ECH_POS", false, "0", true)]
        private int private_iAnneeEchPos;

        //SS IE_ANNEE_ECH_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_ANNEE_ECH_LG", false, "0", true)]
        private int private_iAnneeEchLg;

        //SS IE_MOIS_ECH_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_MOIS_ECH_POS", false, "0", true)]
        private int private_iMoisEchPos;

        //SS IE_MOIS_ECH_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_MOIS_ECH_LG", false, "0", true)]
        private int private_iMoisEchLg;

        //SS IE_JOUR_ECH_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_JOUR_ECH_POS", false, "0", true)]
        private int private_iJourEchPos;

        //SS IE_JOUR_ECH_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_JOUR_ECH_LG", false, "0", true)]
        private int private_iJourEchLg;



        //SS IE_FORMAT_DATE_ECH VARCHAR(11) Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_FORMAT_DATE_ECH", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.LigneVide, true)]
        private string private_sFormatDateEch = "";

        //SS IE_CAR_IGNORE VARCHAR(11) Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_CAR_IGNORE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.LigneVide, true)]
        private string private_sCarIgnore = "";

        //SS IE_SEP_TXT VARCHAR(11) Non " "
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_SEP_TXT", false, " ", true)]
        private string private_sSepTxt = "";

        //SS IE_RUPTURE_PIECE BOOLEEN false Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_RUPTURE_PIECE", false, "false", true)]
        private bool private_bRupturePiece;

        //SS IE_SEC1_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_SEC1_POS", false, "0", true)]
        private int private_iSec1Pos;

        //SS IE_SEC1_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_SEC1_LG", false, "0", true)]
        private int private_iSec1Lg;

        //SS IE_SEC2_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_SEC2_POS", false, "0", true)]
        private int private_iSec2Pos;

        //SS IE_SEC2_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_SEC2_LG", false, "0", true)]
        private int private_iSec2Lg;

        //SS IE_SEC3_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_SEC3_POS", false, "0", true)]
        private int private_iSec3Pos;

        //SS IE_SEC3_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_SEC3_LG", false, "0", true)]
        private int private_iSec3Lg;

        //SS IE_LIB_ANA_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_LIB_ANA_POS", false, "0", true)]
        private int private_iLibAnaPos;

        //SS IE_LIB_ANA_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_LIB_ANA_LG", false, "0", true)]
        private int private_iLibAnaLg;

        //SS IE_LIB_CPT_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_LIB_CPT_POS", false, "0", true)]
        private int private_iLibCptPos;

        //SS IE_LIB_CPT_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_LIB_CPT_LG", false, "0", true)]
        private int private_iLibCptLg;

        //SS IE_AUX_CLI_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_AUX_CLI_POS", false, "0", true)]
        private int private_iAuxClpos;

        //SS IE_AUX_CLI_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_AUX_CLI_LG", false, "0", true)]
        private int private_iAuxCllg;

        //SS IE_AUX_CLI_RADICAL VARCHAR(8) Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_AUX_CLI_RADICAL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.LigneVide, true)]
        private string private_sAuxCliRadical = "";

        //SS IE_AUX_FOUR_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_AUX_FOUR_POS", false, "0", true)]
        private int private_iAuxFourPos;

        //SS IE_AUX_FOUR_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_AUX_FOUR_LG", false, "0", true)]
        private int private_iAuxFourLg;

        //SS IE_AUX_FOUR_RADICAL VARCHAR(8) Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_AUX_FOUR_RADICAL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.LigneVide, true)]
        private string private_sAuxFourRadical = "";

        //SS IE_UNITE_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_UNITE_POS", false, "0", true)]
        private int private_iUnitePos;

        //SS IE_UNITE_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_UNITE_LG", false, "0", true)]
        private int private_iUniteLg;

        //SS IE_QU_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_QU_POS", false, "0", true)]
        private int private_iQuPos;

        //SS IE_QU_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_QU_LG", false, "0", true)]
        private int private_iQuLg;

        //SS IE_RGLT_POS INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_RGLT_POS", false, "0", true)]
        private int private_iRgltPos;

        //SS IE_RGLT_LG INTEGER Non 0
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_RGLT_LG", false, "0", true)]
        private int private_iRgltLg;

        //SS IE_RGLT_TYPES VARCHAR(100) Non 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("IE_RGLT_TYPES", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.LigneVide, true)]
        private string private_sRgltTypes = "";


        #endregion


        #region "Constructeur"

        /// <summary>
        /// Only forwards to the BRIDATOEnr constructor. The field initializers still apply, so a
        /// new record starts with integers at 0, booleans at false and strings at the empty string,
        /// which matches the "0" and "false" defaults declared in the attributes.
        /// </summary>
        public BRIDATOEnrInterface_ecriture()
            : base()
        {
        }

        /// <summary>
        /// Override of the base member that links this record type to its table class. It returns a
        /// Type object, not an instance, so calling it creates no table object.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // typeof is resolved at compile time, so this always yields the same Type whatever the
            // field values are.
            return typeof(BRIDATOTableInterface_ecriture);
        }
        /// <summary>
        /// Renders only the IE_CODE value: a record with iId 42 prints as "42". Two records with
        /// equal ids print the same string whatever their other columns hold.
        /// </summary>
        public override string ToString()
        {
            // int.ToString uses the current culture, but a plain integer has no group separators
            // by default, so 1234 prints as "1234".
            return private_iId.ToString();
        }
        #endregion




        #region "iId Getter Setter"
        /// <summary>
        /// Exposes IE_CODE, the only column whose attribute has its second argument set to true.
        /// Its accessors follow the same compare, store and report pattern as every integer
        /// property below.
        /// </summary>
        public int iId
        {

            // Returns the stored field with no lookup or conversion. A fresh record returns 0 here
            // until the setter or the base class assigns a value.
            get
            {
                return private_iId;
            }
            // Assigning the value already held does nothing: no store happens and
            // AjouteHistoriqueModification is not called, so repeated identical assignments leave
            // no trace.
            set
            {
                // Plain int comparison with no range check, so 0, negative numbers and
                // int.MaxValue all pass through unchanged when they differ from the current value.
                if (value != this.private_iId)
                {
                    // The field is written before the report call, so whatever
                    // AjouteHistoriqueModification does already sees the new value.
                    this.private_iId = value;
                    // The argument is the private field's name as a string literal, not the
                    // property name and not the IE_CODE column. Nothing derives it automatically,
                    // so renaming the field means updating this literal by hand.
                    this.AjouteHistoriqueModification("private_iId");
                }
            }

        }
        #endregion  //iId Getter Setter


        #region "iJnlPos Getter Setter"
        /// <summary>
        /// Exposes IE_JNL_POS, default "0". No check ties it to iJnlLg: a record with iJnlPos 5 and
        /// iJnlLg 0 is stored exactly as given.
        /// </summary>
        public int iJnlPos
        {

            get
            {
                return private_iJnlPos;
            }
            set
            {
                // Same rule as every integer setter: only a differing value reaches the store and
                // report steps. Setting 0 on a fresh record records nothing.
                if (value != this.private_iJnlPos)
                {
                    this.private_iJnlPos = value;
                    // The literal names private_iJnlPos; it must stay in step with the field
                    // above.
                    this.AjouteHistoriqueModification("private_iJnlPos");
                }
            }

        }
        #endregion  //iJnlPos Getter Setter


        #region "iJnlLg Getter Setter"
        /// <summary>
        /// Exposes IE_JNL_LG, the partner of iJnlPos. Like every _LG property, it accepts any int,
        /// including negative numbers, without adjustment.
        /// </summary>
        public int iJnlLg
        {

            get
            {
                return private_iJnlLg;
            }
            set
            {
                // Changing iJnlLg from 0 to 10 stores 10 and reports "private_iJnlLg"; setting 10
                // again afterwards is skipped.
                if (value != this.private_iJnlLg)
                {
                    this.private_iJnlLg = value;
                    this.AjouteHistoriqueModification("private_iJnlLg");
                }
            }

        }
        #endregion  //iJnlLg Getter Setter


        #region "iCptPos Getter Setter"
        /// <summary>
        /// Exposes IE_CPT_POS. Its pair with iCptLg is independent of the IE_LIB_CPT pair exposed
        /// by iLibCptPos and iLibCptLg further down.
        /// </summary>
        public int iCptPos
        {

            get
            {
                return private_iCptPos;
            }
            set
            {
                // Only a change from the stored int triggers the write and the report for
                // private_iCptPos.
                if (value != this.private_iCptPos)
                {
                    this.private_iCptPos = value;
                    this.AjouteHistoriqueModification("private_iCptPos");
                }
            }

        }
        #endregion  //iCptPos Getter Setter


        #region "iCptLg Getter Setter"
        /// <summary>
        /// Exposes IE_CPT_LG, default "0", with no upper or lower bound enforced here.
        /// </summary>
        public int iCptLg
        {

            get
            {
                return private_iCptLg;
            }
            set
            {
                if (value != this.private_iCptLg)
                {
                    this.private_iCptLg = value;
                    this.AjouteHistoriqueModification("private_iCptLg");
                }
            }

        }
        #endregion  //iCptLg Getter Setter


        #region "iIntPos Getter Setter"
        /// <summary>
        /// Exposes IE_INT_POS, first of the IE_INT pair. Its setter compares, stores, then reports
        /// "private_iIntPos".
        /// </summary>
        public int iIntPos
        {

            get
            {
                return private_iIntPos;
            }
            set
            {
                if (value != this.private_iIntPos)
                {
                    this.private_iIntPos = value;
                    this.AjouteHistoriqueModification("private_iIntPos");
                }
            }

        }
        #endregion  //iIntPos Getter Setter


        #region "iIntLg Getter Setter"
        /// <summary>
        /// Exposes IE_INT_LG, partner of iIntPos. Values are stored as given with no validation
        /// against iIntPos.
        /// </summary>
        public int iIntLg
        {

            get
            {
                return private_iIntLg;
            }
            set
            {
                if (value != this.private_iIntLg)
                {
                    this.private_iIntLg = value;
                    this.AjouteHistoriqueModification("private_iIntLg");
                }
            }

        }
        #endregion  //iIntLg Getter Setter


        #region "iAnneePos Getter Setter"
        /// <summary>
        /// Exposes IE_ANNEE_POS, one of three integer pairs (ANNEE, MOIS, JOUR) alongside the
        /// sFormatDate string. This class stores them side by side without relating them to each
        /// other.
        /// </summary>
        public int iAnneePos
        {

            get
            {
                return private_iAnneePos;
            }
            set
            {
                // Setting iAnneePos to 7 on a fresh record stores 7 and reports once; setting 7
                // again reports nothing.
                if (value != this.private_iAnneePos)
                {
                    this.private_iAnneePos = value;
                    this.AjouteHistoriqueModification("private_iAnneePos");
                }
            }

        }
        #endregion  //iAnneePos Getter Setter


        #region "iAnneeLg Getter Setter"
        /// <summary>
        /// Exposes IE_ANNEE_LG. It is a separate column from IE_ANNEE_ECH_LG exposed by
        /// iAnneeEchLg, so each keeps its own value.
        /// </summary>
        public int iAnneeLg
        {

            get
            {
                return private_iAnneeLg;
            }
            set
            {
                if (value != this.private_iAnneeLg)
                {
                    this.private_iAnneeLg = value;
                    this.AjouteHistoriqueModification("private_iAnneeLg");
                }
            }

        }
        #endregion  //iAnneeLg Getter Setter


        #region "iMoisPos Getter Setter"
        /// <summary>
        /// Exposes IE_MOIS_POS. It follows the same change-only write as the ANNEE pair.
        /// </summary>
        public int iMoisPos
        {

            get
            {
                return private_iMoisPos;
            }
            set
            {
                if (value != this.private_iMoisPos)
                {
                    this.private_iMoisPos = value;
                    this.AjouteHistoriqueModification("private_iMoisPos");
                }
            }

        }
        #endregion  //iMoisPos Getter Setter


        #region "iMoisLg Getter Setter"
        /// <summary>
        /// Exposes IE_MOIS_LG, partner of iMoisPos, default "0".
        /// </summary>
        public int iMoisLg
        {

            get
            {
                return private_iMoisLg;
            }
            set
            {
                if (value != this.private_iMoisLg)
                {
                    this.private_iMoisLg = value;
                    this.AjouteHistoriqueModification("private_iMoisLg");
                }
            }

        }
        #endregion  //iMoisLg Getter Setter


        #region "iJourPos Getter Setter"
        /// <summary>
        /// Exposes IE_JOUR_POS, completing the ANNEE, MOIS and JOUR integer set.
        /// </summary>
        public int iJourPos
        {

            get
            {
                return private_iJourPos;
            }
            set
            {
                // The comparison is on the raw int; there is no normalisation, so -1 and 0 count
                // as different values and switching between them is reported.
                if (value != this.private_iJourPos)
                {
                    this.private_iJourPos = value;
                    this.AjouteHistoriqueModification("private_iJourPos");
                }
            }

        }
        #endregion  //iJourPos Getter Setter


        #region "iJourLg Getter Setter"
        /// <summary>
        /// Exposes IE_JOUR_LG, partner of iJourPos.
        /// </summary>
        public int iJourLg
        {

            get
            {
                return private_iJourLg;
            }
            set
            {
                if (value != this.private_iJourLg)
                {
                    this.private_iJourLg = value;
                    this.AjouteHistoriqueModification("private_iJourLg");
                }
            }

        }
        #endregion  //iJourLg Getter Setter


        #region "iPiecePos Getter Setter"
        /// <summary>
        /// Exposes IE_PIECE_POS. The separate boolean bRupturePiece lives in its own column and is
        /// not read or written by this property.
        /// </summary>
        public int iPiecePos
        {

            get
            {
                return private_iPiecePos;
            }
            set
            {
                if (value != this.private_iPiecePos)
                {
                    this.private_iPiecePos = value;
                    this.AjouteHistoriqueModification("private_iPiecePos");
                }
            }

        }
        #endregion  //iPiecePos Getter Setter


        #region "iPieceLg Getter Setter"
        /// <summary>
        /// Exposes IE_PIECE_LG, partner of iPiecePos, stored without bounds.
        /// </summary>
        public int iPieceLg
        {

            get
            {
                return private_iPieceLg;
            }
            set
            {
                if (value != this.private_iPieceLg)
                {
                    this.private_iPieceLg = value;
                    this.AjouteHistoriqueModification("private_iPieceLg");
                }
            }

        }
        #endregion  //iPieceLg Getter Setter


        #region "iDebPos Getter Setter"
        /// <summary>
        /// Exposes IE_DEB_POS. It parallels the IE_CRE pair and the IE_DC pair, each kept in its
        /// own columns.
        /// </summary>
        public int iDebPos
        {

            get
            {
                return private_iDebPos;
            }
            set
            {
                // Only a differing value writes private_iDebPos and reports it.
                if (value != this.private_iDebPos)
                {
                    this.private_iDebPos = value;
                    this.AjouteHistoriqueModification("private_iDebPos");
                }
            }

        }
        #endregion  //iDebPos Getter Setter


        #region "iDebLg Getter Setter"
        /// <summary>
        /// Exposes IE_DEB_LG, partner of iDebPos, default "0".
        /// </summary>
        public int iDebLg
        {

            get
            {
                return private_iDebLg;
            }
            set
            {
                if (value != this.private_iDebLg)
                {
                    this.private_iDebLg = value;
                    this.AjouteHistoriqueModification("private_iDebLg");
                }
            }

        }
        #endregion  //iDebLg Getter Setter


        #region "iCrePos Getter Setter"
        /// <summary>
        /// Exposes IE_CRE_POS, stored independently of the IE_DEB columns.
        /// </summary>
        public int iCrePos
        {

            get
            {
                return private_iCrePos;
            }
            set
            {
                if (value != this.private_iCrePos)
                {
                    this.private_iCrePos = value;
                    this.AjouteHistoriqueModification("private_iCrePos");
                }
            }

        }
        #endregion  //iCrePos Getter Setter


        #region "iCreLg Getter Setter"
        /// <summary>
        /// Exposes IE_CRE_LG, partner of iCrePos.
        /// </summary>
        public int iCreLg
        {

            get
            {
                return private_iCreLg;
            }
            set
            {
                if (value != this.private_iCreLg)
                {
                    this.private_iCreLg = value;
                    this.AjouteHistoriqueModification("private_iCreLg");
                }
            }

        }
        #endregion  //iCreLg Getter Setter


        #region "iDcPos Getter Setter"
        /// <summary>
        /// Exposes IE_DC_POS. It pairs with iDcLg and sits next to the sDcVal string column.
        /// </summary>
        public int iDcPos
        {

            get
            {
                return private_iDcPos;
            }
            set
            {
                if (value != this.private_iDcPos)
                {
                    this.private_iDcPos = value;
                    this.AjouteHistoriqueModification("private_iDcPos");
                }
            }

        }
        #endregion  //iDcPos Getter Setter


        #region "iDcLg Getter Setter"
        /// <summary>
        /// Exposes IE_DC_LG, partner of iDcPos. No check relates it to the 8-character cap on
        /// sDcVal.
        /// </summary>
        public int iDcLg
        {

            get
            {
                return private_iDcLg;
            }
            set
            {
                if (value != this.private_iDcLg)
                {
                    this.private_iDcLg = value;
                    this.AjouteHistoriqueModification("private_iDcLg");
                }
            }

        }
        #endregion  //iDcLg Getter Setter


        #region "sDcVal Getter Setter"
        /// <summary>
        /// Backed by IE_DC_VAL. Its setter caps the string at 8 characters, in line with the
        /// VARCHAR(8) size noted on the field.
        /// </summary>
        public string sDcVal
        {

            get
            {
                // Returns "" rather than null for a fresh record, because the field initializer
                // sets it to the empty string.
                return private_sDcVal;
            }
            set
            {
                // Null and empty both become "", so after any assignment this property never holds
                // null. Assigning null to a record that already holds "" is treated as no change.
                if (String.IsNullOrEmpty(value)) value = "";
                // The comparison uses the value before truncation. Assigning "ABCDEFGHIJ" to a
                // record already holding "ABCDEFGH" passes this test, is cut to the same
                // "ABCDEFGH", stored and still reported.
                if (value != this.private_sDcVal)
                {
                    // Keeps the first 8 characters: "0123456789" is stored as "01234567". Inputs
                    // of 8 characters or fewer are stored whole.
                    if (!String.IsNullOrEmpty(value) && value.Length > 8) value = value.Substring(0, 8);
                    this.private_sDcVal = value;
                    // The report happens after truncation, so the stored value is the cut one when
                    // AjouteHistoriqueModification runs.
                    this.AjouteHistoriqueModification("private_sDcVal");
                }
            }

        }
        #endregion  //sDcVal Getter Setter


        #region "iDevPos Getter Setter"
        /// <summary>
        /// Exposes IE_DEV_POS, default "0", with the usual change-only setter.
        /// </summary>
        public int iDevPos
        {

            get
            {
                return private_iDevPos;
            }
            set
            {
                if (value != this.private_iDevPos)
                {
                    this.private_iDevPos = value;
                    this.AjouteHistoriqueModification("private_iDevPos");
                }
            }

        }
        #endregion  //iDevPos Getter Setter


        #region "iDevLg Getter Setter"
        /// <summary>
        /// Exposes IE_DEV_LG, partner of iDevPos.
        /// </summary>
        public int iDevLg
        {

            get
            {
                return private_iDevLg;
            }
            set
            {
                if (value != this.private_iDevLg)
                {
                    this.private_iDevLg = value;
                    this.AjouteHistoriqueModification("private_iDevLg");
                }
            }

        }
        #endregion  //iDevLg Getter Setter


        #region "bTri Getter Setter"
        /// <summary>
        /// Exposes IE_TRI, a boolean column whose attribute default is the text "false", matching
        /// the field's default of false.
        /// </summary>
        public bool bTri
        {

            get
            {
                return private_bTri;
            }
            set
            {
                // A bool has only two states, so only a flip from false to true or from true to
                // false reaches the store and the report.
                if (value != this.private_bTri)
                {
                    this.private_bTri = value;
                    // Reports "private_bTri", the field name, rather than the IE_TRI column name.
                    this.AjouteHistoriqueModification("private_bTri");
                }
            }

        }
        #endregion  //bTri Getter Setter


        #region "sFormatDate Getter Setter"
        /// <summary>
        /// Backed by IE_FORMAT_DATE and capped at 11 characters to match its VARCHAR(11) size. This
        /// class stores the text as is and never parses it.
        /// </summary>
        public string sFormatDate
        {

            get
            {
                return private_sFormatDate;
            }
            set
            {
                // Null collapses to "", so clearing the format with null or "" gives the same
                // stored value.
                if (String.IsNullOrEmpty(value)) value = "";
                // As with every capped string, the length check comes after this comparison, so an
                // over-long input whose first 11 characters equal the stored value is still
                // written and reported.
                if (value != this.private_sFormatDate)
                {
                    // A 15-character input such as "yyyy-MM-dd HH:" plus one more character keeps
                    // only its first 11, "yyyy-MM-dd "; anything of 11 characters or fewer is kept
                    // whole.
                    if (!String.IsNullOrEmpty(value) && value.Length > 11) value = value.Substring(0, 11);
                    this.private_sFormatDate = value;
                    this.AjouteHistoriqueModification("private_sFormatDate");
                }
            }

        }
        #endregion  //sFormatDate Getter Setter


        #region "iLetPos Getter Setter"
        /// <summary>
        /// Exposes IE_LET_POS, stored as given with default "0".
        /// </summary>
        public int iLetPos
        {

            get
            {
                return private_iLetPos;
            }
            set
            {
                if (value != this.private_iLetPos)
                {
                    this.private_iLetPos = value;
                    this.AjouteHistoriqueModification("private_iLetPos");
                }
            }

        }
        #endregion  //iLetPos Getter Setter


        #region "iLetLg Getter Setter"
        /// <summary>
        /// Exposes IE_LET_LG, partner of iLetPos.
        /// </summary>
        public int iLetLg
        {

            get
            {
                return private_iLetLg;
            }
            set
            {
                if (value != this.private_iLetLg)
                {
                    this.private_iLetLg = value;
                    this.AjouteHistoriqueModification("private_iLetLg");
                }
            }

        }
        #endregion  //iLetLg Getter Setter


        #region "iEntete Getter Setter"
        /// <summary>
        /// Exposes IE_ENTETE, the integer column without a partner. Any int is accepted.
        /// </summary>
        public int iEntete
        {

            get
            {
                return private_iEntete;
            }
            set
            {
                // Changing iEntete from 0 to 1 stores 1 and reports "private_iEntete"; assigning 1
                // again is skipped.
                if (value != this.private_iEntete)
                {
                    this.private_iEntete = value;
                    this.AjouteHistoriqueModification("private_iEntete");
                }
            }

        }
        #endregion  //iEntete Getter Setter



        #region "iAnneeEchPos Getter Setter"
        /// <summary>
        /// Exposes IE_ANNEE_ECH_POS, first of the _ECH integer set (ANNEE, MOIS, JOUR) that comes
        /// with sFormatDateEch. It is kept apart from the plain IE_ANNEE columns.
        /// </summary>
        public int iAnneeEchPos
        {

            get
            {
                return private_iAnneeEchPos;
            }
            set
            {
                // The same change-only write as the plain date pairs; the two sets never copy from
                // each other in this class.
                if (value != this.private_iAnneeEchPos)
                {
                    this.private_iAnneeEchPos = value;
                    this.AjouteHistoriqueModification("private_iAnneeEchPos");
                }
            }

        }
        #endregion  //iAnneeEchPos Getter Setter


        #region "iAnneeEchLg Getter Setter"
        /// <summary>
        /// Exposes IE_ANNEE_ECH_LG, partner of iAnneeEchPos.
        /// </summary>
        public int iAnneeEchLg
        {

            get
            {
                return private_iAnneeEchLg;
            }
            set
            {
                if (value != this.private_iAnneeEchLg)
                {
                    this.private_iAnneeEchLg = value;
                    this.AjouteHistoriqueModification("private_iAnneeEchLg");
                }
            }

        }
        #endregion  //iAnneeEchLg Getter Setter


        #region "iMoisEchPos Getter Setter"
        /// <summary>
        /// Exposes IE_MOIS_ECH_POS, default "0".
        /// </summary>
        public int iMoisEchPos
        {

            get
            {
                return private_iMoisEchPos;
            }
            set
            {
                if (value != this.private_iMoisEchPos)
                {
                    this.private_iMoisEchPos = value;
                    this.AjouteHistoriqueModification("private_iMoisEchPos");
                }
            }

        }
        #endregion  //iMoisEchPos Getter Setter


        #region "iMoisEchLg Getter Setter"
        /// <summary>
        /// Exposes IE_MOIS_ECH_LG, partner of iMoisEchPos.
        /// </summary>
        public int iMoisEchLg
        {

            get
            {
                return private_iMoisEchLg;
            }
            set
            {
                if (value != this.private_iMoisEchLg)
                {
                    this.private_iMoisEchLg = value;
                    this.AjouteHistoriqueModification("private_iMoisEchLg");
                }
            }

        }
        #endregion  //iMoisEchLg Getter Setter


        #region "iJourEchPos Getter Setter"
        /// <summary>
        /// Exposes IE_JOUR_ECH_POS, completing the _ECH integer set.
        /// </summary>
        public int iJourEchPos
        {

            get
            {
                return private_iJourEchPos;
            }
            set
            {
                if (value != this.private_iJourEchPos)
                {
                    this.private_iJourEchPos = value;
                    this.AjouteHistoriqueModification("private_iJourEchPos");
                }
            }

        }
        #endregion  //iJourEchPos Getter Setter


        #region "iJourEchLg Getter Setter"
        /// <summary>
        /// Exposes IE_JOUR_ECH_LG, partner of iJourEchPos.
        /// </summary>
        public int iJourEchLg
        {

            get
            {
                return private_iJourEchLg;
            }
            set
            {
                if (value != this.private_iJourEchLg)
                {
                    this.private_iJourEchLg = value;
                    this.AjouteHistoriqueModification("private_iJourEchLg");
                }
            }

        }
        #endregion  //iJourEchLg Getter Setter



        #region "sFormatDateEch Getter Setter"
        /// <summary>
        /// Backed by IE_FORMAT_DATE_ECH, with the same 11-character cap as sFormatDate. The two
        /// format strings are independent fields.
        /// </summary>
        public string sFormatDateEch
        {

            get
            {
                return private_sFormatDateEch;
            }
            set
            {
                // Null becomes "", keeping the getter free of null after any assignment.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sFormatDateEch)
                {
                    // Truncates to 11 characters: a 12-character input loses its last character
                    // before it is stored.
                    if (!String.IsNullOrEmpty(value) && value.Length > 11) value = value.Substring(0, 11);
                    this.private_sFormatDateEch = value;
                    this.AjouteHistoriqueModification("private_sFormatDateEch");
                }
            }

        }
        #endregion  //sFormatDateEch Getter Setter


        #region "sCarIgnore Getter Setter"
        /// <summary>
        /// Backed by IE_CAR_IGNORE and capped at 11 characters. The string is held as entered, with
        /// no trimming or de-duplication of its characters.
        /// </summary>
        public string sCarIgnore
        {

            get
            {
                return private_sCarIgnore;
            }
            set
            {
                // Null and empty are both stored as "". Leading or trailing spaces are kept,
                // because only IsNullOrEmpty is tested, not whitespace.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sCarIgnore)
                {
                    // An input of 14 characters keeps its first 11. Any characters past the cap
                    // are silently dropped without an error.
                    if (!String.IsNullOrEmpty(value) && value.Length > 11) value = value.Substring(0, 11);
                    this.private_sCarIgnore = value;
                    this.AjouteHistoriqueModification("private_sCarIgnore");
                }
            }

        }
        #endregion  //sCarIgnore Getter Setter


        #region "sSepTxt Getter Setter"
        /// <summary>
        /// Backed by IE_SEP_TXT, whose attribute default is a single space while the field itself
        /// starts as "". The setter caps it at 11 characters.
        /// </summary>
        public string sSepTxt 
        {

            get
            {
                return private_sSepTxt;
            }
            set
            {
                // A single space " " is neither null nor empty, so it is stored as given; only
                // null or "" collapse to "".
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sSepTxt)
                {
                    // A separator longer than 11 characters is cut to its first 11 before it is
                    // stored and reported.
                    if (!String.IsNullOrEmpty(value) && value.Length > 11) value = value.Substring(0, 11);
                    this.private_sSepTxt = value;
                    this.AjouteHistoriqueModification("private_sSepTxt");
                }
            }

        }
        #endregion  //sSepTxt Getter Setter


        #region "bRupturePiece Getter Setter"
        /// <summary>
        /// Exposes IE_RUPTURE_PIECE, a boolean defaulting to false. It is independent of the
        /// iPiecePos and iPieceLg integers.
        /// </summary>
        public bool bRupturePiece
        {

            get
            {
                return private_bRupturePiece;
            }
            set
            {
                // Only a flip of the flag is written and reported; setting false on a fresh record
                // records nothing.
                if (value != this.private_bRupturePiece)
                {
                    this.private_bRupturePiece = value;
                    this.AjouteHistoriqueModification("private_bRupturePiece");
                }
            }

        }
        #endregion  //bRupturePiece Getter Setter


        #region "iSec1Pos Getter Setter"
        /// <summary>
        /// Exposes IE_SEC1_POS, first of three numbered pairs (SEC1, SEC2, SEC3) with identical
        /// setters.
        /// </summary>
        public int iSec1Pos
        {

            get
            {
                return private_iSec1Pos;
            }
            set
            {
                if (value != this.private_iSec1Pos)
                {
                    this.private_iSec1Pos = value;
                    this.AjouteHistoriqueModification("private_iSec1Pos");
                }
            }

        }
        #endregion  //iSec1Pos Getter Setter


        #region "iSec1Lg Getter Setter"
        /// <summary>
        /// Exposes IE_SEC1_LG, partner of iSec1Pos.
        /// </summary>
        public int iSec1Lg
        {

            get
            {
                return private_iSec1Lg;
            }
            set
            {
                if (value != this.private_iSec1Lg)
                {
                    this.private_iSec1Lg = value;
                    this.AjouteHistoriqueModification("private_iSec1Lg");
                }
            }

        }
        #endregion  //iSec1Lg Getter Setter


        #region "iSec2Pos Getter Setter"
        /// <summary>
        /// Exposes IE_SEC2_POS, default "0".
        /// </summary>
        public int iSec2Pos
        {

            get
            {
                return private_iSec2Pos;
            }
            set
            {
                if (value != this.private_iSec2Pos)
                {
                    this.private_iSec2Pos = value;
                    this.AjouteHistoriqueModification("private_iSec2Pos");
                }
            }

        }
        #endregion  //iSec2Pos Getter Setter


        #region "iSec2Lg Getter Setter"
        /// <summary>
        /// Exposes IE_SEC2_LG, partner of iSec2Pos.
        /// </summary>
        public int iSec2Lg
        {

            get
            {
                return private_iSec2Lg;
            }
            set
            {
                if (value != this.private_iSec2Lg)
                {
                    this.private_iSec2Lg = value;
                    this.AjouteHistoriqueModification("private_iSec2Lg");
                }
            }

        }
        #endregion  //iSec2Lg Getter Setter


        #region "iSec3Pos Getter Setter"
        /// <summary>
        /// Exposes IE_SEC3_POS, the last of the numbered pairs.
        /// </summary>
        public int iSec3Pos
        {

            get
            {
                return private_iSec3Pos;
            }
            set
            {
                if (value != this.private_iSec3Pos)
                {
                    this.private_iSec3Pos = value;
                    this.AjouteHistoriqueModification("private_iSec3Pos");
                }
            }

        }
        #endregion  //iSec3Pos Getter Setter


        #region "iSec3Lg Getter Setter"
        /// <summary>
        /// Exposes IE_SEC3_LG, partner of iSec3Pos.
        /// </summary>
        public int iSec3Lg
        {

            get
            {
                return private_iSec3Lg;
            }
            set
            {
                if (value != this.private_iSec3Lg)
                {
                    this.private_iSec3Lg = value;
                    this.AjouteHistoriqueModification("private_iSec3Lg");
                }
            }

        }
        #endregion  //iSec3Lg Getter Setter


        #region "iLibAnaPos Getter Setter"
        /// <summary>
        /// Exposes IE_LIB_ANA_POS, stored with the usual change-only write.
        /// </summary>
        public int iLibAnaPos
        {

            get
            {
                return private_iLibAnaPos;
            }
            set
            {
                if (value != this.private_iLibAnaPos)
                {
                    this.private_iLibAnaPos = value;
                    this.AjouteHistoriqueModification("private_iLibAnaPos");
                }
            }

        }
        #endregion  //iLibAnaPos Getter Setter


        #region "iLibAnaLg Getter Setter"
        /// <summary>
        /// Exposes IE_LIB_ANA_LG, partner of iLibAnaPos.
        /// </summary>
        public int iLibAnaLg
        {

            get
            {
                return private_iLibAnaLg;
            }
            set
            {
                if (value != this.private_iLibAnaLg)
                {
                    this.private_iLibAnaLg = value;
                    this.AjouteHistoriqueModification("private_iLibAnaLg");
                }
            }

        }
        #endregion  //iLibAnaLg Getter Setter


        #region "iLibCptPos Getter Setter"
        /// <summary>
        /// Exposes IE_LIB_CPT_POS, a column separate from IE_CPT_POS behind iCptPos.
        /// </summary>
        public int iLibCptPos
        {

            get
            {
                return private_iLibCptPos;
            }
            set
            {
                if (value != this.private_iLibCptPos)
                {
                    this.private_iLibCptPos = value;
                    this.AjouteHistoriqueModification("private_iLibCptPos");
                }
            }

        }
        #endregion  //iLibCptPos Getter Setter


        #region "iLibCptLg Getter Setter"
        /// <summary>
        /// Exposes IE_LIB_CPT_LG, partner of iLibCptPos.
        /// </summary>
        public int iLibCptLg
        {

            get
            {
                return private_iLibCptLg;
            }
            set
            {
                if (value != this.private_iLibCptLg)
                {
                    this.private_iLibCptLg = value;
                    this.AjouteHistoriqueModification("private_iLibCptLg");
                }
            }

        }
        #endregion  //iLibCptLg Getter Setter


        #region "iAuxClpos Getter Setter"
        /// <summary>
        /// Exposes IE_AUX_CLI_POS through a property spelled iAuxClpos. The report string uses that
        /// spelling, "private_iAuxClpos", not the column name.
        /// </summary>
        public int iAuxClpos
        {

            get
            {
                return private_iAuxClpos;
            }
            set
            {
                // Any differing int is stored and reported; no check ties it to sAuxCliRadical.
                if (value != this.private_iAuxClpos)
                {
                    this.private_iAuxClpos = value;
                    this.AjouteHistoriqueModification("private_iAuxClpos");
                }
            }

        }
        #endregion  //iAuxClpos Getter Setter


        #region "iAuxCllg Getter Setter"
        /// <summary>
        /// Exposes IE_AUX_CLI_LG through iAuxCllg, partner of iAuxClpos.
        /// </summary>
        public int iAuxCllg
        {

            get
            {
                return private_iAuxCllg;
            }
            set
            {
                if (value != this.private_iAuxCllg)
                {
                    this.private_iAuxCllg = value;
                    this.AjouteHistoriqueModification("private_iAuxCllg");
                }
            }

        }
        #endregion  //iAuxCllg Getter Setter


        #region "sAuxCliRadical Getter Setter"
        /// <summary>
        /// Backed by IE_AUX_CLI_RADICAL and capped at 8 characters like sDcVal, matching its
        /// VARCHAR(8) size.
        /// </summary>
        public string sAuxCliRadical
        {

            get
            {
                return private_sAuxCliRadical;
            }
            set
            {
                // Null becomes "", so an unset value and an explicitly cleared one look the same
                // to readers.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sAuxCliRadical)
                {
                    // Keeps the first 8 characters: "4110000099" is stored as "41100000".
                    if (!String.IsNullOrEmpty(value) && value.Length > 8) value = value.Substring(0, 8);
                    this.private_sAuxCliRadical = value;
                    this.AjouteHistoriqueModification("private_sAuxCliRadical");
                }
            }

        }
        #endregion  //sAuxCliRadical Getter Setter


        #region "iAuxFourPos Getter Setter"
        /// <summary>
        /// Exposes IE_AUX_FOUR_POS, stored independently of the IE_AUX_CLI columns.
        /// </summary>
        public int iAuxFourPos
        {

            get
            {
                return private_iAuxFourPos;
            }
            set
            {
                if (value != this.private_iAuxFourPos)
                {
                    this.private_iAuxFourPos = value;
                    this.AjouteHistoriqueModification("private_iAuxFourPos");
                }
            }

        }
        #endregion  //iAuxFourPos Getter Setter


        #region "iAuxFourLg Getter Setter"
        /// <summary>
        /// Exposes IE_AUX_FOUR_LG, partner of iAuxFourPos.
        /// </summary>
        public int iAuxFourLg
        {

            get
            {
                return private_iAuxFourLg;
            }
            set
            {
                if (value != this.private_iAuxFourLg)
                {
                    this.private_iAuxFourLg = value;
                    this.AjouteHistoriqueModification("private_iAuxFourLg");
                }
            }

        }
        #endregion  //iAuxFourLg Getter Setter


        #region "sAuxFourRadical Getter Setter"
        /// <summary>
        /// Backed by IE_AUX_FOUR_RADICAL, with the same 8-character cap and null-to-empty rule as
        /// sAuxCliRadical.
        /// </summary>
        public string sAuxFourRadical
        {

            get
            {
                return private_sAuxFourRadical;
            }
            set
            {
                // Null or "" both store "", and assigning either to a record that already holds ""
                // is skipped.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sAuxFourRadical)
                {
                    // A 9-character input loses its last character; 8 or fewer are kept whole.
                    if (!String.IsNullOrEmpty(value) && value.Length > 8) value = value.Substring(0, 8);
                    this.private_sAuxFourRadical = value;
                    this.AjouteHistoriqueModification("private_sAuxFourRadical");
                }
            }

        }
        #endregion  //sAuxFourRadical Getter Setter


        #region "iUnitePos Getter Setter"
        /// <summary>
        /// Exposes IE_UNITE_POS, default "0".
        /// </summary>
        public int iUnitePos
        {

            get
            {
                return private_iUnitePos;
            }
            set
            {
                if (value != this.private_iUnitePos)
                {
                    this.private_iUnitePos = value;
                    this.AjouteHistoriqueModification("private_iUnitePos");
                }
            }

        }
        #endregion  //iUnitePos Getter Setter


        #region "iUniteLg Getter Setter"
        /// <summary>
        /// Exposes IE_UNITE_LG, partner of iUnitePos.
        /// </summary>
        public int iUniteLg
        {

            get
            {
                return private_iUniteLg;
            }
            set
            {
                if (value != this.private_iUniteLg)
                {
                    this.private_iUniteLg = value;
                    this.AjouteHistoriqueModification("private_iUniteLg");
                }
            }

        }
        #endregion  //iUniteLg Getter Setter


        #region "iQuPos Getter Setter"
        /// <summary>
        /// Exposes IE_QU_POS, with the same change-only setter as the other integer columns.
        /// </summary>
        public int iQuPos
        {

            get
            {
                return private_iQuPos;
            }
            set
            {
                if (value != this.private_iQuPos)
                {
                    this.private_iQuPos = value;
                    this.AjouteHistoriqueModification("private_iQuPos");
                }
            }

        }
        #endregion  //iQuPos Getter Setter


        #region "iQuLg Getter Setter"
        /// <summary>
        /// Exposes IE_QU_LG, partner of iQuPos.
        /// </summary>
        public int iQuLg
        {

            get
            {
                return private_iQuLg;
            }
            set
            {
                if (value != this.private_iQuLg)
                {
                    this.private_iQuLg = value;
                    this.AjouteHistoriqueModification("private_iQuLg");
                }
            }

        }
        #endregion  //iQuLg Getter Setter


        #region "iRgltPos Getter Setter"
        /// <summary>
        /// Exposes IE_RGLT_POS. It pairs with iRgltLg and sits next to the sRgltTypes string.
        /// </summary>
        public int iRgltPos
        {

            get
            {
                return private_iRgltPos;
            }
            set
            {
                if (value != this.private_iRgltPos)
                {
                    this.private_iRgltPos = value;
                    this.AjouteHistoriqueModification("private_iRgltPos");
                }
            }

        }
        #endregion  //iRgltPos Getter Setter


        #region "iRgltLg Getter Setter"
        /// <summary>
        /// Exposes IE_RGLT_LG, partner of iRgltPos.
        /// </summary>
        public int iRgltLg
        {

            get
            {
                return private_iRgltLg;
            }
            set
            {
                if (value != this.private_iRgltLg)
                {
                    this.private_iRgltLg = value;
                    this.AjouteHistoriqueModification("private_iRgltLg");
                }
            }

        }
        #endregion  //iRgltLg Getter Setter


        #region "sRgltTypes Getter Setter"
        /// <summary>
        /// Backed by IE_RGLT_TYPES. It has the widest cap in this class, 100 characters, matching
        /// its VARCHAR(100) size; the text is stored whole and never split into parts here.
        /// </summary>
        public string sRgltTypes
        {

            get
            {
                return private_sRgltTypes;
            }
            set
            {
                // Null becomes "", so the getter returns the empty string rather than null after
                // any assignment.
                if (String.IsNullOrEmpty(value)) value = "";
                // The comparison is on the untruncated input, so a 120-character value whose first
                // 100 characters equal the stored text is still written and reported.
                if (value != this.private_sRgltTypes)
                {
                    // Keeps only the first 100 characters: a 120-character input loses its last
                    // 20, and anything of 100 or fewer is stored unchanged.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    this.private_sRgltTypes = value;
                    // Reports "private_sRgltTypes" only after the truncated value has been stored.
                    this.AjouteHistoriqueModification("private_sRgltTypes");
                }
            }

        }
        #endregion  //sRgltTypes Getter Setter


    }
}

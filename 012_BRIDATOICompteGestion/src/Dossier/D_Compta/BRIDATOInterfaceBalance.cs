/*
 * Maps rows of the INTERFACE_BALANCE table to a change-tracked record class, and converts those
 * records to and from InterfaceBalance entities. Saving an entity loads the existing record by id,
 * or creates one when the id is 0. The entity's values are then copied in through the record's
 * setters, handed to the inherited record save, and the result is turned back into a new entity.
 * Each setter logs a modification, under the backing field's name, only when the value actually
 * changes. String setters turn null into "" and cut the value to the column length. Deletion by id
 * builds a condition string on the IB_CODE column and runs it through the condition-based delete,
 * which selects the matching rows before deleting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;

#pragma warning disable CS1591

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    #region BRIDATOEnrInterfaceBalance
    /// <summary>
    /// Enregistrement interface_balance de la bdd bridato_compta_1_2022
    /// commentaire de la table dans bridato_compta_1_2022 
    /// </summary>
    [BRIDATOAttributTableBdd("INTERFACE_BALANCE", false, false)]
    public class BRIDATOEnrInterface_balance : BRIDATOEnr
    {
        #region Declaration des variables
        
        /// <summary>
        /// id colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CODE",true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private int private_iId;
        
        /// <summary>
        /// cptpos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CPT_POS",false, "0", true, false, 1, 0)]
        private int private_iCptPos;
        
        /// <summary>
        /// cptlg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CPT_LG",false, "0", true, false, 1, 0)]
        private int private_iCptLg;
        
        /// <summary>
        /// intpos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_INT_POS",false, "0", true, false, 1, 0)]
        private int private_iIntPos;
        
        /// <summary>
        /// intlg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_INT_LG",false, "0", true, false, 1, 0)]
        private int private_iIntLg;
        
        /// <summary>
        /// debnpos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_N_POS",false, "0", true, false, 1, 0)]
        private int private_iDebNPos;
        
        /// <summary>
        /// debnlg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_N_LG",false, "0", true, false, 1, 0)]
        private int private_iDebNLg;
        
        /// <summary>
        /// crenpos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CRE_N_POS",false, "0", true, false, 1, 0)]
        private int private_iCreNPos;
        
        /// <summary>
        /// crenlg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CRE_N_LG",false, "0", true, false, 1, 0)]
        private int private_iCreNLg;
        
        /// <summary>
        /// dcnpos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_N_POS",false, "0", true, false, 1, 0)]
        private int private_iDcNPos;
        
        /// <summary>
        /// dcnlg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_N_LG",false, "0", true, false, 1, 0)]
        private int private_iDcNLg;
        
        /// <summary>
        /// dcnval colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_N_VAL",false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private string private_sDcNVal = "";
        
        /// <summary>
        /// debnm1pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_NM1_POS",false, "0", true, false, 1, 0)]
        private int private_iDebNm1Pos;
        
        /// <summary>
        /// debnm1lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_NM1_LG",false, "0", true, false, 1, 0)]
        private int private_iDebNm1Lg;
        
        /// <summary>
        /// crenm1pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CRE_NM1_POS",false, "0", true, false, 1, 0)]
        private int private_iCreNm1Pos;
        
        /// <summary>
        /// crenm1lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CRE_NM1_LG",false, "0", true, false, 1, 0)]
        private int private_iCreNm1Lg;
        
        /// <summary>
        /// dcnm1pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NM1_POS",false, "0", true, false, 1, 0)]
        private int private_iDcNm1Pos;
        
        /// <summary>
        /// dcnm1lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NM1_LG",false, "0", true, false, 1, 0)]
        private int private_iDcNm1Lg;
        
        /// <summary>
        /// dcnm1val colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NM1_VAL",false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private string private_sDcNm1Val = "";
        
        /// <summary>
        /// debnm2pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_NM2_POS",false, "0", true, false, 1, 0)]
        private int private_iDebNm2Pos;
        
        /// <summary>
        /// debnm2lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_NM2_LG",false, "0", true, false, 1, 0)]
        private int private_iDebNm2Lg;
        
        /// <summary>
        /// crenm2pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CRE_NM2_POS",false, "0", true, false, 1, 0)]
        private int private_iCreNm2Pos;
        
        /// <summary>
        /// crenm2lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CRE_NM2_LG",false, "0", true, false, 1, 0)]
        private int private_iCreNm2Lg;
        
        /// <summary>
        /// dcnm2pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NM2_POS",false, "0", true, false, 1, 0)]
        private int private_iDcNm2Pos;
        
        /// <summary>
        /// dcnm2lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NM2_LG",false, "0", true, false, 1, 0)]
        private int private_iDcNm2Lg;
        
        /// <summary>
        /// dcnm2val colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NM2_VAL",false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private string private_sDcNm2Val = "";
        
        /// <summary>
        /// debnp1pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_NP1_POS",false, "0", true, false, 1, 0)]
        private int private_iDebNp1Pos;
        
        /// <summary>
        /// debnp1lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_NP1_LG",false, "0", true, false, 1, 0)]
        private int private_iDebNp1Lg;
        
        /// <summary>
        /// crenp1pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CRE_NP1_POS",false, "0", true, false, 1, 0)]
        private int private_iCreNp1Pos;
        
        /// <summary>
        /// crenp1lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CRE_NP1_LG",false, "0", true, false, 1, 0)]
        private int private_iCreNp1Lg;
        
        /// <summary>
        /// dcnp1pos colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NP1_POS",false, "0", true, false, 1, 0)]
        private int private_iDcNp1Pos;
        
        /// <summary>
        /// dcnp1lg colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NP1_LG",false, "0", true, false, 1, 0)]
        private int private_iDcNp1Lg;
        
        /// <summary>
        /// dcnp1val colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_NP1_VAL",false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private string private_sDcNp1Val = "";
        
        /// <summary>
        /// entete colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_ENTETE",false, "0", true, false, 1, 0)]
        private int private_iEntete;
        
        /// <summary>
        /// carignore colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CAR_IGNORE",false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 5)]
        private string private_sCarIgnore = "";
        
        /// <summary>
        /// dateimport colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DATE_IMPORT",false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 8)]
        private DateTime private_dDateImport;
        
        /// <summary>
        /// septxt colonne dans bridato_compta_1_2022
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_SEP_TXT",false, " ", true, false, 1, 1)]
        private string private_sSepTxt = "";
        #endregion
        #region Constructeurs
        /// <summary>
        /// Builds an empty record. Integer fields start at 0 and the string fields at "" from their
        /// initializers, so getters never return null before a setter runs. dDateImport starts at
        /// default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public BRIDATOEnrInterface_balance ( ) : base()
        {
        }
        #endregion
        #region Accesseurs/Mutateurs
        /// <summary>
        /// Names the table class that goes with this record type. It is the mirror of
        /// getTypeEnregistrement in BRIDATOTableInterface_balance, which names this record type for
        /// the table. Changing one without the other breaks the pairing between the two classes.
        /// </summary>
        public override System.Type getTypeBRIDATOTable ( )
        {
            return typeof( BRIDATOTableInterface_balance );
        }

        public override string ToString ( )
        {
            // Only the id is shown, so every record not yet given an id prints as "0" and such
            // records can't be told apart by this text.
            return private_iId.ToString();
        }

        /// <summary>
        /// ((int?)) id
        /// </summary>
        public int iId
        {
            get
            {
                return private_iId;
            }
            set
            {
               
                // The value is compared before assigning, so setting the same id again logs no
                // modification. The string passed is the exact name of the backing field that
                // carries the IB_CODE attribute, so a renamed field needs this literal renamed
                // with it.
                if (value != private_iId)
                {
                    private_iId = value;
                    this.AjouteHistoriqueModification("private_iId");
                }
            }
        }
        /// <summary>
        /// ((int?)) cptpos
        /// </summary>
        public int iCptPos
        {
            get
            {
                return private_iCptPos;
            }
            set
            {
               
                // Same compare-then-log pattern as iId. It backs column IB_CPT_POS, declared with
                // "0" as its attribute default, and is filled from entite.CptPos in
                // CopieEntiteToEnr.
                if (value != private_iCptPos)
                {
                    private_iCptPos = value;
                    this.AjouteHistoriqueModification("private_iCptPos");
                }
            }
        }
        /// <summary>
        /// ((int?)) cptlg
        /// </summary>
        public int iCptLg
        {
            get
            {
                return private_iCptLg;
            }
            set
            {
               
                // Backs IB_CPT_LG, the partner column of IB_CPT_POS. An unchanged value adds no
                // history entry.
                if (value != private_iCptLg)
                {
                    private_iCptLg = value;
                    this.AjouteHistoriqueModification("private_iCptLg");
                }
            }
        }
        /// <summary>
        /// ((int?)) intpos
        /// </summary>
        public int iIntPos
        {
            get
            {
                return private_iIntPos;
            }
            set
            {
               
                // Backs IB_INT_POS. Assigning 0 to a new record logs nothing, because the field
                // already holds 0.
                if (value != private_iIntPos)
                {
                    private_iIntPos = value;
                    this.AjouteHistoriqueModification("private_iIntPos");
                }
            }
        }
        /// <summary>
        /// ((int?)) intlg
        /// </summary>
        public int iIntLg
        {
            get
            {
                return private_iIntLg;
            }
            set
            {
               
                // Backs IB_INT_LG, which is paired with iIntPos. The logged name must match
                // private_iIntLg exactly.
                if (value != private_iIntLg)
                {
                    private_iIntLg = value;
                    this.AjouteHistoriqueModification("private_iIntLg");
                }
            }
        }
        /// <summary>
        /// ((int?)) debnpos
        /// </summary>
        public int iDebNPos
        {
            get
            {
                return private_iDebNPos;
            }
            set
            {
               
                // First of the N column group: IB_DEB_N_POS. The NM1, NM2 and NP1 groups below
                // repeat the same Deb/Cre/Dc Pos-Lg layout.
                if (value != private_iDebNPos)
                {
                    private_iDebNPos = value;
                    this.AjouteHistoriqueModification("private_iDebNPos");
                }
            }
        }
        /// <summary>
        /// ((int?)) debnlg
        /// </summary>
        public int iDebNLg
        {
            get
            {
                return private_iDebNLg;
            }
            set
            {
               
                // Backs IB_DEB_N_LG. A change is logged only when the new int differs from the
                // stored one.
                if (value != private_iDebNLg)
                {
                    private_iDebNLg = value;
                    this.AjouteHistoriqueModification("private_iDebNLg");
                }
            }
        }
        /// <summary>
        /// ((int?)) crenpos
        /// </summary>
        public int iCreNPos
        {
            get
            {
                return private_iCreNPos;
            }
            set
            {
               
                // Backs IB_CRE_N_POS in the N group.
                if (value != private_iCreNPos)
                {
                    private_iCreNPos = value;
                    this.AjouteHistoriqueModification("private_iCreNPos");
                }
            }
        }
        /// <summary>
        /// ((int?)) crenlg
        /// </summary>
        public int iCreNLg
        {
            get
            {
                return private_iCreNLg;
            }
            set
            {
               
                // Backs IB_CRE_N_LG in the N group.
                if (value != private_iCreNLg)
                {
                    private_iCreNLg = value;
                    this.AjouteHistoriqueModification("private_iCreNLg");
                }
            }
        }
        /// <summary>
        /// ((int?)) dcnpos
        /// </summary>
        public int iDcNPos
        {
            get
            {
                return private_iDcNPos;
            }
            set
            {
               
                // Backs IB_DC_N_POS. It is the Dc column that, unlike Deb and Cre, also has a
                // string companion, sDcNVal.
                if (value != private_iDcNPos)
                {
                    private_iDcNPos = value;
                    this.AjouteHistoriqueModification("private_iDcNPos");
                }
            }
        }
        /// <summary>
        /// ((int?)) dcnlg
        /// </summary>
        public int iDcNLg
        {
            get
            {
                return private_iDcNLg;
            }
            set
            {
               
                // Backs IB_DC_N_LG, the length partner of iDcNPos.
                if (value != private_iDcNLg)
                {
                    private_iDcNLg = value;
                    this.AjouteHistoriqueModification("private_iDcNLg");
                }
            }
        }
        /// <summary>
        /// ((string)) dcnval ((8))
        /// </summary>
        public string sDcNVal
        {
            get
            {
                return private_sDcNVal;
            }
            set
            {
                // Null and "" are both stored as "", so the field never holds null. Assigning null
                // to a record that holds "" logs nothing.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
               
                // The comparison runs on the untruncated value. An over-long value whose first
                // eight characters equal the stored text therefore still counts as a change and is
                // logged.
                if (value != private_sDcNVal)
                {
                    // The limit 8 matches the last argument of the IB_DC_N_VAL attribute. For
                    // example, "ABCDEFGHIJ" (10 characters) is stored as "ABCDEFGH", and "ABC" is
                    // stored unchanged.
                    if (!string.IsNullOrEmpty(value) && value.Length > 8)
                    {
                        value = value.Substring(0,8);
                    }
                    private_sDcNVal = value;
                    this.AjouteHistoriqueModification("private_sDcNVal");
                }
            }
        }
        /// <summary>
        /// ((int?)) debnm1pos
        /// </summary>
        public int iDebNm1Pos
        {
            get
            {
                return private_iDebNm1Pos;
            }
            set
            {
               
                // Start of the NM1 group: IB_DEB_NM1_POS, with the same compare-then-log rule as
                // the N group.
                if (value != private_iDebNm1Pos)
                {
                    private_iDebNm1Pos = value;
                    this.AjouteHistoriqueModification("private_iDebNm1Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) debnm1lg
        /// </summary>
        public int iDebNm1Lg
        {
            get
            {
                return private_iDebNm1Lg;
            }
            set
            {
               
                // Backs IB_DEB_NM1_LG.
                if (value != private_iDebNm1Lg)
                {
                    private_iDebNm1Lg = value;
                    this.AjouteHistoriqueModification("private_iDebNm1Lg");
                }
            }
        }
        /// <summary>
        /// ((int?)) crenm1pos
        /// </summary>
        public int iCreNm1Pos
        {
            get
            {
                return private_iCreNm1Pos;
            }
            set
            {
               
                // Backs IB_CRE_NM1_POS.
                if (value != private_iCreNm1Pos)
                {
                    private_iCreNm1Pos = value;
                    this.AjouteHistoriqueModification("private_iCreNm1Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) crenm1lg
        /// </summary>
        public int iCreNm1Lg
        {
            get
            {
                return private_iCreNm1Lg;
            }
            set
            {
               
                // Backs IB_CRE_NM1_LG.
                if (value != private_iCreNm1Lg)
                {
                    private_iCreNm1Lg = value;
                    this.AjouteHistoriqueModification("private_iCreNm1Lg");
                }
            }
        }
        /// <summary>
        /// ((int?)) dcnm1pos
        /// </summary>
        public int iDcNm1Pos
        {
            get
            {
                return private_iDcNm1Pos;
            }
            set
            {
               
                // Backs IB_DC_NM1_POS, which has sDcNm1Val as its string companion.
                if (value != private_iDcNm1Pos)
                {
                    private_iDcNm1Pos = value;
                    this.AjouteHistoriqueModification("private_iDcNm1Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) dcnm1lg
        /// </summary>
        public int iDcNm1Lg
        {
            get
            {
                return private_iDcNm1Lg;
            }
            set
            {
               
                // Backs IB_DC_NM1_LG.
                if (value != private_iDcNm1Lg)
                {
                    private_iDcNm1Lg = value;
                    this.AjouteHistoriqueModification("private_iDcNm1Lg");
                }
            }
        }
        /// <summary>
        /// ((string)) dcnm1val ((8))
        /// </summary>
        public string sDcNm1Val
        {
            get
            {
                return private_sDcNm1Val;
            }
            set
            {
                // As in sDcNVal, null becomes "" before the comparison, so a null assignment never
                // logs a change on an empty record.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
               
                if (value != private_sDcNm1Val)
                {
                    // Cuts the value to 8 characters, matching the IB_DC_NM1_VAL attribute length.
                    // For example, "123456789" becomes "12345678".
                    if (!string.IsNullOrEmpty(value) && value.Length > 8)
                    {
                        value = value.Substring(0,8);
                    }
                    private_sDcNm1Val = value;
                    this.AjouteHistoriqueModification("private_sDcNm1Val");
                }
            }
        }
        /// <summary>
        /// ((int?)) debnm2pos
        /// </summary>
        public int iDebNm2Pos
        {
            get
            {
                return private_iDebNm2Pos;
            }
            set
            {
               
                // Start of the NM2 group: IB_DEB_NM2_POS.
                if (value != private_iDebNm2Pos)
                {
                    private_iDebNm2Pos = value;
                    this.AjouteHistoriqueModification("private_iDebNm2Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) debnm2lg
        /// </summary>
        public int iDebNm2Lg
        {
            get
            {
                return private_iDebNm2Lg;
            }
            set
            {
               
                // Backs IB_DEB_NM2_LG.
                if (value != private_iDebNm2Lg)
                {
                    private_iDebNm2Lg = value;
                    this.AjouteHistoriqueModification("private_iDebNm2Lg");
                }
            }
        }
        /// <summary>
        /// ((int?)) crenm2pos
        /// </summary>
        public int iCreNm2Pos
        {
            get
            {
                return private_iCreNm2Pos;
            }
            set
            {
               
                // Backs IB_CRE_NM2_POS.
                if (value != private_iCreNm2Pos)
                {
                    private_iCreNm2Pos = value;
                    this.AjouteHistoriqueModification("private_iCreNm2Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) crenm2lg
        /// </summary>
        public int iCreNm2Lg
        {
            get
            {
                return private_iCreNm2Lg;
            }
            set
            {
               
                // Backs IB_CRE_NM2_LG.
                if (value != private_iCreNm2Lg)
                {
                    private_iCreNm2Lg = value;
                    this.AjouteHistoriqueModification("private_iCreNm2Lg");
                }
            }
        }
        /// <summary>
        /// ((int?)) dcnm2pos
        /// </summary>
        public int iDcNm2Pos
        {
            get
            {
                return private_iDcNm2Pos;
            }
            set
            {
               
                // Backs IB_DC_NM2_POS, whose string companion is sDcNm2Val.
                if (value != private_iDcNm2Pos)
                {
                    private_iDcNm2Pos = value;
                    this.AjouteHistoriqueModification("private_iDcNm2Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) dcnm2lg
        /// </summary>
        public int iDcNm2Lg
        {
            get
            {
                return private_iDcNm2Lg;
            }
            set
            {
               
                // Backs IB_DC_NM2_LG.
                if (value != private_iDcNm2Lg)
                {
                    private_iDcNm2Lg = value;
                    this.AjouteHistoriqueModification("private_iDcNm2Lg");
                }
            }
        }
        /// <summary>
        /// ((string)) dcnm2val ((8))
        /// </summary>
        public string sDcNm2Val
        {
            get
            {
                return private_sDcNm2Val;
            }
            set
            {
                // Null is normalised to "" so that private_sDcNm2Val is never null and the
                // comparison below stays plain string equality.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
               
                if (value != private_sDcNm2Val)
                {
                    // An 8-character limit, from the IB_DC_NM2_VAL attribute. Text longer than
                    // that loses everything after the eighth character.
                    if (!string.IsNullOrEmpty(value) && value.Length > 8)
                    {
                        value = value.Substring(0,8);
                    }
                    private_sDcNm2Val = value;
                    this.AjouteHistoriqueModification("private_sDcNm2Val");
                }
            }
        }
        /// <summary>
        /// ((int?)) debnp1pos
        /// </summary>
        public int iDebNp1Pos
        {
            get
            {
                return private_iDebNp1Pos;
            }
            set
            {
               
                // Start of the NP1 group: IB_DEB_NP1_POS.
                if (value != private_iDebNp1Pos)
                {
                    private_iDebNp1Pos = value;
                    this.AjouteHistoriqueModification("private_iDebNp1Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) debnp1lg
        /// </summary>
        public int iDebNp1Lg
        {
            get
            {
                return private_iDebNp1Lg;
            }
            set
            {
               
                // Backs IB_DEB_NP1_LG.
                if (value != private_iDebNp1Lg)
                {
                    private_iDebNp1Lg = value;
                    this.AjouteHistoriqueModification("private_iDebNp1Lg");
                }
            }
        }
        /// <summary>
        /// ((int?)) crenp1pos
        /// </summary>
        public int iCreNp1Pos
        {
            get
            {
                return private_iCreNp1Pos;
            }
            set
            {
               
                // Backs IB_CRE_NP1_POS.
                if (value != private_iCreNp1Pos)
                {
                    private_iCreNp1Pos = value;
                    this.AjouteHistoriqueModification("private_iCreNp1Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) crenp1lg
        /// </summary>
        public int iCreNp1Lg
        {
            get
            {
                return private_iCreNp1Lg;
            }
            set
            {
               
                // Backs IB_CRE_NP1_LG.
                if (value != private_iCreNp1Lg)
                {
                    private_iCreNp1Lg = value;
                    this.AjouteHistoriqueModification("private_iCreNp1Lg");
                }
            }
        }
        /// <summary>
        /// ((int?)) dcnp1pos
        /// </summary>
        public int iDcNp1Pos
        {
            get
            {
                return private_iDcNp1Pos;
            }
            set
            {
               
                // Backs IB_DC_NP1_POS, paired with the string sDcNp1Val.
                if (value != private_iDcNp1Pos)
                {
                    private_iDcNp1Pos = value;
                    this.AjouteHistoriqueModification("private_iDcNp1Pos");
                }
            }
        }
        /// <summary>
        /// ((int?)) dcnp1lg
        /// </summary>
        public int iDcNp1Lg
        {
            get
            {
                return private_iDcNp1Lg;
            }
            set
            {
               
                // Backs IB_DC_NP1_LG.
                if (value != private_iDcNp1Lg)
                {
                    private_iDcNp1Lg = value;
                    this.AjouteHistoriqueModification("private_iDcNp1Lg");
                }
            }
        }
        /// <summary>
        /// ((string)) dcnp1val ((8))
        /// </summary>
        public string sDcNp1Val
        {
            get
            {
                return private_sDcNp1Val;
            }
            set
            {
                // Null becomes "" here, as in the other value setters, before any comparison or
                // length check.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
               
                if (value != private_sDcNp1Val)
                {
                    // Truncates to 8 characters, matching IB_DC_NP1_VAL. For example, "ABCDEFGHI"
                    // is stored as "ABCDEFGH".
                    if (!string.IsNullOrEmpty(value) && value.Length > 8)
                    {
                        value = value.Substring(0,8);
                    }
                    private_sDcNp1Val = value;
                    this.AjouteHistoriqueModification("private_sDcNp1Val");
                }
            }
        }
        /// <summary>
        /// ((int?)) entete
        /// </summary>
        public int iEntete
        {
            get
            {
                return private_iEntete;
            }
            set
            {
               
                // Backs IB_ENTETE, declared with "0" as its attribute default. Only a differing
                // value is logged.
                if (value != private_iEntete)
                {
                    private_iEntete = value;
                    this.AjouteHistoriqueModification("private_iEntete");
                }
            }
        }
        /// <summary>
        /// ((string)) carignore ((5))
        /// </summary>
        public string sCarIgnore
        {
            get
            {
                return private_sCarIgnore;
            }
            set
            {
                // Null becomes "", so an empty IB_CAR_IGNORE is held as "" rather than null.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
               
                if (value != private_sCarIgnore)
                {
                    // The limit here is 5, not 8, matching the last argument of the IB_CAR_IGNORE
                    // attribute. For example, "#;*!?%" (6 characters) is stored as "#;*!?".
                    if (!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        value = value.Substring(0,5);
                    }
                    private_sCarIgnore = value;
                    this.AjouteHistoriqueModification("private_sCarIgnore");
                }
            }
        }
        /// <summary>
        /// ((DateTime?)) dateimport
        /// </summary>
        public DateTime dDateImport
        {
            get
            {
                return private_dDateImport;
            }
            set
            {
               
                // DateTime comparison is by value, so assigning an equal date logs nothing. A
                // record that never had a date set keeps DateTime.MinValue.
                if (value != private_dDateImport)
                {
                    private_dDateImport = value;
                    this.AjouteHistoriqueModification("private_dDateImport");
                }
            }
        }
        /// <summary>
        /// ((string)) septxt ((1))
        /// </summary>
        public string sSepTxt
        {
            get
            {
                return private_sSepTxt;
            }
            set
            {
                // Null or "" becomes "". The attribute declares a single space " " as the column
                // default, but the field itself starts at "".
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
               
                if (value != private_sSepTxt)
                {
                    // Only one character is kept, matching length 1 in the IB_SEP_TXT attribute.
                    // For example, ";," is stored as ";" and a one-character value is kept as is.
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        value = value.Substring(0,1);
                    }
                    private_sSepTxt = value;
                    this.AjouteHistoriqueModification("private_sSepTxt");
                }
            }
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// BRIDATOTable INTERFACE_BALANCE du schéma D_Compta
    /// </summary>
    public class BRIDATOTableInterface_balance : BRIDATOTable<BRIDATOEnrInterface_balance>
    {
        /// <summary>
        /// Passes false for the archive flag. A call with only a connection binds to this overload,
        /// because C# prefers a candidate that needs no omitted optional argument; both overloads
        /// give the same result here.
        /// </summary>
        public BRIDATOTableInterface_balance ( BRIDATOBddCnx bddcnx ) 
            : base( bddcnx , false )
        {
        }
        /// <summary>
        /// Lets a caller choose the archive flag explicitly. The flag is passed straight to the
        /// generic base table.
        /// </summary>
        public BRIDATOTableInterface_balance ( BRIDATOBddCnx bddcnx ,Boolean barchive =false ) 
            : base( bddcnx , barchive )
        {
        }
        #region Table
        /// <summary>
        /// Tells the generic base which record type this table builds, mirroring
        /// getTypeBRIDATOTable on the record.
        /// </summary>
        protected override System.Type getTypeEnregistrement ( )
        {
            return typeof( BRIDATOEnrInterface_balance );
        }

        #endregion
        #region Enregistrements/Entites
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance[] Entites
        {
            get
            {
                // Each read builds a new array through EnrsToEntites from the inherited
                // enregistrements collection. Entities returned here are fresh objects, so editing
                // them leaves the records untouched until they are saved back.
                return EnrsToEntites(enregistrements);
            }
        }
        /// <summary>
        /// Copies all 37 entity values through the record's public setters, not the private fields.
        /// Each differing value therefore logs a modification, strings are null-normalised and
        /// truncated, and values equal to the loaded record's are not logged.
        /// </summary>
        void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance entite, ref  BRIDATOEnrInterface_balance enr)
        {
            // The id is copied too. When EntiteToEnr loaded the record by this same id, the setter
            // sees no change and logs nothing for it.
            enr.iId = entite.Id;
            enr.iCptPos = entite.CptPos;
            enr.iCptLg = entite.CptLg;
            enr.iIntPos = entite.IntPos;
            enr.iIntLg = entite.IntLg;
            enr.iDebNPos = entite.DebNPos;
            enr.iDebNLg = entite.DebNLg;
            enr.iCreNPos = entite.CreNPos;
            enr.iCreNLg = entite.CreNLg;
            enr.iDcNPos = entite.DcNPos;
            enr.iDcNLg = entite.DcNLg;
            // Goes through the sDcNVal setter, so an entity value longer than 8 characters reaches
            // the record already cut to 8.
            enr.sDcNVal = entite.DcNVal;
            enr.iDebNm1Pos = entite.DebNm1Pos;
            enr.iDebNm1Lg = entite.DebNm1Lg;
            enr.iCreNm1Pos = entite.CreNm1Pos;
            enr.iCreNm1Lg = entite.CreNm1Lg;
            enr.iDcNm1Pos = entite.DcNm1Pos;
            enr.iDcNm1Lg = entite.DcNm1Lg;
            enr.sDcNm1Val = entite.DcNm1Val;
            enr.iDebNm2Pos = entite.DebNm2Pos;
            enr.iDebNm2Lg = entite.DebNm2Lg;
            enr.iCreNm2Pos = entite.CreNm2Pos;
            enr.iCreNm2Lg = entite.CreNm2Lg;
            enr.iDcNm2Pos = entite.DcNm2Pos;
            enr.iDcNm2Lg = entite.DcNm2Lg;
            enr.sDcNm2Val = entite.DcNm2Val;
            enr.iDebNp1Pos = entite.DebNp1Pos;
            enr.iDebNp1Lg = entite.DebNp1Lg;
            enr.iCreNp1Pos = entite.CreNp1Pos;
            enr.iCreNp1Lg = entite.CreNp1Lg;
            enr.iDcNp1Pos = entite.DcNp1Pos;
            enr.iDcNp1Lg = entite.DcNp1Lg;
            enr.sDcNp1Val = entite.DcNp1Val;
            enr.iEntete = entite.Entete;
            // sCarIgnore's setter cuts this to 5 characters. A round trip through the record and
            // back can therefore return a shorter CarIgnore than the entity sent.
            enr.sCarIgnore = entite.CarIgnore;
            enr.dDateImport = entite.DateImport;
            // The last copied value. sSepTxt keeps only its first character.
            enr.sSepTxt = entite.SepTxt;
        }
        /// <summary>
        /// Copies record values into the entity's properties. No truncation happens here, because
        /// the record values were already limited when they were set.
        /// </summary>
        static void CopieEnrToEntite(BRIDATOEnrInterface_balance enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance entite)
        {
            entite.Id = enr.iId;
            entite.CptPos = enr.iCptPos;
            entite.CptLg = enr.iCptLg;
            entite.IntPos = enr.iIntPos;
            entite.IntLg = enr.iIntLg;
            entite.DebNPos = enr.iDebNPos;
            entite.DebNLg = enr.iDebNLg;
            entite.CreNPos = enr.iCreNPos;
            entite.CreNLg = enr.iCreNLg;
            entite.DcNPos = enr.iDcNPos;
            entite.DcNLg = enr.iDcNLg;
            entite.DcNVal = enr.sDcNVal;
            entite.DebNm1Pos = enr.iDebNm1Pos;
            entite.DebNm1Lg = enr.iDebNm1Lg;
            entite.CreNm1Pos = enr.iCreNm1Pos;
            entite.CreNm1Lg = enr.iCreNm1Lg;
            entite.DcNm1Pos = enr.iDcNm1Pos;
            entite.DcNm1Lg = enr.iDcNm1Lg;
            entite.DcNm1Val = enr.sDcNm1Val;
            entite.DebNm2Pos = enr.iDebNm2Pos;
            entite.DebNm2Lg = enr.iDebNm2Lg;
            entite.CreNm2Pos = enr.iCreNm2Pos;
            entite.CreNm2Lg = enr.iCreNm2Lg;
            entite.DcNm2Pos = enr.iDcNm2Pos;
            entite.DcNm2Lg = enr.iDcNm2Lg;
            entite.DcNm2Val = enr.sDcNm2Val;
            entite.DebNp1Pos = enr.iDebNp1Pos;
            entite.DebNp1Lg = enr.iDebNp1Lg;
            entite.CreNp1Pos = enr.iCreNp1Pos;
            entite.CreNp1Lg = enr.iCreNp1Lg;
            entite.DcNp1Pos = enr.iDcNp1Pos;
            entite.DcNp1Lg = enr.iDcNp1Lg;
            entite.DcNp1Val = enr.sDcNp1Val;
            entite.Entete = enr.iEntete;
            entite.CarIgnore = enr.sCarIgnore;
            entite.DateImport = enr.dDateImport;
            entite.SepTxt = enr.sSepTxt;
        }

        /// <summary>
        /// fonction qui effectue la copie de la classe entite
        /// InterfaceBalance en la classe enregistrement
        /// BRIDATOEnrInterface_balance.
        /// </summary>
        /// <param name="entite">L'entite à copier de type <see cref="BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance"/></param>
        /// <returns>La copie de l'entité sous l'objet enregistrement <see cref="BRIDATOEnrInterface_balance"/> de l'entité passé en paramètre.</returns>
        public BRIDATOEnrInterface_balance EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance entite)
        {
            // A null entity gives a null record, with no exception.
            if (entite == null)
            {
                return null;
            }
            // Id 0 means a new row, so a blank record is made. Any other id is looked up with
            // SelectUnEnregistrement.
            BRIDATOEnrInterface_balance enr = entite.Id == 0? new BRIDATOEnrInterface_balance() : SelectUnEnregistrement(entite.Id);
            if(enr == null)
            {
                // When the lookup finds nothing, a positive id throws: for example, id 42 with no
                // row fails with the "Impossible de trouver" message. A negative id falls back to
                // a new record, and CopieEntiteToEnr then writes that negative id into it.
                if(entite.Id > 0 )
                    throw new Exception(string.Format("Impossible de trouver de InterfaceBalance avec l'id : {0}",entite.Id));
                else
                    enr = new BRIDATOEnrInterface_balance();
            }
            // Overwrites the loaded or new record with the entity's values. The result is the
            // record the inherited save will persist.
            CopieEntiteToEnr(entite, ref enr);

            return enr;

        }

        /// <summary>
        /// fonction qui effectue la copie des classes entites
        /// InterfaceBalance en les classes enregistrement
        /// BRIDATOEnrInterface_balance.
        /// </summary>
        /// <param name="entites">Les entites à copier de type <see cref="BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance"/></param>
        /// <returns>La copie des entités sous les objets enregistrements <see cref="BRIDATOEnrInterface_balance"/> des entités passées en paramètre.</returns>
        public BRIDATOEnrInterface_balance[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance> entites)
        {
            //On recupere un tableau avec tous les elements de la table. Cela permet de mettre les donnees déjà
            //en cache les prochaines demandes vont etre assez longues sinon.
            recupAll();
            // The list gets one record for each non-null entity, built by the single-entity
            // overload above.
            List<BRIDATOEnrInterface_balance> liste = new List<BRIDATOEnrInterface_balance>();
            foreach(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance entite in entites)
            {
                // Null entities are skipped rather than mapped to null. The returned array can
                // therefore be shorter than the input, and positions no longer line up with it. A
                // missing positive id throws midway and nothing is returned.
                if(entite != null)
                    liste.Add(EntiteToEnr(entite));
            }
            // Returns an array copy of the list. A null entites sequence fails at the foreach,
            // after recupAll has already run.
            return liste.ToArray();
        }
        /// <summary>
        /// fonction qui effectue la copie de la classe Enregistrement
        /// BRIDATOEnrInterface_balance en la classe Entite
        /// InterfaceBalance.
        /// </summary>
        /// <param name="enr">L'enregistrement à copier sous l'objet enregistrement <see cref="BRIDATOEnrInterface_balance"/>.</param>
        /// <returns>La copie de l'enregistrement sous l'objet entites InterfaceBalance <see cref="BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance"/> .</returns>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance EnrToEntite(BRIDATOEnrInterface_balance enr)
        {
            // A null record gives a null entity.
            if (enr == null)
            {
                return null;
            }
            // A new InterfaceBalance is built each time, so the entity never shares state with the
            // record it came from.
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance();
            CopieEnrToEntite(enr, ref entite);

            return entite;

        }

        /// <summary>
        /// fonction qui effectue la copie des classes enregistrements
        /// BRIDATOEnrInterface_balance en les classes entites
        /// InterfaceBalance.
        /// </summary>
        /// <param name="enrs">Les enregistrements à copier sous les objets enregistrements <see cref="BRIDATOEnrInterface_balance"/>.</param>
        /// <returns>La copie des enregistrements sous les objets entites InterfaceBalance <see cref="BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance"/>.</returns>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance[] EnrsToEntites(IEnumerable<BRIDATOEnrInterface_balance> enrs)
        {
            // Unlike the entity-to-record list overload, null records are kept as null entries
            // here, so output positions match input positions.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance> liste = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance>();
            foreach(BRIDATOEnrInterface_balance enr in enrs)
            {
                // The null test duplicates EnrToEntite's own check; either way a null record
                // yields a null entry.
                liste.Add(enr == null ? null : EnrToEntite(enr));
            }
            // A null enrs sequence fails at the foreach before this point is reached.
            return liste.ToArray();
        }
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance SauvegardeEnregistrement ( BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance entite )
        {
            // A null entity is rejected with an exception here. EntiteToEnr alone would return
            // null instead.
            if(entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // Converts the entity to a record, saves it with the inherited record overload, and
            // converts the returned record back. The caller's entity object is not updated; the
            // result is a new one.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance[] SauvegardeEnregistrements ( IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance> entites )
        {
            // Null entities are dropped during conversion, and recupAll runs first inside
            // EntiteToEnr. A missing positive id throws before anything is saved.
            BRIDATOEnrInterface_balance[] enrs = EntiteToEnr(entites);
            // The returned entities follow the order of the records given to the save, so they
            // line up with the non-null input entities rather than the raw input.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance SelectUneEntite ( Object clePrimaire )
        {
            // When the lookup yields null, EnrToEntite passes that null straight back.
            return(EnrToEntite(SelectUnEnregistrement(clePrimaire)));
        }

        /// <summary>
        /// supprime un enregistrement de la table 
        /// </summary>
        /// <param name="enregistrement"> BRIDATOEnrInterfaceBalance</param>
        /// <returns></returns>
        public override bool DeleteEnregistrement ( BRIDATOEnrInterface_balance enregistrement )
        {
            // Adds nothing to the base delete and forwards the record unchanged.
            return ( base.DeleteEnregistrement( enregistrement ) );
        }

        /// <summary>
        /// surcharge de delete a partir de la clef primaire id
        /// </summary>
        /// <param name="clePrimaire">"id"</param>
        /// <returns>true ok false probleme</returns>
        public override bool DeleteEnregistrement ( Object clePrimaire )
        {
            // A key that is not a boxed int, such as a long or a string, is first passed to
            // SelectUnEnregistrement and the result is discarded. An int key goes straight to the
            // base delete.
            if ( !(clePrimaire is Int32) )
                SelectUnEnregistrement( clePrimaire );
            return ( base.DeleteEnregistrement( clePrimaire ) );
        }

        /// <summary>
        /// supprime les enregistrements correspondant à la condition
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override bool DeleteEnregistrements ( string condition )
        {
            // Runs a select with the same condition before deleting. The select result is not used
            // here, and the base then deletes by that condition.
            SQLSelectEnregistrements(condition);
            return ( base.DeleteEnregistrements( condition ) );
        }

        /// <summary>
        /// supprime des enregistrements dans la base de donnee.
        /// </summary>
        /// <param name="enregistrements">tableaux de BRIDATOEnrInterfaceBalance</param>
        /// <returns>true la suppression s'est bien passee</returns>
        public override bool DeleteEnregistrements ( BRIDATOEnrInterface_balance[] enregistrements )
        {
            // A null or empty array returns true immediately and never reaches the base delete.
            if ( enregistrements == null || enregistrements.Count( ) == 0 )
                return ( true );
            return ( base.DeleteEnregistrements( enregistrements ) );
        }

        /// <summary>
        /// Supprime l'entite dans la base de donnee si elle existe en utilisant son id.
        /// </summary>
        /// <param name="entite">L'entite à supprimer.</param>
        /// <returns>true la suppression s'est bien passee</returns>
        public bool DeleteEnregistrement ( BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance entite )
        {
            // Forwards the entity's id. A null entity fails on entite.Id, and with an int Id this
            // binds to the int overload below rather than the object one.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime l'enregistrement dans la base de donnee si elle existe en utilisant son id.
        /// </summary>
        /// <param name="id">Id de l'enregistrement.</param>
        /// <returns>true la suppression s'est bien passee</returns>
        public bool DeleteEnregistrement(int id)
        {
            // Builds a condition such as "(X=42)", where X is what ChampPourRequete gives for iId
            // on the record type, and deletes through DeleteEnregistrements(string), which selects
            // the matching rows first.
            return(DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInterface_balance).ChampPourRequete("iId"), id)));
        }
        #endregion
    }
}
#pragma warning restore CS1591

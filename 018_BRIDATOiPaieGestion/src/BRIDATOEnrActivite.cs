/*
 * Maps one ACTIVITE row to a record object. Scalar columns become typed fields, and rows of other
 * tables such as EMPLOYE, CONTRAT and SERVICE become linked record objects through foreign-key
 * attributes. Every setter first skips a value equal to the current one, then stores the new value
 * and passes the backing field's name to AjouteHistoriqueModification. String setters first turn
 * null into "" and then either truncate or validate. Date setters reject non-ISO text with
 * BRIDATOEnrExceptionDateInvalide before anything is stored, and the entry hour does the same with
 * the time check. The record names BRIDATOTableActivite as its table, and bActiviteAValider
 * exposes a flag that only this assembly can set.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.iPaie;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    //---------------------------------------------
    // ENREGISTREMENT DE LA TABLE  ACTIVITE
    //---------------------------------------------


    [BRIDATOAttributTableBdd("ACTIVITE", false, false)]
    public class BRIDATOEnrActivite : BRIDATOEnr
    {
        /// <summary>
        /// Key column ACT_ID. ToString returns this number, and BRIDATOEnrAct_comment points at it
        /// through ACT_COMMENT.ACT_ID.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private long private_idId = 0;
        /// <summary>
        /// Foreign key named "employes" from ACTIVITE.EMP_ID to EMPLOYE.EMP_ID; the object stays
        /// null until assigned.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("employes", "ACTIVITE.EMP_ID", "EMPLOYE.EMP_ID", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrEmploye private_oEmploye = null;
        /// <summary>
        /// The attribute declares SMALLINT while the field is an int; the iIdPaie setter stores any
        /// int it is given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_ID_PAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.SMALLINT, 0)]
        private int private_iIdPaie = 0;
        /// <summary>
        /// Held as text; sRCoef caps it at 100 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_R_COEF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_sRCoef = "";
        /// <summary>
        /// Foreign key named "nature_emplois" on ACTIVITE.NATUREEMPLOI_CODE.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("nature_emplois", "ACTIVITE.NATUREEMPLOI_CODE", "NATURE_EMPLOI.NATUREEMPLOI_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrNature_emploi private_oNature_emploi = null;
        /// <summary>
        /// This flag and the two below are bools mapped with TypesSqlDbType.INT and starting false,
        /// as are bBloque, bTraite, bSortieValide and bEntreeValide.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_B_LIGNEBULL_VALIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private bool private_bLignebullValide = false;
        [BRIDATOAttributRubriqueBdd("ACT_B_PLANNING_VALIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private bool private_bPlanningValide = false;
        [BRIDATOAttributRubriqueBdd("ACT_B_HEURE_EFF_VALIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private bool private_bHeureEffValide = false;
        /// <summary>
        /// Foreign key named "echelons" on ACTIVITE.ECHE_CODE.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("echelons", "ACTIVITE.ECHE_CODE", "ECHELON.ECHE_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrEchelon private_oEchelon = null;
        /// <summary>
        /// The three index strings are each capped at 20 characters by their setters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_INDICE1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_sIndice1 = "";
        [BRIDATOAttributRubriqueBdd("ACT_INDICE2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_sIndice2 = "";
        [BRIDATOAttributRubriqueBdd("ACT_INDICE3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_sIndice3 = "";
        /// <summary>
        /// The four date fields here start empty and accept only "" or text that
        /// BRIDATODate.DateValide accepts in ISO format.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_DATE_DEB_TEPA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_dDateDebTepa = "";
        [BRIDATOAttributRubriqueBdd("ACT_DATE_FIN_TEPA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_dDateFinTepa = "";
        [BRIDATOAttributRubriqueBdd("ACT_DATE_ENTREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_dDateEntree = "";
        [BRIDATOAttributRubriqueBdd("ACT_DATE_SORTIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_dDateSortie = "";
        /// <summary>
        /// Two foreign keys reach MOTIF_ES.MOTIFES_CODE from different ACTIVITE columns, so they
        /// carry separate names, motif_esENTREE and motif_esSORTIE, and separate fields.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("motif_esENTREE", "ACTIVITE.MOTIFES_CODE_ENTREE", "MOTIF_ES.MOTIFES_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrMotif_es private_oMotif_esENTREE = null;
        [BRIDATOAttributCleExterneBdd("motif_esSORTIE", "ACTIVITE.MOTIFES_CODE_SORTIE", "MOTIF_ES.MOTIFES_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrMotif_es private_oMotif_esSORTIE = null;
        /// <summary>
        /// The establishment, contract, condition, category and contract-type links below each use
        /// their own key name and ACTIVITE column.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("etablissements", "ACTIVITE.ETAB_CODE", "ETABLISSEMENT.ETAB_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrEtablissement private_oEtablissement = null;
        [BRIDATOAttributCleExterneBdd("contrats", "ACTIVITE.CONTRAT_CODE", "CONTRAT.CONTRAT_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrContrat private_oContrat = null;
        [BRIDATOAttributCleExterneBdd("condition_emplois", "ACTIVITE.CONDIEMP_CODE", "CONDITION_EMPLOI.CONDIEMP_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrCondition_emploi private_oCondition_emploi = null;
        [BRIDATOAttributCleExterneBdd("categ_emplois", "ACTIVITE.CATEG_CODE", "CATEG_EMPLOI.CATEG_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrCateg_emploi private_oCateg_emploi = null;
        [BRIDATOAttributCleExterneBdd("type_contrats", "ACTIVITE.TYPECONTRAT_CODE", "TYPE_CONTRAT.TYPECONTRAT_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrType_contrat private_oType_contrat = null;
        [BRIDATOAttributRubriqueBdd("ACT_B_BLOQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private bool private_bBloque = false;
        [BRIDATOAttributCleExterneBdd("services", "ACTIVITE.SERVICE_CODE", "SERVICE.SERVICE_CODE", 0, (int)TypesSqlDbType.INT)]
        private BRIDATOEnrService private_oService = null;
        /// <summary>
        /// Plain int with no range check in iEtat; it starts at zero.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_I_ETAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private int private_iEtat = 0;
        [BRIDATOAttributRubriqueBdd("ACT_B_TRAITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private bool private_bTraite = false;
        [BRIDATOAttributRubriqueBdd("ACT_B_SORTIE_VALIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private bool private_bSortieValide = false;
        [BRIDATOAttributRubriqueBdd("ACT_B_ENTREE_VALIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private bool private_bEntreeValide = false;
        [BRIDATOAttributRubriqueBdd("ACT_HEURE_ENTREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private string private_hHeureEntree = "";
        [BRIDATOAttributRubriqueBdd("ACT_I_ESSAI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.INT, 0)]
        private int private_iEssai = 0;
        /// <summary>
        /// Mapped as VARCHAR, unlike the other date fields, but dDateFinEssai applies the same ISO
        /// date check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_DATE_FIN_ESSAI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.VARCHAR, 0)]
        private string private_dDateFinEssai = "";
        /// <summary>
        /// Capped at 30 characters by sCaisse.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ACT_CAISSE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, (int)TypesSqlDbType.VARCHAR, 0)]
        private string private_sCaisse = "";

        /// <summary>
        /// Has no column attribute and no setter, and bActiviteAValider only reads it. Any change
        /// therefore comes from code in this assembly writing the field directly, and such writes
        /// do not pass through AjouteHistoriqueModification.
        /// </summary>
        internal bool _bActiviteAValider = false;
        public BRIDATOEnrActivite() : base()
        {
        }

        /// <summary>
        /// Names BRIDATOTableActivite as this record's table type, the counterpart of a table's
        /// getTypeEnregistrement.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableActivite);
        }

        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        public long idId
        {
            get { return this.private_idId; }
            // Every property here follows this pattern. An equal value is ignored, so reassigning
            // the current id records no history. A different value is stored, and the name of its
            // backing field, private_idId, is passed to AjouteHistoriqueModification.
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public BRIDATOEnrEmploye oEmploye
        {
            get { return this.private_oEmploye; }
            set
            {
                // Compares with the != operator of BRIDATOEnrEmploye, so assigning the object
                // already held logs nothing. Null is accepted, and it is logged when it differs
                // from the current value.
                if (value != private_oEmploye)
                {
                    private_oEmploye = value;
                    this.AjouteHistoriqueModification("private_oEmploye");
                }
            }
        }

        public int iIdPaie
        {
            get { return this.private_iIdPaie; }
            set
            {
                // Any int is stored; only a change from the current value is logged.
                if (value != private_iIdPaie)
                {
                    private_iIdPaie = value;
                    this.AjouteHistoriqueModification("private_iIdPaie");
                }
            }
        }


        public string sRCoef
        {
            get { return this.private_sRCoef; }
            set
            {

                // Null and empty become "", and text over 100 characters keeps its first 100, so a
                // 120-character value loses its last 20.
                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sRCoef)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);

                    }


                    private_sRCoef = value;
                    this.AjouteHistoriqueModification("private_sRCoef");
                }
            }
        }

        public BRIDATOEnrNature_emploi oNature_emploi
        {
            get { return this.private_oNature_emploi; }
            set
            {
                // Same change check as the other links; the name logged is private_oNature_emploi.
                if (value != private_oNature_emploi)
                {
                    private_oNature_emploi = value;
                    this.AjouteHistoriqueModification("private_oNature_emploi");
                }
            }
        }

        public bool bLignebullValide
        {
            get { return this.private_bLignebullValide; }
            set
            {
                // Setting true and then false logs a change each time, because each assignment
                // differs from the value then held.
                if (value != private_bLignebullValide)
                {
                    private_bLignebullValide = value;
                    this.AjouteHistoriqueModification("private_bLignebullValide");
                }
            }
        }

        public bool bPlanningValide
        {
            get { return this.private_bPlanningValide; }
            set
            {
                if (value != private_bPlanningValide)
                {
                    private_bPlanningValide = value;
                    this.AjouteHistoriqueModification("private_bPlanningValide");
                }
            }
        }

        public bool bHeureEffValide
        {
            get { return this.private_bHeureEffValide; }
            set
            {
                if (value != private_bHeureEffValide)
                {
                    private_bHeureEffValide = value;
                    this.AjouteHistoriqueModification("private_bHeureEffValide");
                }
            }
        }

        public BRIDATOEnrEchelon oEchelon
        {
            get { return this.private_oEchelon; }
            set
            {
                // Replacing the linked step object logs private_oEchelon; assigning the same
                // object does nothing.
                if (value != private_oEchelon)
                {
                    private_oEchelon = value;
                    this.AjouteHistoriqueModification("private_oEchelon");
                }
            }
        }

        public string sIndice1
        {
            get { return this.private_sIndice1; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sIndice1)
                {
                    // Same 20-character cap as sIndice2 and sIndice3, so a 25-character value
                    // keeps its first 20.
                    if (!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0, 20);

                    }


                    private_sIndice1 = value;
                    this.AjouteHistoriqueModification("private_sIndice1");
                }
            }
        }

        public string sIndice2
        {
            get { return this.private_sIndice2; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sIndice2)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0, 20);

                    }


                    private_sIndice2 = value;
                    this.AjouteHistoriqueModification("private_sIndice2");
                }
            }
        }

        public string sIndice3
        {
            get { return this.private_sIndice3; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sIndice3)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 20)
                    {
                        value = value.Substring(0, 20);

                    }


                    private_sIndice3 = value;
                    this.AjouteHistoriqueModification("private_sIndice3");
                }
            }
        }

        public string dDateDebTepa
        {
            get { return this.private_dDateDebTepa; }
            set
            {

                // Null or empty clears the date without validation; any other text must pass
                // BRIDATODate.DateValide in ISO format.
                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_dDateDebTepa)
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        // Throwing before the assignment leaves the old value in place and records
                        // no history, so the caller gets the exception and the field stays
                        // unchanged.
                        throw (new BRIDATOEnrExceptionDateInvalide("Date invalide (Date début période TEPA) "));
                    }

                    private_dDateDebTepa = value;
                    this.AjouteHistoriqueModification("private_dDateDebTepa");
                }
            }
        }

        public string dDateFinTepa
        {
            get { return this.private_dDateFinTepa; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_dDateFinTepa)
                {
                    // Same ISO check as the start date, applied to this value on its own.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        throw (new BRIDATOEnrExceptionDateInvalide("Date invalide (Date fin période TEPA) "));
                    }

                    private_dDateFinTepa = value;
                    this.AjouteHistoriqueModification("private_dDateFinTepa");
                }
            }
        }

        public string dDateEntree
        {
            get { return this.private_dDateEntree; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_dDateEntree)
                {
                    // Entry date uses the same rule: "" clears it, and anything else must be a
                    // valid ISO date or BRIDATOEnrExceptionDateInvalide is thrown.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        throw (new BRIDATOEnrExceptionDateInvalide("Date invalide (Date entree) "));
                    }

                    private_dDateEntree = value;
                    this.AjouteHistoriqueModification("private_dDateEntree");
                }
            }
        }

        public string dDateSortie
        {
            get { return this.private_dDateSortie; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_dDateSortie)
                {
                    // Exit date check; as with the other dates, a rejected value never reaches
                    // AjouteHistoriqueModification.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        throw (new BRIDATOEnrExceptionDateInvalide("Date invalide (Date sortie) "));
                    }

                    private_dDateSortie = value;
                    this.AjouteHistoriqueModification("private_dDateSortie");
                }
            }
        }

        public BRIDATOEnrMotif_es oMotif_esENTREE
        {
            get { return this.private_oMotif_esENTREE; }
            set
            {
                // Kept apart from oMotif_esSORTIE even though both hold BRIDATOEnrMotif_es,
                // because each backs its own foreign key and ACTIVITE column.
                if (value != private_oMotif_esENTREE)
                {
                    private_oMotif_esENTREE = value;
                    this.AjouteHistoriqueModification("private_oMotif_esENTREE");
                }
            }
        }

        public BRIDATOEnrMotif_es oMotif_esSORTIE
        {
            get { return this.private_oMotif_esSORTIE; }
            set
            {
                if (value != private_oMotif_esSORTIE)
                {
                    private_oMotif_esSORTIE = value;
                    this.AjouteHistoriqueModification("private_oMotif_esSORTIE");
                }
            }
        }

        public BRIDATOEnrEtablissement oEtablissement
        {
            get { return this.private_oEtablissement; }
            set
            {
                // Backs the "etablissements" foreign key on ACTIVITE.ETAB_CODE.
                if (value != private_oEtablissement)
                {
                    private_oEtablissement = value;
                    this.AjouteHistoriqueModification("private_oEtablissement");
                }
            }
        }

        public BRIDATOEnrContrat oContrat
        {
            get { return this.private_oContrat; }
            set
            {
                // Backs the "contrats" foreign key on ACTIVITE.CONTRAT_CODE.
                if (value != private_oContrat)
                {
                    private_oContrat = value;
                    this.AjouteHistoriqueModification("private_oContrat");
                }
            }
        }

        public BRIDATOEnrCondition_emploi oCondition_emploi
        {
            get { return this.private_oCondition_emploi; }
            set
            {
                if (value != private_oCondition_emploi)
                {
                    private_oCondition_emploi = value;
                    this.AjouteHistoriqueModification("private_oCondition_emploi");
                }
            }
        }

        public BRIDATOEnrCateg_emploi oCateg_emploi
        {
            get { return this.private_oCateg_emploi; }
            set
            {
                // Backs the "categ_emplois" foreign key on ACTIVITE.CATEG_CODE.
                if (value != private_oCateg_emploi)
                {
                    private_oCateg_emploi = value;
                    this.AjouteHistoriqueModification("private_oCateg_emploi");
                }
            }
        }

        public BRIDATOEnrType_contrat oType_contrat
        {
            get { return this.private_oType_contrat; }
            set
            {
                if (value != private_oType_contrat)
                {
                    private_oType_contrat = value;
                    this.AjouteHistoriqueModification("private_oType_contrat");
                }
            }
        }

        public bool bBloque
        {
            get { return this.private_bBloque; }
            set
            {
                // bBloque stores whichever bool it receives; only an actual change is logged.
                if (value != private_bBloque)
                {
                    private_bBloque = value;
                    this.AjouteHistoriqueModification("private_bBloque");
                }
            }
        }
        public BRIDATOEnrService oService
        {
            get { return this.private_oService; }
            set
            {
                // Backs the "services" foreign key on ACTIVITE.SERVICE_CODE; null is accepted like
                // any other value.
                if (value != private_oService)
                {
                    private_oService = value;
                    this.AjouteHistoriqueModification("private_oService");
                }
            }
        }
        public int iEtat
        {
            get { return this.private_iEtat; }
            set
            {
                // Any int is stored, including negatives.
                if (value != private_iEtat)
                {
                    private_iEtat = value;
                    this.AjouteHistoriqueModification("private_iEtat");
                }
            }
        }
        public bool bTraite
        {
            get { return this.private_bTraite; }
            set
            {
                if (value != private_bTraite)
                {
                    private_bTraite = value;
                    this.AjouteHistoriqueModification("private_bTraite");
                }
            }
        }
        public bool bSortieValide
        {
            get { return this.private_bSortieValide; }
            set
            {
                // The entry and exit validation flags are independent; setting one never touches
                // the other.
                if (value != private_bSortieValide)
                {
                    private_bSortieValide = value;
                    this.AjouteHistoriqueModification("private_bSortieValide");
                }
            }
        }
        public bool bEntreeValide
        {
            get { return this.private_bEntreeValide; }
            set
            {
                if (value != private_bEntreeValide)
                {
                    private_bEntreeValide = value;
                    this.AjouteHistoriqueModification("private_bEntreeValide");
                }
            }
        }

        public string hHeureEntree
        {
            get { return this.private_hHeureEntree; }
            set
            {

                // Null becomes "" here too, so clearing the hour skips the time check.
                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_hHeureEntree)
                {
                    // The entry hour uses the time check instead of the date check. An invalid
                    // time throws BRIDATOEnrExceptionHeureInvalide and the field keeps its old
                    // value.
                    if (!string.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.ISO))
                    {
                        throw (new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure début embauche) "));
                    }

                    private_hHeureEntree = value;
                    this.AjouteHistoriqueModification("private_hHeureEntree");
                }
            }
        }

        public int iEssai
        {
            get { return this.private_iEssai; }
            set
            {
                // iEssai accepts any int and is set separately from dDateFinEssai.
                if (value != private_iEssai)
                {
                    private_iEssai = value;
                    this.AjouteHistoriqueModification("private_iEssai");
                }
            }
        }

        public string dDateFinEssai
        {
            get { return this.private_dDateFinEssai; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_dDateFinEssai)
                {
                    // The VARCHAR column still gets the ISO date check, so non-date text throws
                    // and the old value stays.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO))
                    {
                        throw (new BRIDATOEnrExceptionDateInvalide("Date invalide (Date fin période essai) "));
                    }

                    private_dDateFinEssai = value;
                    this.AjouteHistoriqueModification("private_dDateFinEssai");
                }
            }
        }

        public string sCaisse
        {
            get { return this.private_sCaisse; }
            set
            {

                if (string.IsNullOrEmpty(value))
                { value = ""; }
                if (value != private_sCaisse)
                {
                    // A 35-character value is cut to its first 30 before it is stored and logged.
                    if (!string.IsNullOrEmpty(value) && value.Length > 30)
                    {
                        value = value.Substring(0, 30);

                    }

                    private_sCaisse = value;
                    this.AjouteHistoriqueModification("private_sCaisse");
                }
            }
        }
        /// <summary>
        /// Read-only view of _bActiviteAValider; it is false unless code in this assembly has set
        /// the field.
        /// </summary>
        public bool bActiviteAValider
        {
            get { return _bActiviteAValider; }
        }
    }
}

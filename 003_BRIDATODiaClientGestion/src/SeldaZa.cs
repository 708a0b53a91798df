using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.ComponentModel;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table TVACLIENT
    /// </summary>

        // 'Marque phrase pour pouvoir réactualiser cette région avec le DiaGénérateur

    #region "Table TVACLIENT"

    /// <summary>
    /// Classe BRIDATOEnrTvaclient pour la table TVACLIENT
    /// </summary>
    // Table utilisée
    [BRIDATOAttributTableBdd("TVACLIENT", false)]
    public class BRIDATOEnrTvaclient : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur public sans paramètre
        /// </summary>
        public BRIDATOEnrTvaclient() : base()
        {
        }
        /// <summary>
        /// Indique le ACDhébergeur d'objets de type BRIDATOTable associé à cet enregistrement.
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            // Links this record type to its table class. The table class returns this record type
            // in turn, so the two must be changed together.
            return (typeof(BRIDATOTableTvaclient));
        }
        /// <summary>
        /// Visualiser l'objet
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the primary key TVACLI_CODE.
            return (private_sCode.ToString());
        }
        #region "Spécifique"
        #endregion
        #region "Champs privés"
        /// <summary>
        /// champ private pour la propriété publique sCode
        /// </summary>
        // Rubrique TVACLI_CODE
        // ID primaire Unique
        // Marque phrase
        [BRIDATOAttributRubriqueBdd("TVACLI_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 1, 10)]
        private string private_sCode = "";
        /// <summary>
        /// champ private pour la propriété publique sLibelle
        /// </summary>
        // Rubrique TVACLI_LIBELLE
        // Marque phrase
        [BRIDATOAttributRubriqueBdd("TVACLI_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 1, 50)]
        private string private_sLibelle = "";
        #endregion

        #region "Propriétés publiques"
        /// <summary>
        /// Create la propriété publique sCode
        /// </summary>
        public string sCode
        {
            get
            {
                return private_sCode;
            }
            set
            {
                // A null value is turned into "" before the comparison, so assigning null to a
                // field that holds "" records no modification, and the field never holds null.
                if (String.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCode)
                {
                    // Truncation runs after the change test, so the comparison uses the
                    // untruncated text. If the code is "ABCDEFGHIJ", assigning "ABCDEFGHIJK"
                    // differs, is cut back to "ABCDEFGHIJ" and is still recorded as a modification
                    // even though the stored value is unchanged.
                    if (String.IsNullOrEmpty(value) == false && value.Length > 10) { value = value.Substring(0, 10); }
                    private_sCode = value;
// Marque phrase
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique sLibelle
        /// </summary>
        public string sLibelle
        {
            get
            {
                return private_sLibelle;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sLibelle)
                {
                    // Same order as sCode: the change test runs on the full text and the cut to 50
                    // follows, matching the attribute size of 50.
                    if (String.IsNullOrEmpty(value) == false && value.Length > 50) { value = value.Substring(0, 50); }
                    private_sLibelle = value;
// Marque phrase
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
        #endregion
    }

    #endregion

    #region "Table VENTIL_CLIENT"

    /// <summary>
    /// Classe BRIDATOTableVentil_client statique pour la table VENTIL_CLIENT
    /// </summary>
    // Classe ACDtable utilisée
    // Ne doit etre utilisée qu'à partir d'enregistrements
    internal class BRIDATOTableVentil_client : BRIDATOTable<BRIDATOEnrVentil_client>
    {
        // #Sur classe BRIDATOTable
        // #Constructeur pour les tables non archivables
        public BRIDATOTableVentil_client(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        // #Constructeur pour les tables archivables
        internal BRIDATOTableVentil_client(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }
        // #Fin de la classe BRIDATOTable
        /// <summary>
        /// Retourne le type de l'objet associé à la classe BRIDATOTableventil_client
        /// </summary>
        /// <returns></returns>
        protected override Type getTypeEnregistrement()
        {
            // Must name the record class that declares this class in getTypeBRIDATOTable, as
            // shown here for VENTIL_CLIENT.
            return (typeof(BRIDATOEnrVentil_client));
        }
    }
    /// <summary>
    /// Classe BRIDATOEnrVentil_client pour la table VENTIL_CLIENT
    /// </summary>
    // Table utilisée
    [BRIDATOAttributTableBdd("VENTIL_CLIENT", false)]
    public class BRIDATOEnrVentil_client : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur public sans paramètre
        /// </summary>
        public BRIDATOEnrVentil_client() : base()
        {
        }
        /// <summary>
        /// Indique le ACDhébergeur d'objets de type BRIDATOTable associé à cet enregistrement.
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableVentil_client));
        }
        /// <summary>
        /// Visualiser l'objet
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return (private_sCode.ToString());
        }
        #region "Spécifique"
        #endregion
        #region "Champs privés"
        /// <summary>
        /// champ private pour la propriété publique sCode
        /// </summary>
        // Rubrique VENTCLI_CODE
        // ID primaire Unique
        // Marque phrase
        [BRIDATOAttributRubriqueBdd("VENTCLI_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 1, 10)]
        private string private_sCode = "";
        /// <summary>
        /// champ private pour la propriété publique sLibelle
        /// </summary>
        // Rubrique VENTCLI_LIBELLE
        // Marque phrase
        [BRIDATOAttributRubriqueBdd("VENTCLI_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 1, 50)]
        private string private_sLibelle = "";
        #endregion

        #region "Propriétés publiques"
        /// <summary>
        /// Create la propriété publique sCode
        /// </summary>
        public string sCode
        {
            get
            {
                return private_sCode;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCode)
                {
                    // Truncation follows the change test, as in TVACLIENT, so an 11-character
                    // value whose first 10 characters equal the current code is still recorded as
                    // a change.
                    if (String.IsNullOrEmpty(value) == false && value.Length > 10) { value = value.Substring(0, 10); }
                    private_sCode = value;
// Marque phrase
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique sLibelle
        /// </summary>
        public string sLibelle
        {
            get
            {
                return private_sLibelle;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sLibelle)
                {
                    // The 50-character cut matches the size given in the VENTCLI_LIBELLE
                    // attribute.
                    if (String.IsNullOrEmpty(value) == false && value.Length > 50) { value = value.Substring(0, 50); }
                    private_sLibelle = value;
// Marque phrase
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
        #endregion
    }

    #endregion

    #region "Table VUEIGED"

    /// <summary>
    /// Classe BRIDATOEnrVueiged pour la table VUEIGED
    /// </summary>
    // Table utilisée
    [BRIDATOAttributTableBdd("VUEIGED", false)]
    public class BRIDATOEnrVueiged : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur public sans paramètre
        /// </summary>
        public BRIDATOEnrVueiged() : base()
        {
        }
        /// <summary>
        /// Indique le ACDhébergeur d'objets de type BRIDATOTable associé à cet enregistrement.
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableVueiged));
        }
        /// <summary>
        /// Visualiser l'objet
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the primary key VUEIGED_ID, which is 0 until it is assigned.
            return (private_idId.ToString());
        }
        #region "Spécifique"
        #endregion
        #region "Champs privés"
        /// <summary>
        /// champ private pour la propriété publique idId
        /// </summary>
        // Rubrique VUEIGED_ID
        // ID primaire Unique
        [BRIDATOAttributRubriqueBdd("VUEIGED_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 550, 0)]
        private long private_idId = 0;
        /// <summary>
        /// champ private pour la propriété publique sNom
        /// </summary>
        // Rubrique VUEIGED_NOM
        [BRIDATOAttributRubriqueBdd("VUEIGED_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 550, 100)]
        private string private_sNom = "";
        /// <summary>
        /// champ private pour la propriété publique idArboigedRoot
        /// </summary>
        // Rubrique ARBOIGED_ID_ROOT
        [BRIDATOAttributRubriqueBdd("ARBOIGED_ID_ROOT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 550, 0)]
        private long private_idArboigedRoot = 0;
        /// <summary>
        /// champ private pour la propriété publique bDefaut
        /// </summary>
        // Rubrique VUEIGED_B_DEFAUT
        [BRIDATOAttributRubriqueBdd("VUEIGED_B_DEFAUT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 550, 0)]
        private bool private_bDefaut = false;
        #endregion

        #region "Propriétés publiques"
        /// <summary>
        /// Create la propriété publique idId
        /// </summary>
        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // The change test keeps the history free of assignments that repeat the current
                // value. Setting 0 on a new record records nothing.
                if (value != private_idId)
                {
                    private_idId = value;
                    // The name passed to the history is the private field's name, not the
                    // property's.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique sNom
        /// </summary>
        public string sNom
        {
            get
            {
                return private_sNom;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sNom)
                {
                    // The 100-character cut matches the size given in the VUEIGED_NOM attribute.
                    if (String.IsNullOrEmpty(value) == false && value.Length > 100) { value = value.Substring(0, 100); }
                    private_sNom = value;
                    AjouteHistoriqueModification("private_sNom");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique idArboigedRoot
        /// </summary>
        public long idArboigedRoot
        {
            get
            {
                return private_idArboigedRoot;
            }
            set
            {
                if (value != private_idArboigedRoot)
                {
                    private_idArboigedRoot = value;
                    AjouteHistoriqueModification("private_idArboigedRoot");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique bDefaut
        /// </summary>
        public bool bDefaut
        {
            get
            {
                return private_bDefaut;
            }
            set
            {
                if (value != private_bDefaut)
                {
                    private_bDefaut = value;
                    AjouteHistoriqueModification("private_bDefaut");
                }
            }
        }
        #endregion
    }

    #endregion

    #region "Table WEBLOG"

    /// <summary>
    /// Classe BRIDATOEnrWeblog pour la table WEBLOG
    /// </summary>
    // Table utilisée
    [BRIDATOAttributTableBdd("WEBLOG", false)]
    public class BRIDATOEnrWeblog : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur public sans paramètre
        /// </summary>
        public BRIDATOEnrWeblog() : base()
        {
        }
        /// <summary>
        /// Indique le ACDhébergeur d'objets de type BRIDATOTable associé à cet enregistrement.
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableWeblog));
        }
        /// <summary>
        /// Visualiser l'objet
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return (private_idId.ToString());
        }
        #region "Spécifique"
        #endregion
        #region "Champs privés"
        /// <summary>
        /// champ private pour la propriété publique idId
        /// </summary>
        // Rubrique WLOG_ID
        // ID primaire Unique
        [BRIDATOAttributRubriqueBdd("WLOG_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 457, 0)]
        private long private_idId = 0;
        /// <summary>
        /// champ private pour la propriété publique timestpTimestp
        /// </summary>
        // Rubrique WLOG_TIMESTP
        [BRIDATOAttributRubriqueBdd("WLOG_TIMESTP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.CURRENT_TIMESTAMP, true, false, 457, 0)]
        private DateTime private_timestpTimestp;
        /// <summary>
        /// champ private pour la propriété publique sUuid
        /// </summary>
        // Rubrique WLOG_UUID
        [BRIDATOAttributRubriqueBdd("WLOG_UUID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 457, 100)]
        private string private_sUuid = "";
        /// <summary>
        /// champ private pour la propriété publique iMetier
        /// </summary>
        // Rubrique WLOG_METIER
        [BRIDATOAttributRubriqueBdd("WLOG_METIER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 457, 0)]
        private int private_iMetier = 0;
        /// <summary>
        /// champ private pour la propriété publique iClasse
        /// </summary>
        // Rubrique WLOG_CLASSE
        [BRIDATOAttributRubriqueBdd("WLOG_CLASSE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 457, 0)]
        private int private_iClasse = 0;
        /// <summary>
        /// champ private pour la propriété publique sMsg
        /// </summary>
        // Rubrique WLOG_MSG
        [BRIDATOAttributRubriqueBdd("WLOG_MSG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 457, 65536)]
        private string private_sMsg = "";
        #endregion

        #region "Propriétés publiques"
        /// <summary>
        /// Create la propriété publique idId
        /// </summary>
        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique timestpTimestp
        /// </summary>
        public DateTime timestpTimestp
        {
            get
            {
                return private_timestpTimestp;
            }
            set
            {
                // The field has no initializer, so it starts at DateTime.MinValue. Assigning that
                // value to a new record records no modification.
                if (value != private_timestpTimestp)
                {
                    private_timestpTimestp = value;
                    AjouteHistoriqueModification("private_timestpTimestp");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique sUuid
        /// </summary>
        public string sUuid
        {
            get
            {
                return private_sUuid;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sUuid)
                {
                    if (String.IsNullOrEmpty(value) == false && value.Length > 100) { value = value.Substring(0, 100); }
                    private_sUuid = value;
                    AjouteHistoriqueModification("private_sUuid");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique iMetier
        /// </summary>
        public int iMetier
        {
            get
            {
                return private_iMetier;
            }
            set
            {
                if (value != private_iMetier)
                {
                    private_iMetier = value;
                    AjouteHistoriqueModification("private_iMetier");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique iClasse
        /// </summary>
        public int iClasse
        {
            get
            {
                return private_iClasse;
            }
            set
            {
                if (value != private_iClasse)
                {
                    private_iClasse = value;
                    AjouteHistoriqueModification("private_iClasse");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique sMsg
        /// </summary>
        public string sMsg
        {
            get
            {
                return private_sMsg;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sMsg)
                {
                    // The 65536-character cut matches the size given in the WLOG_MSG attribute.
                    // Longer messages are silently cut, not rejected.
                    if (String.IsNullOrEmpty(value) == false && value.Length > 65536) { value = value.Substring(0, 65536); }
                    private_sMsg = value;
                    AjouteHistoriqueModification("private_sMsg");
                }
            }
        }
        #endregion
    }

    #endregion

    #region "Table WEBUSER_ADRESSE"

    /// <summary>
    /// Classe BRIDATOEnrWebuser_adresse pour la table WEBUSER_ADRESSE
    /// </summary>
    // Table utilisée
    [BRIDATOAttributTableBdd("WEBUSER_ADRESSE", false)]
    public class BRIDATOEnrWebuser_adresse : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur public sans paramètre
        /// </summary>
        public BRIDATOEnrWebuser_adresse() : base()
        {
        }
        /// <summary>
        /// Indique le ACDhébergeur d'objets de type BRIDATOTable associé à cet enregistrement.
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableWebuser_adresse));
        }
        /// <summary>
        /// Visualiser l'objet
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the primary key WUSER_ADRESSE_ID.
            return (private_id.ToString());
        }
        #region "Spécifique"
        #region Options Wuser_type
 /// <summary>
 /// The values are distinct powers of two so they can be combined in WUSER_BTM_TYPE. For example,
 /// Administrateur plus Salarie is stored as 1 + 4 = 5. None (0) is the empty set of flags.
 /// </summary>
 public enum EnumWuserType
        {
            [Description("Aucune Valeur")]
            None = 0,

            [Description("Webuser de type Administrateur")]
            Administrateur = 1,
            [Description("Webuser de type Employé")]
            Employe = 2,
            [Description("Webuser de type Salarié")]
            Salarie = 4,
            [Description("Webuser de type Invité")]
            Guest = 8,
            [Description("Webuser de type Collaborateur expert")]
            CollaborateurExpert = 16,
            [Description("Webuser de type Administrateur")]
            ADMINISTRATEUR = Administrateur,
            [Description("Webuser de type Administrateur")]
            Admin = Administrateur,
            [Description("Webuser de type Salarié")]
            SALARIE = Salarie
        }

        /// <summary>
        /// Tests one flag in the stored mask. The int is cast to the enum only for the mask helper,
        /// and the stored value itself is not changed.
        /// </summary>
        public bool isOptionWuserType(EnumWuserType myenum)
        {
            return (BRIDATOBitMask.IsSet((EnumWuserType)WuserBtmType, myenum));
        }

        /// <summary>
        /// The flag is applied to a local copy and written back through WuserBtmType, so history is
        /// recorded only when the mask actually changes. Adding a flag that is already set leaves
        /// the value equal and records nothing.
        /// </summary>
        public void addOptionWuserType(EnumWuserType myenum)
        {
            EnumWuserType eType = (EnumWuserType)WuserBtmType;
            BRIDATOBitMask.Set(ref eType, myenum);
            WuserBtmType = (int)eType;
        }

        /// <summary>
        /// Works like addOptionWuserType. Removing a flag that is not set leaves the mask equal, so
        /// no modification is recorded.
        /// </summary>
        public void delOptionWuserType(EnumWuserType myenum)
        {
            EnumWuserType eType = (EnumWuserType)WuserBtmType;
            BRIDATOBitMask.Unset(ref eType, myenum);
            WuserBtmType = (int)eType;
        }

        #endregion
        #endregion
        #region "Champs privés"
        /// <summary>
        /// champ private pour la propriété publique id
        /// </summary>
        // Rubrique WUSER_ADRESSE_ID
        // ID primaire Unique
        [BRIDATOAttributRubriqueBdd("WUSER_ADRESSE_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 0)]
        private long private_id = 0;
        /// <summary>
        /// champ private pour la propriété publique oWebuser_isuite
        /// </summary>
        // Rubrique WEBUSER_ISUITE.WUSER_ID
        // Cle externe vers Table WEBUSER_ISUITE
        [BRIDATOAttributCleExterneBdd("webuser_isuites", "WEBUSER_ADRESSE.WUSER_ID", "WEBUSER_ISUITE.WUSER_ID", 1, 500)]
        private BRIDATOEnrWebuser_isuite private_oWebuser_isuite = null;
        /// <summary>
        /// champ private pour la propriété publique idAdr
        /// </summary>
        // Rubrique ADR_ID
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 0)]
        private long private_idAdr = 0;
        /// <summary>
        /// champ private pour la propriété publique WuserBtmType
        /// </summary>
        // Rubrique WUSER_BTM_TYPE
        [BRIDATOAttributRubriqueBdd("WUSER_BTM_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 700, 0)]
        private int private_WuserBtmType = 0;
        #endregion

        #region "Propriétés publiques"
        /// <summary>
        /// Create la propriété publique id
        /// </summary>
        public long id
        {
            get
            {
                return private_id;
            }
            set
            {
                if (value != private_id)
                {
                    private_id = value;
                    AjouteHistoriqueModification("private_id");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique oWebuser_isuite
        /// </summary>
        public BRIDATOEnrWebuser_isuite oWebuser_isuite
        {
            get
            {
                return private_oWebuser_isuite;
            }
            set
            {
                // The comparison is by reference. Assigning a different instance holding the same
                // data records a change, while re-assigning the same instance records none.
                if (!Object.ReferenceEquals(value, private_oWebuser_isuite))
                {
                    private_oWebuser_isuite = value;
                    AjouteHistoriqueModification("private_oWebuser_isuite");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique idAdr
        /// </summary>
        public long idAdr
        {
            get
            {
                return private_idAdr;
            }
            set
            {
                if (value != private_idAdr)
                {
                    private_idAdr = value;
                    AjouteHistoriqueModification("private_idAdr");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique WuserBtmType
        /// </summary>
        private int WuserBtmType
        {
            // The property is private, so outside code changes the mask only through the add and
            // delete option methods.
            get
            {
                return private_WuserBtmType;
            }
            set
            {
                if (value != private_WuserBtmType)
                {
                    private_WuserBtmType = value;
                    AjouteHistoriqueModification("private_WuserBtmType");
                }
            }
        }
        #endregion
    }

    #endregion

    #region "Table WEBUSER_ARBOGED"

    /// <summary>
    /// Classe BRIDATOEnrWebuser_arboged pour la table WEBUSER_ARBOGED
    /// </summary>
    // Table utilisée
    [BRIDATOAttributTableBdd("WEBUSER_ARBOGED", false)]
    public class BRIDATOEnrWebuser_arboged : BRIDATOEnr
    {
        /// <summary>
        /// Constructeur public sans paramètre
        /// </summary>
        public BRIDATOEnrWebuser_arboged() : base()
        {
        }
        /// <summary>
        /// Indique le ACDhébergeur d'objets de type BRIDATOTable associé à cet enregistrement.
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableWebuser_arboged));
        }
        /// <summary>
        /// Visualiser l'objet
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows the primary key WUSER_ARBOGED_ID.
            return (private_idWuserArboged.ToString());
        }
        #region "Spécifique"
        #endregion
        #region "Champs privés"
        /// <summary>
        /// champ private pour la propriété publique idWuserArboged
        /// </summary>
        // Rubrique WUSER_ARBOGED_ID
        // ID primaire Unique
        [BRIDATOAttributRubriqueBdd("WUSER_ARBOGED_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 221, 0)]
        private long private_idWuserArboged = 0;
        /// <summary>
        /// champ private pour la propriété publique oWebuser_isuite
        /// </summary>
        // Rubrique WEBUSER_ISUITE.WUSER_ID
        // Cle externe vers Table WEBUSER_ISUITE
        [BRIDATOAttributCleExterneBdd("webuser_isuites", "WEBUSER_ARBOGED.WUSER_ID", "WEBUSER_ISUITE.WUSER_ID", 0, 220)]
        private BRIDATOEnrWebuser_isuite private_oWebuser_isuite = null;
        /// <summary>
        /// champ private pour la propriété publique idArboged
        /// </summary>
        // Rubrique ARBOGED_ID
        [BRIDATOAttributRubriqueBdd("ARBOGED_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 220, 0)]
        private long private_idArboged = 0;
        /// <summary>
        /// champ private pour la propriété publique idWuserAdresse
        /// </summary>
        // Rubrique WUSER_ADRESSE_ID
        [BRIDATOAttributRubriqueBdd("WUSER_ADRESSE_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 500, 0)]
        private long private_idWuserAdresse = 0;
        #endregion

        #region "Propriétés publiques"
        /// <summary>
        /// Create la propriété publique idWuserArboged
        /// </summary>
        public long idWuserArboged
        {
            get
            {
                return private_idWuserArboged;
            }
            set
            {
                if (value != private_idWuserArboged)
                {
                    private_idWuserArboged = value;
                    AjouteHistoriqueModification("private_idWuserArboged");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique oWebuser_isuite
        /// </summary>
        public BRIDATOEnrWebuser_isuite oWebuser_isuite
        {
            get
            {
                return private_oWebuser_isuite;
            }
            set
            {
                // The comparison is by reference, as in WEBUSER_ADRESSE. A new instance with
                // identical content still counts as a modification.
                if (!Object.ReferenceEquals(value, private_oWebuser_isuite))
                {
                    private_oWebuser_isuite = value;
                    AjouteHistoriqueModification("private_oWebuser_isuite");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique idArboged
        /// </summary>
        public long idArboged
        {
            get
            {
                return private_idArboged;
            }
            set
            {
                if (value != private_idArboged)
                {
                    private_idArboged = value;
                    AjouteHistoriqueModification("private_idArboged");
                }
            }
        }
        /// <summary>
        /// Create la propriété publique idWuserAdresse
        /// </summary>
        public long idWuserAdresse
        {
            get
            {
                return private_idWuserAdresse;
            }
            set
            {
                if (value != private_idWuserAdresse)
                {
                    private_idWuserAdresse = value;
                    AjouteHistoriqueModification("private_idWuserAdresse");
                }
            }
        }
        #endregion
    }

    #endregion

}

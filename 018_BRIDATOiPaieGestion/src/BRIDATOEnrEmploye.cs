/*
 * Provides an internal table for EMPLOYE and the record class it loads. The table can fetch one
 * employee by id or by payroll code, fetch employees by email, count all rows or the rows with an
 * empty payroll code, and delete a record. Its lookup arrays read linked title, country and
 * family-situation rows through getArrayTableLie, under the same keys that the record's
 * foreign-key attributes declare. The query helpers that filter by text run
 * SQLSelectEnregistrements and then read the table's enregistrements field that the select fills.
 * Saving through the override checks the mandatory fields before setting the EMP_B_MODIFIE flag
 * and calling the base save, while the non-blocking variant skips the checks.
 */
using System;
using BRIDATO.Util;
using BRIDATO.SQL;
using System.Linq;

/// <summary>
/// Enregistrement de la table EMPLOYE
/// </summary>
namespace BRIDATO.iPaie.Gestion 
{
	/// <summary>
	/// Table des BRIDATOEnrEmploye
	/// </summary>
	internal class BRIDATOTableEmploye : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrEmploye> 
	{
        /// <summary>
        /// Constructeur sur une connexion
        /// </summary>
        public BRIDATOTableEmploye(BRIDATOBddCnx bddcnx) : base (bddcnx, false) { }
        /// <summary>
        /// Constructeur avec prise en compte de l'archive
        /// </summary>
        internal BRIDATOTableEmploye(BRIDATOBddCnx bddcnx, bool barchive = false) : base (bddcnx, barchive) { }
        /// <summary>
        /// Type des enregistrements de la table
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // This is paired with getTypeBRIDATOTable in BRIDATOEnrEmploye. Each class names the
            // other, so both returns change together.
            return typeof(BRIDATOEnrEmploye);
        }
        /// <summary>
        /// Retourne tous les titres (pour les combobox)
        /// </summary>
        public BRIDATOEnrTitre[] titres { get { return this.getArrayTableLie("titres").Cast<BRIDATOEnrTitre>().ToArray(); } }
        // Retourne tous les pays (pour les combobox)
        public BRIDATOEnrPays[] paysADR { get { return this.getArrayTableLie("paysADR").Cast<BRIDATOEnrPays>().ToArray(); } }
        // Retourne tous les pays (pour les combobox)
        public BRIDATOEnrPays[] paysNAISSANCE { get { return this.getArrayTableLie("paysNAISSANCE").Cast<BRIDATOEnrPays>().ToArray(); } }
        // Retourne tous les pays (pour les combobox)
        public BRIDATOEnrPays[] paysNATIONALITE { get { return this.getArrayTableLie("paysNATIONALITE").Cast<BRIDATOEnrPays>().ToArray(); } }
        /// <summary>
        /// Retourne toutes les situations familliales (pour les combobox)
        /// </summary>
        public BRIDATOEnrSituationfam[] situationfams { get { return this.getArrayTableLie("situationfams").Cast<BRIDATOEnrSituationfam>().ToArray(); } }
        /// <summary>
        /// Récupère un employé en base de donnée en fonction de son identifiant
        /// </summary>
        /// <param name="empId">L'identifant de l'employé</param>
        /// <returns>Null si l'objet est introuvable, un objet BRIDATOEnrEmploye si l'objet est trouvé</returns>
        public BRIDATOEnrEmploye recupEmploye(long empId)
        {
            // Looks up the row by the given id through SelectUnEnregistrement. Whatever comes
            // back, a record or null, is passed on unchanged.
            BRIDATOEnrEmploye ret = this.SelectUnEnregistrement(empId);
            if (ret != null)
                return ret;
            return null;
        }
        /// <summary>
        /// Récupère un employé en base de donnée en fonction de son code_paie
        /// </summary>
        /// <param name="empCodePaie">Le code_paie de l'employé</param>
        /// <returns>Null si l'objet est introuvable, un objet BRIDATOEnrEmploye si l'objet est trouvé</returns>
        public BRIDATOEnrEmploye recupEmploye(string empCodePaie)
        {
            // Filters on emp_code_paie with the value wrapped by outilSQL.Quote. The select fills
            // this.enregistrements, which the next line reads, so it has to run first.
            this.SQLSelectEnregistrements("emp_code_paie = " + outilSQL.Quote(empCodePaie), "", "");
            // Only exactly one match is returned. No match and several matches both yield null, so
            // searching "" when two employees have an empty payroll code returns null.
            if (this.enregistrements.Length == 1)
            {
                return this.enregistrements[0];
            }
            // Reached when the filter matched zero rows or more than one row.
            return null;
        }

        public BRIDATOEnrEmploye[] RecupererEmployes(string email)
        {
            // Unlike recupEmploye(string), this returns every record the email filter selected,
            // read from enregistrements right after the select.
            this.SQLSelectEnregistrements("EMP_EMAIL=" + outilSQL.Quote(email), "", "");
            return this.enregistrements;
        }
        /// <summary>
        /// Récupère le nombre total des employés en base de données
        /// </summary>
        /// <returns>Le nombre d'employé inscrit en base de donnée</returns>
        public long recupNbEmployes()
        {
            // An empty filter counts every row of the table.
            return this.SQLCompte("");
        }
        /// <summary>
        /// Récupère le nombre total des nouveaux employés en base de données
        /// </summary>
        /// <returns>Le nombre d'employé inscrit en base de donnée</returns>
        public long recupNbNewEmployes()
        {
            // Counts the rows whose EMP_CODE_PAIE is exactly "", which is what the sCodePaie
            // setter stores when it is given null or "".
            return this.SQLCompte("EMP_CODE_PAIE=''");
        }
        /// <summary>
        /// Supprime un employé en base de donnée
        /// </summary>
        /// <param name="emp">L'employé a supprimer</param>
        /// <returns>True: l'employé a été supprimé, False sinon</returns>
        public bool supprimeEmployé(BRIDATOEnrEmploye emp)
        {
            // Hands the record to DeleteEnregistrement and returns its result as is.
            return this.DeleteEnregistrement(emp);
        }

        /// <summary>
        /// The checks run in this order, and the first one that fails throws BRIDATOException, so a
        /// record missing any of these fields never reaches the base save.
        /// </summary>
        public override BRIDATOEnrEmploye SauvegardeEnregistrement(BRIDATOEnrEmploye employe)
        {
            // The title must be present and must have a non-empty code, so a title object whose
            // sCode is "" is rejected as missing.
            if (employe.oTitre == null || string.IsNullOrEmpty(employe.oTitre.sCode))
                throw new BRIDATOException("Un titre est obligatoire.");
            if (string.IsNullOrEmpty(employe.sNom))
                throw new BRIDATOException("Un nom est obligatoire.");
            if (string.IsNullOrEmpty(employe.sPrenom))
                throw new BRIDATOException("Un prénom est obligatoire.");
            // The birth department is required even though the setter only caps its length.
            if (string.IsNullOrEmpty(employe.sDeptNaiss))
                throw new BRIDATOException("Un département de naissance est obligatoire.");
            // Only the presence of the birth date is checked here. Its content is a string that
            // the setter cuts to 8 characters.
            if (string.IsNullOrEmpty( employe.sDateNaiss))
                throw new BRIDATOException("Une date de naissance est obligatoire.");
            // Only the first address line is required. sAdr2 and sAdr3 may stay empty.
            if (string.IsNullOrEmpty(employe.sAdr1))
                throw new BRIDATOException("Une adresse est obligatoire.");

            // For a record loaded from the database and changed since, according to the gestionEnr
            // flags, this raises EMP_B_MODIFIE so the flag is saved with the row. It goes through
            // the bModifie setter, which logs private_bModifie only when the flag was false
            // before.
            if (employe.gestionEnr.bFromBDD && employe.gestionEnr.bModifie)
                employe.bModifie = true;
            // Calls the base save once every check above has passed.
            return base.SauvegardeEnregistrement(employe);
        }
        /// <summary>
        /// Applies the same flag handling as SauvegardeEnregistrement but none of the
        /// mandatory-field checks, so a record with a missing name or address still reaches the
        /// base save.
        /// </summary>
        public BRIDATOEnrEmploye SauvegardeEnregistrementNonBloquant(BRIDATOEnrEmploye employe)
        {
            if (employe.gestionEnr.bFromBDD && employe.gestionEnr.bModifie)
                employe.bModifie = true;
            // Names base explicitly, which bypasses the validating override above. Calling
            // this.SauvegardeEnregistrement instead would bring the checks back.
            return base.SauvegardeEnregistrement(employe);
        }
    }
    /// <summary>
    /// Enregistrement EMPLOYE 
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("EMPLOYE", false, false)]
    public class BRIDATOEnrEmploye : BRIDATO.SQL.BRIDATOEnr
	{
		/// <summary>
		/// Enfant de cet employé
		/// </summary>
		public BRIDATOEnrEnfant[] enfants;
		/// <summary>
		/// Activités de cet employé
		/// </summary>
		public BRIDATOEnrActivite[] activites;
		#region Champs de la table EMPLOYE

		/// <summary>
		/// ToString returns this field. Its setter has no range check.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 5, 0)]
		private long private_idId;
		/// <summary>
		/// Backs sCodePaie. An empty value here is what recupNbNewEmployes counts.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_CODE_PAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sCodePaie = "";
		/// <summary>
		/// The first argument, "titres", is the key that the table's titres property passes to
		/// getArrayTableLie. The other two arguments name the EMPLOYE column and the TITRE column
		/// it matches.
		/// </summary>
		[BRIDATOAttributCleExterneBdd("titres", "EMPLOYE.TITRE_CODE", "TITRE.TITRE_CODE", 0, 13)]
		private BRIDATOEnrTitre private_oTitre = null;
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sNom = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_PRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sPrenom = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_NOM_NAISSANCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sNomNaissance = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_ADR1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sAdr1 = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_ADR2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sAdr2 = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_ADR3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sAdr3 = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_CP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sCp = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_VILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sVille = "";
		/// <summary>
		/// The three country links all target PAYS.PAYS_CODE, but each uses its own key (paysADR,
		/// paysNAISSANCE, paysNATIONALITE), matching the table property of the same name.
		/// </summary>
		[BRIDATOAttributCleExterneBdd("paysADR", "EMPLOYE.PAYS_CODE_ADR", "PAYS.PAYS_CODE", 0, 5)]
		private BRIDATOEnrPays private_oPaysADR = null;
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_TEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sTel = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_DATE_NAISS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sDateNaiss = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_LIEU_NAISS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sLieuNaiss = "";
		[BRIDATOAttributCleExterneBdd("paysNAISSANCE", "EMPLOYE.PAYS_CODE_NAISSANCE", "PAYS.PAYS_CODE", 0, 13)]
		private BRIDATOEnrPays private_oPaysNAISSANCE = null;
		[BRIDATOAttributCleExterneBdd("paysNATIONALITE", "EMPLOYE.PAYS_CODE_NATIONALITE", "PAYS.PAYS_CODE", 0, 13)]
		private BRIDATOEnrPays private_oPaysNATIONALITE = null;
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_NUM_SECU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sNumSecu = "";
		/// <summary>
		/// The key "situationfams" matches the table's situationfams property, which reads the
		/// linked rows for this field.
		/// </summary>
		[BRIDATOAttributCleExterneBdd("situationfams", "EMPLOYE.SITFAM_CODE", "SITUATIONFAM.SITFAM_CODE", 0, 13)]
		private BRIDATOEnrSituationfam private_oSituationfam = null;
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_MEMO_COMMENTAIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 20, 0)]
		private string private_sCommentaire = "";
		/// <summary>
		/// Backs bModifie, which both save methods of the table set to true for changed database
		/// records.
		/// </summary>
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_B_MODIFIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private bool private_bModifie = false;
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_EMAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sEmail = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_RIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 10, 0)]
		private string private_sRib = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_BIC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 10, 0)]
		private string private_sBic = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_IBAN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 10, 0)]
		private string private_sIban = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_DOMBANQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 10, 0)]
		private string private_sDombanque = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_REGLEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 10, 0)]
		private string private_sReglement = "";
		[BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EMP_DEPT_NAISS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst._SQLNULL, true, false, 13, 0)]
		private string private_sDeptNaiss = "";
		#endregion

		#region Constructeur de BRIDATOEnrEmploye
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public BRIDATOEnrEmploye() : base()
		{
		}
		#endregion

		/// <summary>
		/// Type de la table associée
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableEmploye);
		}

		/// <summary>
		/// Représentation texte : l'identifiant
		/// </summary>
		public override string ToString()
		{
			// The text form is the numeric id, so a record whose id was never set shows "0".
			return this.private_idId.ToString();
		}

		#region Accesseurs sur la table EMPLOYE

		#region idId [EMP_ID]
		/// <summary>
		/// Accesseur idId
		/// </summary>

		public long idId
		{
			get { return this.private_idId; }
			set
			{
				{
					// Any long, including 0 or a negative value, is stored and logged as long as
					// it differs from the current id.
					if (value != this.private_idId)
					{
						this.private_idId = value;
						this.AjouteHistoriqueModification("private_idId");
						}
					}
			}
		}
		#endregion

		#region sCodePaie [EMP_CODE_PAIE]
		/// <summary>
		/// Accesseur sCodePaie
		/// </summary>

		public string sCodePaie
		{
			get { return this.private_sCodePaie; }
			set
			{
				{
					// Null becomes "" before the comparison, so null and "" are the same payroll
					// code and switching between them logs nothing.
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sCodePaie)
					{
						// The payroll code is capped at 20 characters. Since the cap follows the
						// inequality test, a longer value with the same first 20 characters as the
						// current code is still stored and logged.
						if (!string.IsNullOrEmpty(value) && (value.Length > 20))
							{ value = value.Substring(0, 20); }
						this.private_sCodePaie = value;
						// The string names the backing field and has to match private_sCodePaie if
						// that field is renamed.
						this.AjouteHistoriqueModification("private_sCodePaie");
						}
					}
			}
		}
		#endregion

		#region oTitre_sCode [EMP_TITRE_CODE]
		/// <summary>
		/// Accesseur oTitre
		/// </summary>

		public BRIDATOEnrTitre oTitre
		{
			get { return this.private_oTitre; }
			set
			{
				{
					// A null title is accepted here. Only SauvegardeEnregistrement rejects a
					// missing title.
					if (value != this.private_oTitre)
					{
						this.private_oTitre = value;
						this.AjouteHistoriqueModification("private_oTitre");
						}
					}
			}
		}
		#endregion

		#region sNom [EMP_NOM]
		/// <summary>
		/// Accesseur sNom
		/// </summary>

		public string sNom
		{
			get { return this.private_sNom; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sNom)
					{
						// The surname is capped at 80 characters, so an 85-character input keeps
						// its first 80.
						if (!string.IsNullOrEmpty(value) && (value.Length > 80))
							{ value = value.Substring(0, 80); }
						this.private_sNom = value;
						this.AjouteHistoriqueModification("private_sNom");
						}
					}
			}
		}
		#endregion

		#region sPrenom [EMP_PRENOM]
		/// <summary>
		/// Accesseur sPrenom
		/// </summary>

		public string sPrenom
		{
			get { return this.private_sPrenom; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sPrenom)
					{
						// The first name is capped at 50 characters. It is required at save.
						if (!string.IsNullOrEmpty(value) && (value.Length > 50))
							{ value = value.Substring(0, 50); }
						this.private_sPrenom = value;
						this.AjouteHistoriqueModification("private_sPrenom");
						}
					}
			}
		}
		#endregion

		#region sNomNaissance [EMP_NOM_NAISSANCE]
		/// <summary>
		/// Accesseur sNomNaissance
		/// </summary>

		public string sNomNaissance
		{
			get { return this.private_sNomNaissance; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sNomNaissance)
					{
						// The birth name is capped at 100 characters and is optional at save.
						if (!string.IsNullOrEmpty(value) && (value.Length > 100))
							{ value = value.Substring(0, 100); }
						this.private_sNomNaissance = value;
						this.AjouteHistoriqueModification("private_sNomNaissance");
						}
					}
			}
		}
		#endregion

		#region sAdr1 [EMP_ADR1]
		/// <summary>
		/// Accesseur sAdr1
		/// </summary>

		public string sAdr1
		{
			get { return this.private_sAdr1; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sAdr1)
					{
						// The first address line is capped at 40 characters. It is the only
						// address line required at save.
						if (!string.IsNullOrEmpty(value) && (value.Length > 40))
							{ value = value.Substring(0, 40); }
						this.private_sAdr1 = value;
						this.AjouteHistoriqueModification("private_sAdr1");
						}
					}
			}
		}
		#endregion

		#region sAdr2 [EMP_ADR2]
		/// <summary>
		/// Accesseur sAdr2
		/// </summary>

		public string sAdr2
		{
			get { return this.private_sAdr2; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sAdr2)
					{
						// The second address line shares the 40-character cap and is optional.
						if (!string.IsNullOrEmpty(value) && (value.Length > 40))
							{ value = value.Substring(0, 40); }
						this.private_sAdr2 = value;
						this.AjouteHistoriqueModification("private_sAdr2");
						}
					}
			}
		}
		#endregion

		#region sAdr3 [EMP_ADR3]
		/// <summary>
		/// Accesseur sAdr3
		/// </summary>

		public string sAdr3
		{
			get { return this.private_sAdr3; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sAdr3)
					{
						// The third address line shares the 40-character cap and is optional.
						if (!string.IsNullOrEmpty(value) && (value.Length > 40))
							{ value = value.Substring(0, 40); }
						this.private_sAdr3 = value;
						this.AjouteHistoriqueModification("private_sAdr3");
						}
					}
			}
		}
		#endregion

		#region sCp [EMP_CP]
		/// <summary>
		/// Accesseur sCp
		/// </summary>

		public string sCp
		{
			get { return this.private_sCp; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sCp)
					{
						// The postal code is capped at 10 characters, so a 12-character input
						// keeps its first 10.
						if (!string.IsNullOrEmpty(value) && (value.Length > 10))
							{ value = value.Substring(0, 10); }
						this.private_sCp = value;
						this.AjouteHistoriqueModification("private_sCp");
						}
					}
			}
		}
		#endregion

		#region sVille [EMP_VILLE]
		/// <summary>
		/// Accesseur sVille
		/// </summary>

		public string sVille
		{
			get { return this.private_sVille; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sVille)
					{
						// The city is capped at 40 characters.
						if (!string.IsNullOrEmpty(value) && (value.Length > 40))
							{ value = value.Substring(0, 40); }
						this.private_sVille = value;
						this.AjouteHistoriqueModification("private_sVille");
						}
					}
			}
		}
		#endregion

		#region oPaysADR_sCode [EMP_PAYS_CODE_ADR]
		/// <summary>
		/// Accesseur oPaysADR
		/// </summary>

		public BRIDATOEnrPays oPaysADR
		{
			get { return this.private_oPaysADR; }
			set
			{
				{
					// A null country is accepted, and no save path checks the country links.
					if (value != this.private_oPaysADR)
					{
						this.private_oPaysADR = value;
						this.AjouteHistoriqueModification("private_oPaysADR");
						}
					}
			}
		}
		#endregion

		#region sTel [EMP_TEL]
		/// <summary>
		/// Accesseur sTel
		/// </summary>

		public string sTel
		{
			get { return this.private_sTel; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sTel)
					{
						// The phone number is capped at 20 characters.
						if (!string.IsNullOrEmpty(value) && (value.Length > 20))
							{ value = value.Substring(0, 20); }
						this.private_sTel = value;
						this.AjouteHistoriqueModification("private_sTel");
						}
					}
			}
		}
		#endregion

		#region sDateNaiss [EMP_DATE_NAISS]
		/// <summary>
		/// Accesseur sDateNaiss
		/// </summary>

		public string sDateNaiss
		{
			get { return this.private_sDateNaiss; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sDateNaiss)
					{
						// The birth date string is capped at 8 characters, so a 10-character input
						// keeps only its first 8, and no format is enforced.
						if (!string.IsNullOrEmpty(value) && (value.Length > 8))
							{ value = value.Substring(0, 8); }
						this.private_sDateNaiss = value;
						this.AjouteHistoriqueModification("private_sDateNaiss");
						}
					}
			}
		}
		#endregion

		#region sLieuNaiss [EMP_LIEU_NAISS]
		/// <summary>
		/// Accesseur sLieuNaiss
		/// </summary>

		public string sLieuNaiss
		{
			get { return this.private_sLieuNaiss; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sLieuNaiss)
					{
						// The birth place is capped at 25 characters.
						if (!string.IsNullOrEmpty(value) && (value.Length > 25))
							{ value = value.Substring(0, 25); }
						this.private_sLieuNaiss = value;
						this.AjouteHistoriqueModification("private_sLieuNaiss");
						}
					}
			}
		}
		#endregion

		#region oPaysNAISSANCE_sCode [EMP_PAYS_CODE_NAISSANCE]
		/// <summary>
		/// Accesseur oPaysNAISSANCE
		/// </summary>

		public BRIDATOEnrPays oPaysNAISSANCE
		{
			get { return this.private_oPaysNAISSANCE; }
			set
			{
				{
					// The birth country follows the same change-only rule as oPaysADR and may be
					// null.
					if (value != this.private_oPaysNAISSANCE)
					{
						this.private_oPaysNAISSANCE = value;
						this.AjouteHistoriqueModification("private_oPaysNAISSANCE");
						}
					}
			}
		}
		#endregion

		#region oPaysNATIONALITE_sCode [EMP_PAYS_CODE_NATIONALITE]
		/// <summary>
		/// Accesseur oPaysNATIONALITE
		/// </summary>

		public BRIDATOEnrPays oPaysNATIONALITE
		{
			get { return this.private_oPaysNATIONALITE; }
			set
			{
				{
					// The nationality follows the same change-only rule and may be null.
					if (value != this.private_oPaysNATIONALITE)
					{
						this.private_oPaysNATIONALITE = value;
						this.AjouteHistoriqueModification("private_oPaysNATIONALITE");
						}
					}
			}
		}
		#endregion

		#region sNumSecu [EMP_NUM_SECU]
		/// <summary>
		/// Accesseur sNumSecu
		/// </summary>

		public string sNumSecu
		{
			get { return this.private_sNumSecu; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sNumSecu)
					{
						// The social security number is capped at 15 characters. bNumSecuValide
						// checks the stored value, which may have been cut.
						if (!string.IsNullOrEmpty(value) && (value.Length > 15))
							{ value = value.Substring(0, 15); }
						this.private_sNumSecu = value;
						this.AjouteHistoriqueModification("private_sNumSecu");
						}
					}
			}
		}
		#endregion

		#region oSituationfam_sCode [EMP_SITFAM_CODE]
		/// <summary>
		/// Accesseur oSituationfam
		/// </summary>

		public BRIDATOEnrSituationfam oSituationfam
		{
			get { return this.private_oSituationfam; }
			set
			{
				{
					// The family situation may be null and is not checked at save.
					if (value != this.private_oSituationfam)
					{
						this.private_oSituationfam = value;
						this.AjouteHistoriqueModification("private_oSituationfam");
						}
					}
			}
		}
		#endregion

		#region sCommentaire [EMP_MEMO_COMMENTAIRE]
		/// <summary>
		/// Accesseur sCommentaire
		/// </summary>

		public string sCommentaire
		{
			get { return this.private_sCommentaire; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sCommentaire)
					{
						// The comment is capped at 65536 characters.
						if (!string.IsNullOrEmpty(value) && (value.Length > 65536))
							{ value = value.Substring(0, 65536); }
						this.private_sCommentaire = value;
						this.AjouteHistoriqueModification("private_sCommentaire");
						}
					}
			}
		}
		#endregion

		#region bModifie [EMP_B_MODIFIE]
		/// <summary>
		/// Accesseur bModifie
		/// </summary>

		public bool bModifie
		{
			get { return this.private_bModifie; }
			set
			{
				{
					// Besides direct assignment, this setter is reached from both save methods of
					// the table, and only a real change is logged.
					if (value != this.private_bModifie)
					{
						this.private_bModifie = value;
						this.AjouteHistoriqueModification("private_bModifie");
						}
					}
			}
		}
		#endregion

		#region sEmail [EMP_EMAIL]
		/// <summary>
		/// Accesseur sEmail
		/// </summary>

		public string sEmail
		{
			get { return this.private_sEmail; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sEmail)
					{
						// The email is capped at 250 characters. RecupererEmployes matches against
						// this stored value.
						if (!string.IsNullOrEmpty(value) && (value.Length > 250))
							{ value = value.Substring(0, 250); }
						this.private_sEmail = value;
						this.AjouteHistoriqueModification("private_sEmail");
						}
					}
			}
		}
		#endregion

		#region sRib [EMP_RIB]
		/// <summary>
		/// Accesseur sRib
		/// </summary>

		public string sRib
		{
			get { return this.private_sRib; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sRib)
					{
						// The RIB is capped at 23 characters, and bRibValide validates the value
						// as stored.
						if (!string.IsNullOrEmpty(value) && (value.Length > 23))
							{ value = value.Substring(0, 23); }
						this.private_sRib = value;
						this.AjouteHistoriqueModification("private_sRib");
						}
					}
			}
		}
		#endregion

		#region sBic [EMP_BIC]
		/// <summary>
		/// Accesseur sBic
		/// </summary>

		public string sBic
		{
			get { return this.private_sBic; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sBic)
					{
						// The BIC is capped at 11 characters.
						if (!string.IsNullOrEmpty(value) && (value.Length > 11))
							{ value = value.Substring(0, 11); }
						this.private_sBic = value;
						this.AjouteHistoriqueModification("private_sBic");
						}
					}
			}
		}
		#endregion

		#region sIban [EMP_IBAN]
		/// <summary>
		/// Accesseur sIban
		/// </summary>

		public string sIban
		{
			get { return this.private_sIban; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sIban)
					{
						// The IBAN is capped at 27 characters, and bIbanValide validates the value
						// as stored.
						if (!string.IsNullOrEmpty(value) && (value.Length > 27))
							{ value = value.Substring(0, 27); }
						this.private_sIban = value;
						this.AjouteHistoriqueModification("private_sIban");
						}
					}
			}
		}
		#endregion

		#region sDombanque [EMP_DOMBANQUE]
		/// <summary>
		/// Accesseur sDombanque
		/// </summary>

		public string sDombanque
		{
			get { return this.private_sDombanque; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sDombanque)
					{
						// The bank domiciliation is capped at 24 characters.
						if (!string.IsNullOrEmpty(value) && (value.Length > 24))
							{ value = value.Substring(0, 24); }
						this.private_sDombanque = value;
						this.AjouteHistoriqueModification("private_sDombanque");
						}
					}
			}
		}
		#endregion

		#region sReglement [EMP_REGLEMENT]
		/// <summary>
		/// Accesseur sReglement
		/// </summary>

		public string sReglement
		{
			get { return this.private_sReglement; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sReglement)
					{
						// The payment mode keeps a single character, so "ABC" becomes "A".
						// sLibelleReglement turns that character into a label.
						if (!string.IsNullOrEmpty(value) && (value.Length > 1))
							{ value = value.Substring(0, 1); }
						this.private_sReglement = value;
						this.AjouteHistoriqueModification("private_sReglement");
						}
					}
			}
		}
		#endregion

		#region sDeptNaiss [EMP_DEPT_NAISS]
		/// <summary>
		/// Accesseur sDeptNaiss
		/// </summary>

		public string sDeptNaiss
		{
			get { return this.private_sDeptNaiss; }
			set
			{
				{
					if (string.IsNullOrEmpty(value))
						{ value = ""; }
					if (value != this.private_sDeptNaiss)
					{
						// The birth department is capped at 100 characters and is required at
						// save.
						if (!string.IsNullOrEmpty(value) && (value.Length > 100))
							{ value = value.Substring(0, 100); }
						this.private_sDeptNaiss = value;
						this.AjouteHistoriqueModification("private_sDeptNaiss");
						}
					}
			}
		}
		#endregion

		#endregion

        #region Accesseurs Locaux
        /// <summary>
        /// Détermine si le numéro de sécurité sociale est valide
        /// </summary>
        public bool bNumSecuValide { get { return BRIDATOChaine.isValideNumSecu(this.sNumSecu); } } 
        /// <summary>
        /// Détermine si le Rib est valide
        /// </summary>
        public bool bRibValide { get { return BRIDATOChaine.isValideRib(this.sRib); } }
        /// <summary>
        /// Détermine si l'Iban est valide
        /// </summary>
        public bool bIbanValide { get { return BRIDATOChaine.isValideIban(this.sIban); } }
        /// <summary>
        /// Convertit le mode de règlement en libélle
        /// </summary>
        public string sLibelleReglement
        {
            // The label is computed from sReglement through BRIDATOChaine on every read, so
            // nothing is stored for it.
            get { return BRIDATOChaine.getlibelleReglement(this.sReglement); }
            // Writes here are ignored. To change the label, change sReglement.
            set { }//On en fait rien vu que c'est un accesseur en réécriture
        }
        /// <summary>
        /// Affiche le nom de l'employe dans les combobox.
        /// </summary>
        public string getLibelle()
        {
            // Builds "title-label surname first-name", dropping the title part when oTitre is null
            // and the surname part when sNom is empty. For example, title label "M.", sNom "X" and
            // sPrenom "Y" give "M. X Y", while no title and an empty surname give just "Y".
            return
                ""
                + (this.oTitre != null ? this.oTitre.sLibelle + " " : "")
                + (!string.IsNullOrEmpty(this.sNom) ? this.sNom + " " : "")
                + this.sPrenom
            ;
        }
        /// <summary>
        /// Renvoie les activités de l'employé séparés par des virgules.
        /// </summary>
        /// <returns></returns>
        public string getValeurCritere()
        {
            // activites has no mapping attribute in this class. The early return for an empty
            // array is needed because Substring(0, -1) further down would throw.
            if(this.activites.Length == 0) return "";
            string sRetour = "";
            foreach (BRIDATOEnrActivite enr in activites)
            {
                // Appends each payroll id followed by a comma, so ids 3 and 7 give "3,7,".
                sRetour += enr.iIdPaie.ToString() + ",";
            }
            // Removes the trailing comma, turning "3,7," into "3,7".
            return sRetour.Substring(0, sRetour.Length - 1);
        }
        #endregion
    }//Fin de la classe BRIDATOEnrEmploye
}//Fin du namespace BRIDATO.iPaie.Gestion 

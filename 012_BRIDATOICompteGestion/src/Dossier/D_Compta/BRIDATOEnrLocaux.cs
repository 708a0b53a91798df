#region Using Directives
using System;
using BRIDATO.SQL;

#endregion
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Classe fournissant la structure de l'enregistrement de la table LOCAUX.
	/// </summary>
	[BRIDATOAttributTableBdd("LOCAUX", false, false)]
	public class BRIDATOEnrLocaux : BRIDATOEnr
	{
		/// <summary>
		/// Constructeur d'enregistrements d'une classe de table.
		/// </summary>
		public BRIDATOEnrLocaux() { }
        /// <summary>
        /// Retourne le type de la classe de la table associée à l'enrgistrement.
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableLocaux); }
		/// <summary>
		/// Retourne la chaine représentative de l'enregistrement.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{ 
			// sId is never null, because its setter turns null into "". So this never throws and
			// gives "" for a record without an Id.
			return sId.ToString();
		}

		#region Définition des propriétés de l'enregistrement.
		/// <summary>
		/// Propriété Id de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_INVARIANT", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 70)]
		private string private_sId = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sId
        {
            get { return private_sId; }
            set
            {
                // Null and "" are treated the same, so a null assignment on a field already
                // holding "" logs no change. After this line the stored value is never null.
                if (string.IsNullOrEmpty(value)) { value = ""; }
				// History is added only when the value differs, so assigning the same value again
				// does not mark the field for saving.
				if (value != private_sId)
				{
   					// Texts longer than the column are cut, not rejected. For example, an
   					// 80-character Id keeps its first 70 characters.
   					if(!string.IsNullOrEmpty(value) && value.Length>70)
					{
					    value=value.Substring(0,70); 
					}
					private_sId = value;
					// The name of the private field is logged, not the property name. Change
					// tracking therefore refers to the field that carries the column attribute.
					AjouteHistoriqueModification(nameof(private_sId));
				}
			}
		}
		/// <summary>
		/// Propriété Reference de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_REFERENCE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 70)]
		private string private_sReference = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sReference
        {
            get { return private_sReference; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sReference)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>70)
					{
					    value=value.Substring(0,70); 
					}
					private_sReference = value;
					AjouteHistoriqueModification(nameof(private_sReference));
				}
			}
		}
		/// <summary>
		/// Propriété Occupation de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_OCCUPATION", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 1)]
		private string private_sOccupation = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sOccupation
        {
            get { return private_sOccupation; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sOccupation)
				{
   					// The column holds one character, so "AB" is stored as "A".
   					if(!string.IsNullOrEmpty(value) && value.Length>1)
					{
					    value=value.Substring(0,1); 
					}
					private_sOccupation = value;
					AjouteHistoriqueModification(nameof(private_sOccupation));
				}
			}
		}
		/// <summary>
		/// Propriété Parking de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_PARKING", false, "false", true)]
		private bool private_bParking;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public bool bParking
        {
            get { return private_bParking; }
            set
            {
				// A bool has no null or length handling, so only a real change is logged.
				if (value != private_bParking)
				{
					private_bParking = value;
					AjouteHistoriqueModification(nameof(private_bParking));
				}
			}
		}
		/// <summary>
		/// Propriété Soussol de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_SOUSSOL", false, "false", true)]
		private bool private_bSoussol;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public bool bSoussol
        {
            get { return private_bSoussol; }
            set
            {
				if (value != private_bSoussol)
				{
					private_bSoussol = value;
					AjouteHistoriqueModification(nameof(private_bSoussol));
				}
			}
		}
		/// <summary>
		/// Propriété Adr1 de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_ADR1", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 35)]
		private string private_sAdr1 = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sAdr1
        {
            get { return private_sAdr1; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sAdr1)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>35)
					{
					    value=value.Substring(0,35); 
					}
					private_sAdr1 = value;
					AjouteHistoriqueModification(nameof(private_sAdr1));
				}
			}
		}
		/// <summary>
		/// Propriété Adr2 de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_ADR2", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 35)]
		private string private_sAdr2 = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sAdr2
        {
            get { return private_sAdr2; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sAdr2)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>35)
					{
					    value=value.Substring(0,35); 
					}
					private_sAdr2 = value;
					AjouteHistoriqueModification(nameof(private_sAdr2));
				}
			}
		}
		/// <summary>
		/// Propriété Descr_lot de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_DESCR_LOT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
		private string private_sDescrLot = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sDescrLot
        {
            get { return private_sDescrLot; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sDescrLot)
				{
   					// The column attribute gives length 0 for this field, and the setter uses the
   					// Int32 maximum in place of a column limit.
   					if(!string.IsNullOrEmpty(value) && value.Length>int.MaxValue)
					{
					    value=value.Substring(0,2147483646); 
					}
					private_sDescrLot = value;
					AjouteHistoriqueModification(nameof(private_sDescrLot));
				}
			}
		}
		/// <summary>
		/// Propriété Siren de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_SIREN", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 9)]
		private string private_sSiren = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sSiren
        {
            get { return private_sSiren; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sSiren)
				{
   					// SIREN numbers have 9 digits, which matches this column length. Longer input
   					// keeps its first 9 characters.
   					if(!string.IsNullOrEmpty(value) && value.Length>9)
					{
					    value=value.Substring(0,9); 
					}
					private_sSiren = value;
					AjouteHistoriqueModification(nameof(private_sSiren));
				}
			}
		}
		/// <summary>
		/// Propriété Nom_denom de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_NOM_DENOM", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 35)]
		private string private_sNomDenom = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sNomDenom
        {
            get { return private_sNomDenom; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sNomDenom)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>35)
					{
					    value=value.Substring(0,35); 
					}
					private_sNomDenom = value;
					AjouteHistoriqueModification(nameof(private_sNomDenom));
				}
			}
		}
		/// <summary>
		/// Propriété Prenom_suite de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_PRENOM_SUITE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 35)]
		private string private_sPrenomSuite = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sPrenomSuite
        {
            get { return private_sPrenomSuite; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sPrenomSuite)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>35)
					{
					    value=value.Substring(0,35); 
					}
					private_sPrenomSuite = value;
					AjouteHistoriqueModification(nameof(private_sPrenomSuite));
				}
			}
		}
		/// <summary>
		/// Propriété Titre_fj de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_TITRE_FJ", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 9)]
		private string private_sTitreFj = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sTitreFj
        {
            get { return private_sTitreFj; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sTitreFj)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>9)
					{
					    value=value.Substring(0,9); 
					}
					private_sTitreFj = value;
					AjouteHistoriqueModification(nameof(private_sTitreFj));
				}
			}
		}
		/// <summary>
		/// Propriété Trf_edi de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_TRF_EDI", false, "false", true)]
		private bool private_bTrfEdi;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public bool bTrfEdi
        {
            get { return private_bTrfEdi; }
            set
            {
				if (value != private_bTrfEdi)
				{
					private_bTrfEdi = value;
					AjouteHistoriqueModification(nameof(private_bTrfEdi));
				}
			}
		}
		/// <summary>
		/// Propriété Mode_occup de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_MODE_OCCUP", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 80)]
		private string private_sModeOccup = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sModeOccup
        {
            get { return private_sModeOccup; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sModeOccup)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>80)
					{
					    value=value.Substring(0,80); 
					}
					private_sModeOccup = value;
					AjouteHistoriqueModification(nameof(private_sModeOccup));
				}
			}
		}
		/// <summary>
		/// Propriété Montant_loyer de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_MONTANT_LOYER", false, "0", true)]
		private double private_rMontantLoyer;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public double rMontantLoyer
        {
            get { return private_rMontantLoyer; }
            set
            {
				// The comparison is exact, with no tolerance, so any difference in the double,
				// however small, is logged as a change.
				if (value != private_rMontantLoyer)
				{
					private_rMontantLoyer = value;
					AjouteHistoriqueModification(nameof(private_rMontantLoyer));
				}
			}
		}
		/// <summary>
		/// Propriété Date_fin_occup de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_DATE_FIN_OCCUP", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 8)]
		private DateTime private_dDateFinOccup;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public DateTime dDateFinOccup
        {
            get { return private_dDateFinOccup; }
            set
            {
				// Only the DateTime values are compared, as ticks, so a change of Kind alone logs
				// nothing.
				if  (value != private_dDateFinOccup)
				{
					private_dDateFinOccup = value;
					AjouteHistoriqueModification(nameof(private_dDateFinOccup));
				}
			}
		}
		/// <summary>
		/// Propriété Ocfi_rof de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("OCFI_ROF", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
		private string private_sOcfiRof = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sOcfiRof
        {
            get { return private_sOcfiRof; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sOcfiRof)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>13)
					{
					    value=value.Substring(0,13); 
					}
					private_sOcfiRof = value;
					AjouteHistoriqueModification(nameof(private_sOcfiRof));
				}
			}
		}
		/// <summary>
		/// Propriété Ocfi_activite de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("OCFI_ACTIVITE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 30)]
		private string private_sOcfiActivite = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sOcfiActivite
        {
            get { return private_sOcfiActivite; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sOcfiActivite)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>30)
					{
					    value=value.Substring(0,30); 
					}
					private_sOcfiActivite = value;
					AjouteHistoriqueModification(nameof(private_sOcfiActivite));
				}
			}
		}
		/// <summary>
		/// Propriété Ocfi_adr_numvoie de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("OCFI_ADR_NUMVOIE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 35)]
		private string private_sOcfiAdrNumvoie = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sOcfiAdrNumvoie
        {
            get { return private_sOcfiAdrNumvoie; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sOcfiAdrNumvoie)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>35)
					{
					    value=value.Substring(0,35); 
					}
					private_sOcfiAdrNumvoie = value;
					AjouteHistoriqueModification(nameof(private_sOcfiAdrNumvoie));
				}
			}
		}
		/// <summary>
		/// Propriété Ocfi_adr_compl de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("OCFI_ADR_COMPL", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 35)]
		private string private_sOcfiAdrCompl = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sOcfiAdrCompl
        {
            get { return private_sOcfiAdrCompl; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sOcfiAdrCompl)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>35)
					{
					    value=value.Substring(0,35); 
					}
					private_sOcfiAdrCompl = value;
					AjouteHistoriqueModification(nameof(private_sOcfiAdrCompl));
				}
			}
		}
		/// <summary>
		/// Propriété Ocfi_adr_cp de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("OCFI_ADR_CP", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 17)]
		private string private_sOcfiAdrCp = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sOcfiAdrCp
        {
            get { return private_sOcfiAdrCp; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sOcfiAdrCp)
				{
   					// Input longer than 17 characters keeps its first 17.
   					if(!string.IsNullOrEmpty(value) && value.Length>17)
					{
					    value=value.Substring(0,17); 
					}
					private_sOcfiAdrCp = value;
					AjouteHistoriqueModification(nameof(private_sOcfiAdrCp));
				}
			}
		}
		/// <summary>
		/// Propriété Ocfi_adr_ville de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("OCFI_ADR_VILLE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 35)]
		private string private_sOcfiAdrVille = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sOcfiAdrVille
        {
            get { return private_sOcfiAdrVille; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sOcfiAdrVille)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>35)
					{
					    value=value.Substring(0,35); 
					}
					private_sOcfiAdrVille = value;
					AjouteHistoriqueModification(nameof(private_sOcfiAdrVille));
				}
			}
		}
		/// <summary>
		/// Propriété Surf_princ de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_SURF_PRINC", false, "0", true)]
		private double private_rSurfPrinc;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public double rSurfPrinc
        {
            get { return private_rSurfPrinc; }
            set
            {
				if (value != private_rSurfPrinc)
				{
					private_rSurfPrinc = value;
					AjouteHistoriqueModification(nameof(private_rSurfPrinc));
				}
			}
		}
		/// <summary>
		/// Propriété Surf_sec_couv de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_SURF_SEC_COUV", false, "0", true)]
		private double private_rSurfSecCouv;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public double rSurfSecCouv
        {
            get { return private_rSurfSecCouv; }
            set
            {
				if (value != private_rSurfSecCouv)
				{
					private_rSurfSecCouv = value;
					AjouteHistoriqueModification(nameof(private_rSurfSecCouv));
				}
			}
		}
		/// <summary>
		/// Propriété Surf_sec_non_couv de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_SURF_SEC_NON_COUV", false, "0", true)]
		private double private_rSurfSecNonCouv;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public double rSurfSecNonCouv
        {
            get { return private_rSurfSecNonCouv; }
            set
            {
				if (value != private_rSurfSecNonCouv)
				{
					private_rSurfSecNonCouv = value;
					AjouteHistoriqueModification(nameof(private_rSurfSecNonCouv));
				}
			}
		}
		/// <summary>
		/// Propriété Surf_park_couv de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_SURF_PARK_COUV", false, "0", true)]
		private double private_rSurfParkCouv;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public double rSurfParkCouv
        {
            get { return private_rSurfParkCouv; }
            set
            {
				if (value != private_rSurfParkCouv)
				{
					private_rSurfParkCouv = value;
					AjouteHistoriqueModification(nameof(private_rSurfParkCouv));
				}
			}
		}
		/// <summary>
		/// Propriété Surf_park_non_couv de l'enregistrement.
		/// </summary>

		[BRIDATOAttributRubriqueBdd("LOC_SURF_PARK_NON_COUV", false, "0", true)]
		private double private_rSurfParkNonCouv;
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public double rSurfParkNonCouv
        {
            get { return private_rSurfParkNonCouv; }
            set
            {
				if (value != private_rSurfParkNonCouv)
				{
					private_rSurfParkNonCouv = value;
					AjouteHistoriqueModification(nameof(private_rSurfParkNonCouv));
				}
			}
		}
		/// <summary>
		/// Propriété Categ_devise de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_CATEG_DEVISE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 4)]
		private string private_sCategDevise = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sCategDevise
        {
            get { return private_sCategDevise; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sCategDevise)
				{
   					// The four cadastral and category columns are cut to 4, 3, 3, 2 and 4
   					// characters. For example, a section code "ABC" is stored as "AB".
   					if(!string.IsNullOrEmpty(value) && value.Length>4)
					{
					    value=value.Substring(0,4); 
					}
					private_sCategDevise = value;
					AjouteHistoriqueModification(nameof(private_sCategDevise));
				}
			}
		}
		/// <summary>
		/// Propriété Cadastral_depart de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_DEPART", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 4)]
		private string private_sCadastralDepart = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sCadastralDepart
        {
            get { return private_sCadastralDepart; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sCadastralDepart)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>4)
					{
					    value=value.Substring(0,4); 
					}
					private_sCadastralDepart = value;
					AjouteHistoriqueModification(nameof(private_sCadastralDepart));
				}
			}
		}
		/// <summary>
		/// Propriété Cadastral_commune de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_COMMUNE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 3)]
		private string private_sCadastralCommune = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sCadastralCommune
        {
            get { return private_sCadastralCommune; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sCadastralCommune)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>3)
					{
					    value=value.Substring(0,3); 
					}
					private_sCadastralCommune = value;
					AjouteHistoriqueModification(nameof(private_sCadastralCommune));
				}
			}
		}
		/// <summary>
		/// Propriété Cadastral_prefixe_sec de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_PREFIXE_SEC", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 3)]
		private string private_sCadastralPrefixeSec = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sCadastralPrefixeSec
        {
            get { return private_sCadastralPrefixeSec; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sCadastralPrefixeSec)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>3)
					{
					    value=value.Substring(0,3); 
					}
					private_sCadastralPrefixeSec = value;
					AjouteHistoriqueModification(nameof(private_sCadastralPrefixeSec));
				}
			}
		}
		/// <summary>
		/// Propriété Cadastral_sec de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_SEC", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 2)]
		private string private_sCadastralSec = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sCadastralSec
        {
            get { return private_sCadastralSec; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sCadastralSec)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>2)
					{
					    value=value.Substring(0,2); 
					}
					private_sCadastralSec = value;
					AjouteHistoriqueModification(nameof(private_sCadastralSec));
				}
			}
		}
		/// <summary>
		/// Propriété Cadastral_num_plan de l'enregistrement.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_NUM_PLAN", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 4)]
		private string private_sCadastralNumPlan = "";
        /// <summary>
        /// Valeur de la rubrique associée.
        /// </summary>
        public string sCadastralNumPlan
        {
            get { return private_sCadastralNumPlan; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
				if (value != private_sCadastralNumPlan)
				{
   					if(!string.IsNullOrEmpty(value) && value.Length>4)
					{
					    value=value.Substring(0,4); 
					}
					private_sCadastralNumPlan = value;
					AjouteHistoriqueModification(nameof(private_sCadastralNumPlan));
				}
			}
		}
#endregion
	}
}

/*
 * Maps one row of the LOCAUX table onto an object: each private field carries the column it is
 * bound to, and each public property wraps one field. Every setter compares the incoming value
 * with the stored one and, only when they differ, assigns it and calls
 * AjouteHistoriqueModification with the private field's name. String setters first turn null into
 * an empty string and then cut the text to a per-field length of 10, 30, 50, 200 or 255
 * characters. Boolean and double setters store the value as given. getTypeBRIDATOTable ties the
 * record to BRIDATOTableLocaux, and ToString prints the main surface rather than the identifier.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Enregistrement de type [BRIDATOEnrLocaux]
    /// </summary>
    [BRIDATOAttributTableBdd("LOCAUX", false, false)]	
    public class BRIDATOEnrLocaux : BRIDATOEnr
    {
		
        //champs prives contenants les donnees;		
        [BRIDATOAttributRubriqueBdd("L_INVARIANT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sInvariant = "";
		
        [BRIDATOAttributRubriqueBdd("L_REFERENCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sReference = "";
		
        [BRIDATOAttributRubriqueBdd("L_CAB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sCab = "";
		
        [BRIDATOAttributRubriqueBdd("L_DOS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sDos = "";
		
        [BRIDATOAttributRubriqueBdd("L_OCCUPATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sOccupation = "";
		
        /// <summary>
        /// The two flags start false, and their setters apply no normalization, unlike the text
        /// fields.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("L_PARKING", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		Boolean private_bParking = false;
		
        [BRIDATOAttributRubriqueBdd("L_SOUSSOL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		Boolean private_bSoussol = false;
		
        [BRIDATOAttributRubriqueBdd("L_ADR1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sAdr1 = "";
		
        [BRIDATOAttributRubriqueBdd("L_ADR2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sAdr2 = "";
		
        [BRIDATOAttributRubriqueBdd("L_DESCR_LOT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sDescrLot = "";
		
        [BRIDATOAttributRubriqueBdd("L_SIREN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sSiren = "";
		
        [BRIDATOAttributRubriqueBdd("L_NOMDENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sNomDenom = "";
		
        [BRIDATOAttributRubriqueBdd("L_PRENOMSUITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sPrenomSuite = "";
		
        [BRIDATOAttributRubriqueBdd("L_TITREFJ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sTitreFj = "";
		
        [BRIDATOAttributRubriqueBdd("L_OCFI_ROF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sOcfiRof = "";
		
        [BRIDATOAttributRubriqueBdd("L_OCFI_ACTIVITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sOcfiActivite = "";
		
        [BRIDATOAttributRubriqueBdd("L_OCFI_ADR_NUMVOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sOcfiAdrNumvoie = "";
		
        [BRIDATOAttributRubriqueBdd("L_OCFI_ADR_COMPL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sOcfiAdrCompl = "";
		
        [BRIDATOAttributRubriqueBdd("L_OCFI_ADR_CP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sOcfiAdrCp = "";
		
        [BRIDATOAttributRubriqueBdd("L_OCFI_ADR_VILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sOcfiAdrVille = "";
		
        /// <summary>
        /// The five surface fields default to 0 and are stored exactly as passed in, with no
        /// rounding or range check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("L_SURF_PRINC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		double private_rSurfPrinc = 0;
		
        [BRIDATOAttributRubriqueBdd("L_SURF_SEC_COUV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		double private_rSurfSecCouv = 0;
		
        [BRIDATOAttributRubriqueBdd("L_SURF_SEC_NON_COUV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		double private_rSurfSecNonCouv = 0;
		
        [BRIDATOAttributRubriqueBdd("L_SURF_PARK_COUV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		double private_rSurfParkCouv = 0;
		
        [BRIDATOAttributRubriqueBdd("L_SURF_PARK_NON_COUV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		double private_rSurfParkNonCouv = 0;
		
        [BRIDATOAttributRubriqueBdd("L_CATEG_REVISE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sCategRevise = "";
		
        [BRIDATOAttributRubriqueBdd("L_CADASTRAL_DEPART", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sCadastralDepart = "";
		
        [BRIDATOAttributRubriqueBdd("L_CADASTRAL_COMMUNE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sCadastralCommune = "";
		
        [BRIDATOAttributRubriqueBdd("L_CADASTRAL_PREFIXE_SEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sCadastralPrefixeSec = "";
		
        [BRIDATOAttributRubriqueBdd("L_CADASTRAL_SEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sCadastralSec = "";
		
        [BRIDATOAttributRubriqueBdd("L_CADASTRAL_NUM_PLAN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		string private_sCadastralNumPlan = "";
		
        /// <summary>
        /// Declared after every other column field; iId reads and writes it, and it starts at 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("L_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
		int private_iId = 0;
		

        public BRIDATOEnrLocaux()
            : base()
        {
        }

        /// <summary>
        ///  Recupération du type de la classe BRIDATOEnr contenant l'enregistrement.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // Links the record to BRIDATOTableLocaux, which converts Locaux entities to and from
            // records of this type.
            return typeof(BRIDATOTableLocaux);
        }

        /// <summary>
        /// Renvoi la valeur de L_SURF_PRINC
        /// </summary>
        public override string ToString()
        {
            // Returns the main surface, not L_ID, formatted with the current culture, so 12.5 may
            // print as "12,5" under a French culture.
            return private_rSurfPrinc.ToString();
        }

       #region accesseur
		
		public string sInvariant
		{
			set 
            {
                // Null and empty input both become "", so this setter never stores null and the
                // comparison below works on real strings only.
                if(String.IsNullOrEmpty(value))
					value = "";
				
                // The comparison uses the untruncated value: with 30 characters already stored,
                // passing those same 30 plus 5 more differs, is cut back to the identical 30
                // characters, and still triggers AjouteHistoriqueModification.
                if(value != private_sInvariant)
                {				
					
					// Reached with "" only when clearing a non-empty value; otherwise text over 30
					// characters keeps its first 30, so 34 characters become 30.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 30)
                            value = value.Substring(0, 30);
					
					private_sInvariant = value; 
					AjouteHistoriqueModification("private_sInvariant"); 
				}
			}
			
			get{return private_sInvariant;}
			
		}
		
		public string sReference
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sReference)
                {				
					
					// Same 30-character cap as sInvariant: a 31-character reference loses its last
					// character.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 30)
                            value = value.Substring(0, 30);
					
					private_sReference = value; 
					AjouteHistoriqueModification("private_sReference"); 
				}
			}
			
			get{return private_sReference;}
			
		}
		
		public string sCab
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sCab)
                {				
					
					// Allowed up to 255 characters; a 300-character value keeps characters 0 to
					// 254.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 255)
                            value = value.Substring(0, 255);
					
					private_sCab = value; 
					AjouteHistoriqueModification("private_sCab"); 
				}
			}
			
			get{return private_sCab;}
			
		}
		
		public string sDos
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sDos)
                {				
					
					// Also capped at 255; a value of exactly 255 characters is stored unchanged
					// because the test is strictly greater than.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 255)
                            value = value.Substring(0, 255);
					
					private_sDos = value; 
					AjouteHistoriqueModification("private_sDos"); 
				}
			}
			
			get{return private_sDos;}
			
		}
		
		public string sOccupation
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sOccupation)
                {				
					
					// The tightest cap in the record, 10 characters: an 11-character value such as
					// "OCCUPATION1" is stored as "OCCUPATION".
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 10)
                            value = value.Substring(0, 10);
					
					private_sOccupation = value; 
					AjouteHistoriqueModification("private_sOccupation"); 
				}
			}
			
			get{return private_sOccupation;}
			
		}
		
		public Boolean bParking
		{
			set
			{
			// Only a real change from the current flag is recorded; setting false on a new record
			// does nothing because the field already starts false.
			if(value != private_bParking)
				{	 
					 private_bParking = value; 
					 AjouteHistoriqueModification("private_bParking");
				}
			}
			
			get{return private_bParking;}
			
		}
		
		public Boolean bSoussol
		{
			set
			{
			// Behaves like bParking: the value is stored as given, and no
			// AjouteHistoriqueModification call is made when the flag is unchanged.
			if(value != private_bSoussol)
				{	 
					 private_bSoussol = value; 
					 AjouteHistoriqueModification("private_bSoussol");
				}
			}
			
			get{return private_bSoussol;}
			
		}
		
		public string sAdr1
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sAdr1)
                {				
					
					// The first address line is capped at 255 characters, so a 260-character line
					// loses its last 5.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 255)
                            value = value.Substring(0, 255);
					
					private_sAdr1 = value; 
					AjouteHistoriqueModification("private_sAdr1"); 
				}
			}
			
			get{return private_sAdr1;}
			
		}
		
		public string sAdr2
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sAdr2)
                {				
					
					// Same 255 cap as sAdr1, applied on its own, so the two lines together can
					// hold up to 510 characters.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 255)
                            value = value.Substring(0, 255);
					
					private_sAdr2 = value; 
					AjouteHistoriqueModification("private_sAdr2"); 
				}
			}
			
			get{return private_sAdr2;}
			
		}
		
		public string sDescrLot
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sDescrLot)
                {				
					
					// Capped at 255; whitespace-only text is kept as is, since only null and empty
					// are normalized.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 255)
                            value = value.Substring(0, 255);
					
					private_sDescrLot = value; 
					AjouteHistoriqueModification("private_sDescrLot"); 
				}
			}
			
			get{return private_sDescrLot;}
			
		}
		
		public string sSiren
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sSiren)
                {				
					
					// Capped at 30 characters with no check of format or digits; any text up to
					// that length is accepted.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 30)
                            value = value.Substring(0, 30);
					
					private_sSiren = value; 
					AjouteHistoriqueModification("private_sSiren"); 
				}
			}
			
			get{return private_sSiren;}
			
		}
		
		public string sNomDenom
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sNomDenom)
                {				
					
					// Capped at 30; a 45-character name is stored as its first 30 characters.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 30)
                            value = value.Substring(0, 30);
					
					private_sNomDenom = value; 
					AjouteHistoriqueModification("private_sNomDenom"); 
				}
			}
			
			get{return private_sNomDenom;}
			
		}
		
		public string sPrenomSuite
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sPrenomSuite)
                {				
					
					// Also 30 characters, so longer text is cut here rather than rejected.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 30)
                            value = value.Substring(0, 30);
					
					private_sPrenomSuite = value; 
					AjouteHistoriqueModification("private_sPrenomSuite"); 
				}
			}
			
			get{return private_sPrenomSuite;}
			
		}
		
		public string sTitreFj
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sTitreFj)
                {				
					
					// The only field with a 200-character cap; 201 characters become 200.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 200)
                            value = value.Substring(0, 200);
					
					private_sTitreFj = value; 
					AjouteHistoriqueModification("private_sTitreFj"); 
				}
			}
			
			get{return private_sTitreFj;}
			
		}
		
		public string sOcfiRof
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sOcfiRof)
                {				
					
					// The 30-character cap is the same as sSiren's.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 30)
                            value = value.Substring(0, 30);
					
					private_sOcfiRof = value; 
					AjouteHistoriqueModification("private_sOcfiRof"); 
				}
			}
			
			get{return private_sOcfiRof;}
			
		}
		
		public string sOcfiActivite
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sOcfiActivite)
                {				
					
					// The cap is 255 characters. Substring counts UTF-16 code units, so a
					// character outside the basic plane can be split at the boundary.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 255)
                            value = value.Substring(0, 255);
					
					private_sOcfiActivite = value; 
					AjouteHistoriqueModification("private_sOcfiActivite"); 
				}
			}
			
			get{return private_sOcfiActivite;}
			
		}
		
		public string sOcfiAdrNumvoie
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sOcfiAdrNumvoie)
                {				
					
					// Capped at 50 characters, so a 60-character value becomes 50.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 50)
                            value = value.Substring(0, 50);
					
					private_sOcfiAdrNumvoie = value; 
					AjouteHistoriqueModification("private_sOcfiAdrNumvoie"); 
				}
			}
			
			get{return private_sOcfiAdrNumvoie;}
			
		}
		
		public string sOcfiAdrCompl
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sOcfiAdrCompl)
                {				
					
					// The 255-character cap matches the other free-text address fields.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 255)
                            value = value.Substring(0, 255);
					
					private_sOcfiAdrCompl = value; 
					AjouteHistoriqueModification("private_sOcfiAdrCompl"); 
				}
			}
			
			get{return private_sOcfiAdrCompl;}
			
		}
		
		public string sOcfiAdrCp
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sOcfiAdrCp)
                {				
					
					// The 30-character cap is the only rule; the text is not checked against any
					// postal-code format.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 30)
                            value = value.Substring(0, 30);
					
					private_sOcfiAdrCp = value; 
					AjouteHistoriqueModification("private_sOcfiAdrCp"); 
				}
			}
			
			get{return private_sOcfiAdrCp;}
			
		}
		
		public string sOcfiAdrVille
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sOcfiAdrVille)
                {				
					
					// The cap is 255 characters; a 256-character value drops only its final
					// character.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 255)
                            value = value.Substring(0, 255);
					
					private_sOcfiAdrVille = value; 
					AjouteHistoriqueModification("private_sOcfiAdrVille"); 
				}
			}
			
			get{return private_sOcfiAdrVille;}
			
		}
		
		public double rSurfPrinc
		{
			set
			{
			// Uses exact double comparison: setting 12.5 when 12.5 is stored records nothing.
			// Because NaN != NaN is true, assigning NaN records a change every time. This is also
			// the value ToString prints.
			if(value != private_rSurfPrinc)
				{	 
					 private_rSurfPrinc = value; 
					 AjouteHistoriqueModification("private_rSurfPrinc");
				}
			}
			
			get{return private_rSurfPrinc;}
			
		}
		
		public double rSurfSecCouv
		{
			set
			{
			// Stored as given, including negative values; only a value that differs exactly
			// records a change.
			if(value != private_rSurfSecCouv)
				{	 
					 private_rSurfSecCouv = value; 
					 AjouteHistoriqueModification("private_rSurfSecCouv");
				}
			}
			
			get{return private_rSurfSecCouv;}
			
		}
		
		public double rSurfSecNonCouv
		{
			set
			{
			// As with the other surfaces, 0.0 and -0.0 compare equal, so switching between them
			// records nothing.
			if(value != private_rSurfSecNonCouv)
				{	 
					 private_rSurfSecNonCouv = value; 
					 AjouteHistoriqueModification("private_rSurfSecNonCouv");
				}
			}
			
			get{return private_rSurfSecNonCouv;}
			
		}
		
		public double rSurfParkCouv
		{
			set
			{
			// No unit conversion or rounding: 20.004 is kept as 20.004.
			if(value != private_rSurfParkCouv)
				{	 
					 private_rSurfParkCouv = value; 
					 AjouteHistoriqueModification("private_rSurfParkCouv");
				}
			}
			
			get{return private_rSurfParkCouv;}
			
		}
		
		public double rSurfParkNonCouv
		{
			set
			{
			// The last of the five surface fields follows the same exact-equality rule.
			if(value != private_rSurfParkNonCouv)
				{	 
					 private_rSurfParkNonCouv = value; 
					 AjouteHistoriqueModification("private_rSurfParkNonCouv");
				}
			}
			
			get{return private_rSurfParkNonCouv;}
			
		}
		
		public string sCategRevise
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sCategRevise)
                {				
					
					// Capped at 10 characters like sOccupation, so "ABCDEFGHIJK" is stored as
					// "ABCDEFGHIJ".
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 10)
                            value = value.Substring(0, 10);
					
					private_sCategRevise = value; 
					AjouteHistoriqueModification("private_sCategRevise"); 
				}
			}
			
			get{return private_sCategRevise;}
			
		}
		
		public string sCadastralDepart
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sCadastralDepart)
                {				
					
					// The five cadastral fields all share a 50-character cap, and each is
					// truncated on its own.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 50)
                            value = value.Substring(0, 50);
					
					private_sCadastralDepart = value; 
					AjouteHistoriqueModification("private_sCadastralDepart"); 
				}
			}
			
			get{return private_sCadastralDepart;}
			
		}
		
		public string sCadastralCommune
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sCadastralCommune)
                {				
					
					// The cap is 50 characters; a value of 50 or fewer is stored unchanged.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 50)
                            value = value.Substring(0, 50);
					
					private_sCadastralCommune = value; 
					AjouteHistoriqueModification("private_sCadastralCommune"); 
				}
			}
			
			get{return private_sCadastralCommune;}
			
		}
		
		public string sCadastralPrefixeSec
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sCadastralPrefixeSec)
                {				
					
					// The cap is 50 characters, the same rule as the other cadastral parts.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 50)
                            value = value.Substring(0, 50);
					
					private_sCadastralPrefixeSec = value; 
					AjouteHistoriqueModification("private_sCadastralPrefixeSec"); 
				}
			}
			
			get{return private_sCadastralPrefixeSec;}
			
		}
		
		public string sCadastralSec
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sCadastralSec)
                {				
					
					// The cap is 50 characters. Clearing with null stores "" and records a change
					// only if the field held text.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 50)
                            value = value.Substring(0, 50);
					
					private_sCadastralSec = value; 
					AjouteHistoriqueModification("private_sCadastralSec"); 
				}
			}
			
			get{return private_sCadastralSec;}
			
		}
		
		public string sCadastralNumPlan
		{
			set 
            {
                if(String.IsNullOrEmpty(value))
					value = "";
				
                if(value != private_sCadastralNumPlan)
                {				
					
					// The last text field is also capped at 50 characters.
					if(!String.IsNullOrEmpty(value))
						if (value.Length > 50)
                            value = value.Substring(0, 50);
					
					private_sCadastralNumPlan = value; 
					AjouteHistoriqueModification("private_sCadastralNumPlan"); 
				}
			}
			
			get{return private_sCadastralNumPlan;}
			
		}
		
		public int iId
		{
            set 
            {
				// A plain integer with no range check; setting 0 on a record whose id is already 0
				// makes no AjouteHistoriqueModification call.
				if(value != private_iId)
				{	 
					 private_iId = value; 
					 AjouteHistoriqueModification("private_iId");
				}
			}
			
			get{return private_iId;}
			
		}
		#endregion				       
    }
}

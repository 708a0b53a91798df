/*
 * Holds one DESTINATAIRE row as typed properties, with a BRIDATOAttributRubriqueBdd attribute on
 * each backing field naming its column. Each string setter turns null into an empty string and
 * does nothing when the value equals the stored one. Otherwise it cuts the value to a fixed
 * maximum length, stores it and passes the backing field's name to AjouteHistoriqueModification.
 * The nullable integer property uses the same compare, store and record steps without any
 * conversion. getTypeBRIDATOTable ties the record to BRIDATOTableDestinataire, which fills these
 * properties from Destinataire entities and reads them back.
 */
using System;
using BRIDATO.SQL;
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{

	/// <summary>
	/// Enregistrement DESTINATAIRE de la base metier
	/// </summary>    
    [BRIDATOAttributTableBdd("DESTINATAIRE", false, false)]
    public class BRIDATOEnrDestinataire : BRIDATOEnr
	{
		/// <summary>
		/// Fields start as empty strings and iTmpNumVoie as null. Initializers do not go through
		/// the setters, so building a record calls AjouteHistoriqueModification for no field.
		/// </summary>
		public BRIDATOEnrDestinataire()
		{
		}
		
        /// <summary>
        /// Returns the table class that handles this record type. BRIDATOTableDestinataire returns
        /// this record type from getTypeEnregistrement, so the two classes name each other.
        /// </summary>
        public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOTableDestinataire);
		}
		
        /// <summary>
        /// Returns the DEST_CODE value. The initializer and the setter keep the field non-null, so
        /// a new record gives an empty string here rather than throwing.
        /// </summary>
        public override string ToString()
        {
            return private_sId.ToString();
        }

		#region Propriétés BRIDATO
		
		/// <summary>
		/// DEST_CODE is the only column in this class marked true in the second attribute argument.
		/// The table class looks records up and deletes them by this value, so it acts as the row's
		/// identity. Ids longer than 10 characters are cut.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DEST_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sId = "";
        public string sId
		{
			get
			{
			    return private_sId;
			}
			set
			{
				// Null and empty both end as "", so the getter never returns null, and clearing a
				// value that is already empty records nothing.
				if (String.IsNullOrEmpty(value))
					value = "";
				// The comparison runs before truncation. With a stored id of "ABCDEFGHIJ",
				// assigning "ABCDEFGHIJK" counts as different and is cut back to "ABCDEFGHIJ". It
				// is then stored and recorded again, although the stored text is unchanged.
				if (value != private_sId)
				{
					// Substring keeps the first 10 characters; a value of exactly 10 characters is
					// left as it is.
					if (!String.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
				    private_sId = value;
				    // The name passed is the backing field's, "private_sId", not the property's.
				    // Every setter in this class follows that convention, so a new property must
				    // pass its own field name.
				    AjouteHistoriqueModification("private_sId");
				}
			}
		}
		
		/// <summary>
		/// Labels are capped at 35 characters; a 40-character label keeps its first 35.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DEST_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sLib = "";
        public string sLib
		{
			get
			{
			    return private_sLib;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sLib)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 35)
						value = value.Substring(0, 35);
				    private_sLib = value;
				    AjouteHistoriqueModification("private_sLib");
				}
			}
		}
		
		/// <summary>
		/// The DEST_SIREN cap is 9 characters and the DEST_NIC cap below is 5. These setters only
		/// cut the length and do not check that the text is made of digits.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DEST_SIREN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sSiren = "";
        public string sSiren
		{
			get
			{
			    return private_sSiren;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sSiren)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 9)
						value = value.Substring(0, 9);
				    private_sSiren = value;
				    AjouteHistoriqueModification("private_sSiren");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_NIC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sNic = "";
        public string sNic
		{
			get
			{
			    return private_sNic;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNic)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 5)
						value = value.Substring(0, 5);
				    private_sNic = value;
				    AjouteHistoriqueModification("private_sNic");
				}
			}
		}
		
		/// <summary>
		/// This is the only non-string field. Its attribute passes ACDSQLConst.Null and true as the
		/// third and fifth arguments, where the string columns pass Aucune and false. The field
		/// starts as null rather than as an empty string.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("TMP_DEST_NUM_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, true, 1, 0)]
		private int? private_iTmpNumVoie;
        public int? iTmpNumVoie
		{
			get
			{
			    return private_iTmpNumVoie;
			}
			set
			{
				// This is a lifted comparison on int?. Null against null counts as equal and
				// records nothing, while null against 0, or 5 against null, counts as a change and
				// is recorded.
				if (value != private_iTmpNumVoie)
				{
				    private_iTmpNumVoie = value;
				    AjouteHistoriqueModification("private_iTmpNumVoie");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_NOM_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sNomVoie = "";
        public string sNomVoie
		{
			get
			{
			    return private_sNomVoie;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNomVoie)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 30)
						value = value.Substring(0, 30);
				    private_sNomVoie = value;
				    AjouteHistoriqueModification("private_sNomVoie");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_CPLT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sCplt = "";
        public string sCplt
		{
			get
			{
			    return private_sCplt;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCplt)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 35)
						value = value.Substring(0, 35);
				    private_sCplt = value;
				    AjouteHistoriqueModification("private_sCplt");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_VILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sVille = "";
        public string sVille
		{
			get
			{
			    return private_sVille;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sVille)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 35)
						value = value.Substring(0, 35);
				    private_sVille = value;
				    AjouteHistoriqueModification("private_sVille");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_CP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sCp = "";
        public string sCp
		{
			get
			{
			    return private_sCp;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCp)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 17)
						value = value.Substring(0, 17);
				    private_sCp = value;
				    AjouteHistoriqueModification("private_sCp");
				}
			}
		}
		
		/// <summary>
		/// DEST_TYPE passes the literal "CEC" as the third attribute argument, where most columns
		/// pass ACDSQLConst.Aucune. The backing field itself still starts as an empty string, and
		/// values keep at most 5 characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DEST_TYPE", false, "CEC", true, false, 1, 0)]
		private string private_sType = "";
        public string sType
		{
			get
			{
			    return private_sType;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sType)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 5)
						value = value.Substring(0, 5);
				    private_sType = value;
				    AjouteHistoriqueModification("private_sType");
				}
			}
		}
		
		/// <summary>
		/// Country values keep at most 2 characters, so assigning "FRA" stores "FR".
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DEST_PAYS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sPays = "";
        public string sPays
		{
			get
			{
			    return private_sPays;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sPays)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 2)
						value = value.Substring(0, 2);
				    private_sPays = value;
				    AjouteHistoriqueModification("private_sPays");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_NUM_GTC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sNumGtc = "";
        public string sNumGtc
		{
			get
			{
			    return private_sNumGtc;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNumGtc)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 4)
						value = value.Substring(0, 4);
				    private_sNumGtc = value;
				    AjouteHistoriqueModification("private_sNumGtc");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_NOM_EXPERT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sNomExpert = "";
        public string sNomExpert
		{
			get
			{
			    return private_sNomExpert;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNomExpert)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 32)
						value = value.Substring(0, 32);
				    private_sNomExpert = value;
				    AjouteHistoriqueModification("private_sNomExpert");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_CODE_BANQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sCodeBanque = "";
        public string sCodeBanque
		{
			get
			{
			    return private_sCodeBanque;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCodeBanque)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 5)
						value = value.Substring(0, 5);
				    private_sCodeBanque = value;
				    AjouteHistoriqueModification("private_sCodeBanque");
				}
			}
		}
		
		/// <summary>
		/// DEST_SUPPORT_ENVOI and DEST_TYPE_ENVOI below pass "T" and "N" as the third attribute
		/// argument. Both keep a single character, so assigning "TX" stores "T".
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DEST_SUPPORT_ENVOI", false, "T", true, false, 1, 0)]
		private string private_sSupportEnvoi = "";
        public string sSupportEnvoi
		{
			get
			{
			    return private_sSupportEnvoi;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sSupportEnvoi)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 1)
						value = value.Substring(0, 1);
				    private_sSupportEnvoi = value;
				    AjouteHistoriqueModification("private_sSupportEnvoi");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_TYPE_ENVOI", false, "N", true, false, 1, 0)]
		private string private_sTypeEnvoi = "";
        public string sTypeEnvoi
		{
			get
			{
			    return private_sTypeEnvoi;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTypeEnvoi)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 1)
						value = value.Substring(0, 1);
				    private_sTypeEnvoi = value;
				    AjouteHistoriqueModification("private_sTypeEnvoi");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_TEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sTel = "";
        public string sTel
		{
			get
			{
			    return private_sTel;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sTel)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 16)
						value = value.Substring(0, 16);
				    private_sTel = value;
				    AjouteHistoriqueModification("private_sTel");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sFax = "";
        public string sFax
		{
			get
			{
			    return private_sFax;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sFax)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 16)
						value = value.Substring(0, 16);
				    private_sFax = value;
				    AjouteHistoriqueModification("private_sFax");
				}
			}
		}
		
		/// <summary>
		/// Email addresses are cut at 64 characters without any format check.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DEST_EMAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sEmail = "";
        public string sEmail
		{
			get
			{
			    return private_sEmail;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sEmail)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 64)
						value = value.Substring(0, 64);
				    private_sEmail = value;
				    AjouteHistoriqueModification("private_sEmail");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_AGR_OGA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sAgrOga = "";
        public string sAgrOga
		{
			get
			{
			    return private_sAgrOga;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sAgrOga)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 6)
						value = value.Substring(0, 6);
				    private_sAgrOga = value;
				    AjouteHistoriqueModification("private_sAgrOga");
				}
			}
		}
		
		[BRIDATOAttributRubriqueBdd("DEST_CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sCptCode = "";
        public string sCptCode
		{
			get
			{
			    return private_sCptCode;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sCptCode)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 13)
						value = value.Substring(0, 13);
				    private_sCptCode = value;
				    AjouteHistoriqueModification("private_sCptCode");
				}
			}
		}
		
		/// <summary>
		/// DEST_NUM_VOIE is a string column of at most 4 characters, separate from the integer
		/// iTmpNumVoie. CopieEntiteToEnr in the table class sets the two from separate entity
		/// properties.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DEST_NUM_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
		private string private_sNumVoie = "";
        public string sNumVoie
		{
			get
			{
			    return private_sNumVoie;
			}
			set
			{
				if (String.IsNullOrEmpty(value))
					value = "";
				if (value != private_sNumVoie)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 4)
						value = value.Substring(0, 4);
				    private_sNumVoie = value;
				    AjouteHistoriqueModification("private_sNumVoie");
				}
			}
		}
		#endregion

	}
}

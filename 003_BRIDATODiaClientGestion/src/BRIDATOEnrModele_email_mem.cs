/*
 * Holds one row of MODELE_EMAIL_MEM as a change-tracked record: a 64-bit identifier, an integer
 * type, a short code, a description, a subject and a body. Each setter stores a value and calls
 * the inherited AjouteHistoriqueModification with the private field's name only when the value
 * differs from the current one. The string setters map null to "" and, on a change, cut the text
 * to the last argument of the column attribute: 10, 100 or 65536 characters. The subject and body
 * are the TEXT columns with the largest limit.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table MODELE_EMAIL_MEM
    /// </summary>
    [BRIDATOAttributTableBdd("MODELE_EMAIL_MEM", false)]
    public class BRIDATOEnrModele_email_mem : BRIDATOEnr
    {
        /// <summary>
        /// MEM_ID is a plain Int64 here, so a new record holds 0 and ToString returns "0" rather
        /// than an empty string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MEM_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT64, true, false, 515, 0)]
		private Int64 private_idId;
        [BRIDATOAttributRubriqueBdd("MEM_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, false, 515, 0)]
		private Int32 private_iType;
        [BRIDATOAttributRubriqueBdd("MEM_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 515, 10)]
		private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("MEM_DESCRIPTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 515, 100)]
		private string private_sDescription = "";
        [BRIDATOAttributRubriqueBdd("MEM_MEMO_OBJET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.TEXT, true, false, 515, 65536)]
		private string private_sObjet = "";
        [BRIDATOAttributRubriqueBdd("MEM_MEMO_CORPS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.TEXT, true, false, 515, 65536)]
		private string private_sCorps = "";
            /// <summary>
        /// Constructeur de l'enregistrement BRIDATOEnrModele_email_mem
        /// </summary>
        public BRIDATOEnrModele_email_mem() : base()
        {

		}

        /// <summary>
        /// Fonction retournant le type de la table associée à l'enregistrement
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableModele_email_mem);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public Int64 idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Assigning 0 to a new record equals the default, so no modification is recorded.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
	public string sCode
	{
		get
		{
			return private_sCode;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sCode)
            {
                // Example: a 14-character code keeps its first 10 characters.
                if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    value = value.Substring(0,10);
				private_sCode = value;
				AjouteHistoriqueModification("private_sCode");
			}
		}
	}
        public Int32 iType
        {
            get
            {
                return private_iType;
            }
            set
            {
                if (value != private_iType)
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }
	public string sDescription
	{
		get
		{
			return private_sDescription;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sDescription)
            {
                // A description longer than 100 characters keeps characters 0 to 99.
                if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    value = value.Substring(0,100);
				private_sDescription = value;
				AjouteHistoriqueModification("private_sDescription");
			}
		}
	}
	public string sObjet
	{
		get
		{
			return private_sObjet;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sObjet)
            {
                // The 65536 limit counts UTF-16 characters, as string.Length does, not bytes.
                if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                    value = value.Substring(0,65536);
				private_sObjet = value;
				AjouteHistoriqueModification("private_sObjet");
			}
		}
	}
	public string sCorps
	{
		get
		{
			return private_sCorps;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sCorps)
            {
                // Same cap as the subject: a 70000-character body keeps its first 65536
                // characters.
                if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                    value = value.Substring(0,65536);
				private_sCorps = value;
				AjouteHistoriqueModification("private_sCorps");
			}
		}
	}
    }
}

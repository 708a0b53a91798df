/*
 * Maps one row of the MISS_LISTE table to a change-tracked record with a nullable 64-bit
 * identifier, a nullable integer type, a code and a label. Each setter compares the new value with
 * its private field. Only on a difference does it store the value and pass that field's name to
 * the inherited AjouteHistoriqueModification. The two string setters also turn null into "" and
 * cut text to the last attribute argument, 20 and 64.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table MISS_LISTE
    /// </summary>
    [BRIDATOAttributTableBdd("MISS_LISTE", false)]
    public class BRIDATOEnrMiss_liste : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("MISSLST_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT64, true, true, 700, 0)]
		private Int64? private_idId;
        [BRIDATOAttributRubriqueBdd("MISSLST_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.INT32, true, true, 700, 0)]
		private Int32? private_iType;
        [BRIDATOAttributRubriqueBdd("MISSLST_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 700, 20)]
		private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("MISSLST_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.VARCHAR, true, false, 700, 64)]
		private string private_sLibelle = "";
            /// <summary>
        /// Constructeur de l'enregistrement BRIDATOEnrMiss_liste
        /// </summary>
        public BRIDATOEnrMiss_liste() : base()
        {

		}

        /// <summary>
        /// Fonction retournant le type de la table associée à l'enregistrement
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableMiss_liste);
        }

        public override string ToString()
        {
            // A null identifier yields an empty string here, because Nullable<long>.ToString
            // returns "" when there is no value.
            return private_idId.ToString();
        }

        public Int64? idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Lifted Int64? comparison: null against null counts as equal and records nothing,
                // while null against 5 counts as a change.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        public Int32? iType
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
                // Example: a 25-character code keeps its first 20 characters; because the equality
                // test above saw the uncut text, reassigning it when those 20 characters are
                // already stored still records a modification.
                if (!string.IsNullOrEmpty(value) && value.Length > 20)
                    value = value.Substring(0,20);
				private_sCode = value;
				AjouteHistoriqueModification("private_sCode");
			}
		}
	}
	public string sLibelle
	{
		get
		{
			return private_sLibelle;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
				value = "";
			if (value != private_sLibelle)
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 64)
                    value = value.Substring(0,64);
				private_sLibelle = value;
				AjouteHistoriqueModification("private_sLibelle");
			}
		}
	}
    }
}

/*
 * Holds one row of the PP_TBORD table as an in-memory record: each private field is bound to a
 * column by its BRIDATOAttributRubriqueBdd, and the public properties are how callers change them.
 * Every setter stores a value only when it differs from the current one, and then passes the
 * private field's name to AjouteHistoriqueModification so that the inherited BRIDATOEnr logic can
 * tell which fields changed. The string setters also turn null into "" and cut the text to a fixed
 * maximum length before storing it. getTypeBRIDATOTable ties the record to BRIDATOTablePp_tbord,
 * the table class that handles it.
 */
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("PP_TBORD", false)]
	public class BRIDATOEnrPp_tbord : BRIDATOEnr
	{

		#region attributs

		/// <summary>
		/// PPT_ID is the only field with true as the second attribute argument, and its value is
		/// what ToString returns.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PPT_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 150, 0)]
		private long private_idId = 0;
		[BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 91, 0)]
		private long private_idAdr = 0;
		[BRIDATOAttributRubriqueBdd("PPT_AAAAMM_PAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 152, 6)]
		private string private_sAaaammPaie = "";
		[BRIDATOAttributRubriqueBdd("PPT_AAAAMM_IPAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 152, 100)]
		private string private_sAaaammIpaie = "";
		[BRIDATOAttributRubriqueBdd("PPT_I_ETAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 152, 0)]
		private int private_iEtat = 0;
		[BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 91, 10)]
		private string private_sCol = "";
		[BRIDATOAttributRubriqueBdd("PPT_I_ORIGINE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 92, 0)]
		private int private_iOrigine = 0;
		[BRIDATOAttributRubriqueBdd("PPT_DATEHEURE_INTEGRATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 152, 14)]
		private string private_dhDateheureIntegration = "";
		[BRIDATOAttributRubriqueBdd("PPT_DATEHEURE_VALIDATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 152, 14)]
		private string private_dhDateheureValidation = "";
		[BRIDATOAttributRubriqueBdd("PPT_I_NEW_EMPLOYE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 150, 0)]
		private int private_iNewEmploye = 0;
		[BRIDATOAttributRubriqueBdd("PPT_I_MODIF_EMPLOYE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 150, 0)]
		private int private_iModifEmploye = 0;
		[BRIDATOAttributRubriqueBdd("PPT_I_SORTIE_EMPLOYE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NotCreateNotUpdateNotOrderByNotTransformColumn, true, false, 150, 0)]
		private int private_iSortieEmploye = 0;

		/// <summary>
		/// Unlike the fields above, it has no BRIDATOAttributRubriqueBdd and no property, so
		/// changing it is never passed to AjouteHistoriqueModification.
		/// </summary>
		public BRIDATOEnrCollab oCollab;

		#endregion

		#region Constructeurs

		/// <summary>
		/// Constructeur défaut.
		/// </summary>
		public BRIDATOEnrPp_tbord()
		{
		}


		#endregion


		#region Methodes
		/// <summary>
		/// Tells the base record class which table class handles this record type.
		/// </summary>
		public override System.Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTablePp_tbord);
		}

		/// <summary>
		/// Shows the record by its PPT_ID value only, so a record whose id was never set shows "0".
		/// </summary>
		public override string ToString()
		{
			return private_idId.ToString();
		}

		#endregion

		#region Accesseurs

		public long idId
		{
			get { return private_idId; }
			set
			{
				if (value != private_idId)
				{
					private_idId = value;
					// The name passed is the private field's name, not the column or the property
					// name, so it must be changed together with the field if the field is ever
					// renamed.
					AjouteHistoriqueModification("private_idId");
				}
			}
		}
		public long idAdr
		{
			get { return private_idAdr; }
			set
			{
				if (value != private_idAdr)
				{
					private_idAdr = value;
					AjouteHistoriqueModification("private_idAdr");
				}
			}
		}
		public string sAaaammPaie
		{
			get { return private_sAaaammPaie; }
			set
			{
				// Null and empty both become "", so the getter never returns null, and setting
				// null on an already empty field records no change.
				if (string.IsNullOrEmpty(value))
					value = "";
                if (value != private_sAaaammPaie)
				{
					// Keeps at most 6 characters: "ABCDEFG" is stored as "ABCDEF".
					if(!string.IsNullOrEmpty(value) && value.Length > 6)
						value = value.Substring(0, 6);
					private_sAaaammPaie = value;
					AjouteHistoriqueModification("private_sAaaammPaie");
				}
			}
		}
		public string sAaaammIpaie
		{
			get { return private_sAaaammIpaie; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
                if (value != private_sAaaammIpaie)
				{
					// The limit here is 100 characters, much wider than for sAaaammPaie.
					if (!string.IsNullOrEmpty(value) && value.Length > 100)
						value = value.Substring(0, 100);
					private_sAaaammIpaie = value;
					AjouteHistoriqueModification("private_sAaaammIpaie");
				}
			}
		}
		public int iEtat
		{
			get { return private_iEtat; }
			set
			{
				// The integer setters have no range check, so any value, including a negative one,
				// is stored and recorded whenever it differs.
				if (value != private_iEtat)
				{
					private_iEtat = value;
					AjouteHistoriqueModification("private_iEtat");
				}
			}
		}
		public string sCol
		{
			get { return private_sCol; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
                if (value != private_sCol)
				{
					// Keeps at most 10 characters: "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
					if (!string.IsNullOrEmpty(value) && value.Length > 10)
						value = value.Substring(0, 10);
					private_sCol = value;
					AjouteHistoriqueModification("private_sCol");
				}
			}
		}
		public int iOrigine
		{
			get { return private_iOrigine; }
			set
			{
				if (value != private_iOrigine)
				{
					private_iOrigine = value;
					AjouteHistoriqueModification("private_iOrigine");
				}
			}
		}
		public string dhDateheureIntegration
		{
			get { return private_dhDateheureIntegration; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
                if (value != private_dhDateheureIntegration)
				{
					// Both date-time setters keep at most 14 characters and make no format check,
					// so any text up to that length is accepted.
					if (!string.IsNullOrEmpty(value) && value.Length > 14)
						value = value.Substring(0, 14);
					private_dhDateheureIntegration = value;
					AjouteHistoriqueModification("private_dhDateheureIntegration");
				}
			}
		}
		public string dhDateheureValidation
		{
			get { return private_dhDateheureValidation; }
			set
			{
				if (string.IsNullOrEmpty(value))
					value = "";
                if (value != private_dhDateheureValidation)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 14)
						value = value.Substring(0, 14);
					private_dhDateheureValidation = value;
					AjouteHistoriqueModification("private_dhDateheureValidation");
				}
			}
		}
		public int iNewEmploye
		{
			get { return private_iNewEmploye; }
			set
			{
				if (value != private_iNewEmploye)
				{
					private_iNewEmploye = value;
					AjouteHistoriqueModification("private_iNewEmploye");
				}
			}
		}
		public int iModifEmploye
		{
			get { return private_iModifEmploye; }
			set
			{
				if (value != private_iModifEmploye)
				{
					private_iModifEmploye = value;
					AjouteHistoriqueModification("private_iModifEmploye");
				}
			}
		}
		public int iSortieEmploye
		{
			get { return private_iSortieEmploye; }
			set
			{
				if (value != private_iSortieEmploye)
				{
					private_iSortieEmploye = value;
					AjouteHistoriqueModification("private_iSortieEmploye");
				}
			}
		}


		#endregion

	}
}

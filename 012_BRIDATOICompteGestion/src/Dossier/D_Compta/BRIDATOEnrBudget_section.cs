/*
 * Maps one row of the budget section table to a record with a string key, a label, a code stored
 * in a column named BR_CODE, and two boolean flags. Setters follow the same pattern as the
 * repartition record: they normalise null strings to "", truncate them, and call
 * AjouteHistoriqueModification only when the value actually changes. BRIDATOTableBudget_section
 * selects and deletes sections through sBrCode, and it deletes linked budget rows by sId before
 * deleting sections.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region BRIDATOEnrBudget_section
	[BRIDATOAttributTableBdd("BUDGET_SECTION", false, false)]
	public class BRIDATOEnrBudget_section : BRIDATOEnr
	{
		#region Constantes

		/// <summary>
		/// Pairs with getTypeEnregistrement in BRIDATOTableBudget_section, which returns this
		/// record type.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return (typeof(BRIDATOTableBudget_section));
		}
		public override string ToString()
		{
			return private_sId.ToString();
		}
		#endregion

		#region Rubriques

		#region sId
		/// <summary>
		/// Key of the section; the table class uses it in SelectUnEnregistrement and passes it to
		/// DeleteParBsCode to delete linked budget rows before the section itself.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BS_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULL, true, false, 1, 16)]
		private string private_sId = "";
		public string sId
		{
			get { return (private_sId); }
			set
			{
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sId)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
					private_sId = value;
					AjouteHistoriqueModification("private_sId");
				}
			}
		}
		#endregion

		#region sLib
		[BRIDATOAttributRubriqueBdd("BS_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULL, true, false, 1, 40)]
		private string private_sLib = "";
		public string sLib
		{
			get { return (private_sLib); }
			set
			{
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sLib)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 40) value = value.Substring(0, 40);
					private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
		}
		#endregion

		#region sBrCode
		/// <summary>
		/// Uses the same column name and the same 16-character limit as the repartition key;
		/// SelectEnrsParBrCode and DeleteParBrCode filter sections on this field.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BR_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULL, true, false, 1, 16)]
		private string private_sBrCode = "";
		public string sBrCode
		{
			get { return (private_sBrCode); }
			set
			{
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sBrCode)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
					private_sBrCode = value;
					AjouteHistoriqueModification("private_sBrCode");
				}
			}
		}
		#endregion

		#region bInvers
		/// <summary>
		/// The attribute default "false" matches the field initializer, so a new record starts with
		/// both flags false.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BS_INVERS", false, "false", true, false, 1, 0)]
		private bool private_bInvers = false;
		public bool bInvers
		{
			get { return (private_bInvers); }
			set
			{
				if (value != private_bInvers)
				{
					private_bInvers = value;
					AjouteHistoriqueModification("private_bInvers");
				}
			}
		}
		#endregion

		#region bDetail
		[BRIDATOAttributRubriqueBdd("BS_DETAIL", false, "false", true, false, 1, 0)]
		private bool private_bDetail = false;
		public bool bDetail
		{
			get { return (private_bDetail); }
			set
			{
				if (value != private_bDetail)
				{
					private_bDetail = value;
					AjouteHistoriqueModification("private_bDetail");
				}
			}
		}
		#endregion

		#endregion
	}
	#endregion

}

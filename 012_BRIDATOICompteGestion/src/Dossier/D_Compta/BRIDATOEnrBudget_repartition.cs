/*
 * Maps one row of the repartition budget table to an in-memory record with a string key, a label
 * and twelve double rubrics, BR_01 to BR_12. Every setter compares the incoming value with the
 * stored one and only on a change stores it and calls AjouteHistoriqueModification with the
 * private field's name. String setters first turn null into "" and then cut the value to the
 * length given in the rubric attribute. getTypeBRIDATOTable links the record to
 * BRIDATOTableBudget_repartition, whose getTypeEnregistrement points back to this class.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region BRIDATOEnrBudget_repartition
	[BRIDATOAttributTableBdd("BUDGET_REPARTITION", false, false)]
	public class BRIDATOEnrBudget_repartition : BRIDATOEnr
	{
		#region Constantes

		/// <summary>
		/// Pairs with getTypeEnregistrement in BRIDATOTableBudget_repartition, which returns this
		/// record type, so renaming either class means updating both methods.
		/// </summary>
		public override Type getTypeBRIDATOTable()
		{
			return (typeof(BRIDATOTableBudget_repartition));
		}
		/// <summary>
		/// Returns the key, so a record whose key has not been set prints as an empty string.
		/// </summary>
		public override string ToString()
		{
			return private_sId.ToString();
		}
		#endregion

		#region Rubriques

		#region sId
		/// <summary>
		/// sId is the only rubric in this record whose second attribute argument is true, and the
		/// table class looks records up by it (SelectUnEnregistrement(entite.Id)) and deletes by
		/// it; the final 16 matches the setter's truncation length.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULL, true, false, 1, 16)]
		private string private_sId = "";
		public string sId
		{
			get { return (private_sId); }
			// Example: null becomes "", and a 20-character value is stored as its first 16
			// characters; the comparison uses the value before truncation, so a 20-character value
			// whose first 16 characters equal the stored key still records a modification.
			set
			{
				if (string.IsNullOrEmpty(value)) value = "";
				if (value != private_sId)
				{
					if (!string.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
					private_sId = value;
					// The history entry names the private field as a literal string, so renaming
					// the field means changing this string too to keep them matching.
					AjouteHistoriqueModification("private_sId");
				}
			}
		}
		#endregion

		#region sLib
		/// <summary>
		/// The final 40 in the attribute matches the setter's cut, so a 45-character label is
		/// stored as its first 40 characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BR_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOTNULL, true, false, 1, 40)]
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

		#region rBr01
		/// <summary>
		/// The attribute default "0" matches the field initializer; because double NaN never equals
		/// itself, assigning NaN records a modification every time, even when NaN is already
		/// stored.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BR_01", false, "0", true, false, 1, 0)]
		private double private_rBr01 = 0;
		public double rBr01
		{
			get { return (private_rBr01); }
			set
			{
				if (value != private_rBr01)
				{
					private_rBr01 = value;
					AjouteHistoriqueModification("private_rBr01");
				}
			}
		}
		#endregion

		#region rBr02
		[BRIDATOAttributRubriqueBdd("BR_02", false, "0", true, false, 1, 0)]
		private double private_rBr02 = 0;
		public double rBr02
		{
			get { return (private_rBr02); }
			set
			{
				if (value != private_rBr02)
				{
					private_rBr02 = value;
					AjouteHistoriqueModification("private_rBr02");
				}
			}
		}
		#endregion

		#region rBr03
		[BRIDATOAttributRubriqueBdd("BR_03", false, "0", true, false, 1, 0)]
		private double private_rBr03 = 0;
		public double rBr03
		{
			get { return (private_rBr03); }
			set
			{
				if (value != private_rBr03)
				{
					private_rBr03 = value;
					AjouteHistoriqueModification("private_rBr03");
				}
			}
		}
		#endregion

		#region rBr04
		[BRIDATOAttributRubriqueBdd("BR_04", false, "0", true, false, 1, 0)]
		private double private_rBr04 = 0;
		public double rBr04
		{
			get { return (private_rBr04); }
			set
			{
				if (value != private_rBr04)
				{
					private_rBr04 = value;
					AjouteHistoriqueModification("private_rBr04");
				}
			}
		}
		#endregion

		#region rBr05
		[BRIDATOAttributRubriqueBdd("BR_05", false, "0", true, false, 1, 0)]
		private double private_rBr05 = 0;
		public double rBr05
		{
			get { return (private_rBr05); }
			set
			{
				if (value != private_rBr05)
				{
					private_rBr05 = value;
					AjouteHistoriqueModification("private_rBr05");
				}
			}
		}
		#endregion

		#region rBr06
		[BRIDATOAttributRubriqueBdd("BR_06", false, "0", true, false, 1, 0)]
		private double private_rBr06 = 0;
		public double rBr06
		{
			get { return (private_rBr06); }
			set
			{
				if (value != private_rBr06)
				{
					private_rBr06 = value;
					AjouteHistoriqueModification("private_rBr06");
				}
			}
		}
		#endregion

		#region rBr07
		[BRIDATOAttributRubriqueBdd("BR_07", false, "0", true, false, 1, 0)]
		private double private_rBr07 = 0;
		public double rBr07
		{
			get { return (private_rBr07); }
			set
			{
				if (value != private_rBr07)
				{
					private_rBr07 = value;
					AjouteHistoriqueModification("private_rBr07");
				}
			}
		}
		#endregion

		#region rBr08
		[BRIDATOAttributRubriqueBdd("BR_08", false, "0", true, false, 1, 0)]
		private double private_rBr08 = 0;
		public double rBr08
		{
			get { return (private_rBr08); }
			set
			{
				if (value != private_rBr08)
				{
					private_rBr08 = value;
					AjouteHistoriqueModification("private_rBr08");
				}
			}
		}
		#endregion

		#region rBr09
		[BRIDATOAttributRubriqueBdd("BR_09", false, "0", true, false, 1, 0)]
		private double private_rBr09 = 0;
		public double rBr09
		{
			get { return (private_rBr09); }
			set
			{
				if (value != private_rBr09)
				{
					private_rBr09 = value;
					AjouteHistoriqueModification("private_rBr09");
				}
			}
		}
		#endregion

		#region rBr10
		[BRIDATOAttributRubriqueBdd("BR_10", false, "0", true, false, 1, 0)]
		private double private_rBr10 = 0;
		public double rBr10
		{
			get { return (private_rBr10); }
			set
			{
				if (value != private_rBr10)
				{
					private_rBr10 = value;
					AjouteHistoriqueModification("private_rBr10");
				}
			}
		}
		#endregion

		#region rBr11
		[BRIDATOAttributRubriqueBdd("BR_11", false, "0", true, false, 1, 0)]
		private double private_rBr11 = 0;
		public double rBr11
		{
			get { return (private_rBr11); }
			set
			{
				if (value != private_rBr11)
				{
					private_rBr11 = value;
					AjouteHistoriqueModification("private_rBr11");
				}
			}
		}
		#endregion

		#region rBr12
		/// <summary>
		/// Last of the twelve identical double rubrics; CopieEntiteToEnr and CopieEnrToEntite in
		/// the table class copy each of them by name, so a new rubric must be added to both.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BR_12", false, "0", true, false, 1, 0)]
		private double private_rBr12 = 0;
		public double rBr12
		{
			get { return (private_rBr12); }
			set
			{
				if (value != private_rBr12)
				{
					private_rBr12 = value;
					AjouteHistoriqueModification("private_rBr12");
				}
			}
		}
		#endregion

		#endregion
	}
	#endregion

}

/*
 * Maps one FONCTION row to a record with two string properties that clean their input and record
 * each real change through AjouteHistoriqueModification; the table class finds and deletes rows by
 * sId.
 */
using System;


using BRIDATO.SQL;

using BRIDATO.ICompte.Gestion.Extension;


namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	/// <summary>
	/// Représente un enregistrement de la Table "FONCTION"
	/// </summary>
	[BRIDATOAttributTableBdd("FONCTION")]
	public class BRIDATOEnrFonction : BRIDATOEnr
	{
		public BRIDATOEnrFonction() { }
		public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableFonction); }
		public override String ToString() { return private_sId.ToString(); }

		/// <summary>
		/// Propriété représentant le champ "FONC_CODE" Id
		/// (varchar (10))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("FONC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.vbNullString, true, false, 1, 10)]
		private string private_sId = "";
		public string sId
		{
			set
			{
				// A null becomes "", so the field never holds null and setting null over "" is not
				// counted as a change.
				if (String.IsNullOrEmpty(value)) value = "";
				if (value != private_sId)
				{
					// The cut comes after the comparison: a 12-character code is compared whole,
					// then its first 10 characters are stored.
					if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
					private_sId = value;
					// The change is recorded under the field's name, not the property's.
					AjouteHistoriqueModification("private_sId");
				}
			}
			get { return private_sId; }
		}


		/// <summary>
		/// Propriété représentant le champ "FONC_LIB" Lib
		/// (varchar (10))
		/// </summary>
		[BRIDATOAttributRubriqueBdd("FONC_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.vbNullString, true, false, 1, 10)]
		private string private_sLib = "";
		public string sLib
		{
			set
			{
				if (String.IsNullOrEmpty(value)) value = "";
				if (value != private_sLib)
				{
					// The label is cut to 10 characters in the same way as sId.
					if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
					private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
			get { return private_sLib; }
		}

	}


}

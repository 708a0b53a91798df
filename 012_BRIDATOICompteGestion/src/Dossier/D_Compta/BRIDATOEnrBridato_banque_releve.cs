/*
 * Record for one row of BRIDATO_BANQUE_RELEVE: an int key, an int BRIDATO_CODE and seven text
 * columns. Each string setter maps null to "" and then cuts the value to its own maximum, which is
 * the last number in its column attribute: 5, 5, 11, 2, 50, 16 and 50 characters. A setter updates
 * its field and calls AjouteHistoriqueModification with the field's name only when the value
 * differs. getTypeBRIDATOTable names BRIDATOTableBridato_banque_releve as the matching table type.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{


	/// <summary>
	/// Nouvel enregistrement de la table 'Bridato_banque_releve'
	/// </summary>
	[BRIDATOAttributTableBdd("BRIDATO_BANQUE_RELEVE", false)]
	public class BRIDATOEnrBridato_banque_releve : BRIDATO.SQL.BRIDATOEnr
	{
		//contenu des propriétés
		[BRIDATOAttributRubriqueBdd("BQR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 0)]
		private int private_iId;

		/// <summary>
		/// BRIDATO_CODE defaults to "0" in the column attribute, so a record saved without setting
		/// it stores zero.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BRIDATO_CODE", false, "0", true, false, 1, 0)]
		private int private_iBridatoCode;

		/// <summary>
		/// The length limits given last in these attributes are repeated as literals in the setters
		/// below and are not read from the attribute, so the two must be changed together.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BQR_ETAB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 5)]
		private string private_sBqrEtab = "";

		[BRIDATOAttributRubriqueBdd("BQR_GUICHET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 5)]
		private string private_sBqrGuichet = "";

		[BRIDATOAttributRubriqueBdd("BQR_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 11)]
		private string private_sBqrCpt = "";

		[BRIDATOAttributRubriqueBdd("BQR_RIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 2)]
		private string private_sBqrRib = "";

		[BRIDATOAttributRubriqueBdd("BQR_IBAN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 50)]
		private string private_sBqrIban = "";

		[BRIDATOAttributRubriqueBdd("BQR_SWIFT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 16)]
		private string private_sBqrSwift = "";

		[BRIDATOAttributRubriqueBdd("BQR_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 50)]
		private string private_sBqrLib = "";


		public BRIDATOEnrBridato_banque_releve()
			: base()
		{
		}

		public override Type getTypeBRIDATOTable()
		{
			// Returns the table type paired with this record.
			return typeof(BRIDATOTableBridato_banque_releve);
		}
		public override string ToString()
		{
			return private_iId.ToString();
		}

public int iId {
	get {
		return private_iId;
	}
	set {
		if (value != private_iId) {
			private_iId = value;
			AjouteHistoriqueModification("private_iId");
		}
	}
}

public int iBridatoCode {
	get {
		return private_iBridatoCode;
	}
	set {
		// There is no range check. Setting zero on a fresh record matches the field's initial
		// zero, so nothing is reported.
		if (value != private_iBridatoCode) {
			private_iBridatoCode = value;
			AjouteHistoriqueModification("private_iBridatoCode");
		}
	}
}

public string sBqrEtab {
	get {
		return private_sBqrEtab;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sBqrEtab) {
			// With a limit of 5, "1234567" is stored as "12345", and setting "12345" again
			// afterwards is no change.
			if (!string.IsNullOrEmpty(value) && value.Length > 5) value = value.Substring(0, 5);
			private_sBqrEtab = value;
			AjouteHistoriqueModification("private_sBqrEtab");
		}
	}
}

public string sBqrGuichet {
	get {
		return private_sBqrGuichet;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sBqrGuichet) {
			if (!string.IsNullOrEmpty(value) && value.Length > 5) value = value.Substring(0, 5);
			private_sBqrGuichet = value;
			AjouteHistoriqueModification("private_sBqrGuichet");
		}
	}
}

public string sBqrCpt {
	get {
		return private_sBqrCpt;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sBqrCpt) {
			// With a limit of 11, a longer value keeps only its first 11 characters.
			if (!string.IsNullOrEmpty(value) && value.Length > 11) value = value.Substring(0, 11);
			private_sBqrCpt = value;
			AjouteHistoriqueModification("private_sBqrCpt");
		}
	}
}

public string sBqrRib {
	get {
		return private_sBqrRib;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sBqrRib) {
			// With a limit of 2, the tightest here, "123" is stored as "12".
			if (!string.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);
			private_sBqrRib = value;
			AjouteHistoriqueModification("private_sBqrRib");
		}
	}
}

public string sBqrIban {
	get {
		return private_sBqrIban;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sBqrIban) {
			// The comparison uses the untruncated value. Re-assigning the same 60-character text
			// differs from the stored 50 characters, so it counts as a change every time even
			// though the stored text is unchanged.
			if (!string.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50);
			private_sBqrIban = value;
			AjouteHistoriqueModification("private_sBqrIban");
		}
	}
}

public string sBqrSwift {
	get {
		return private_sBqrSwift;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sBqrSwift) {
			// With a limit of 16, extra characters are dropped from the end.
			if (!string.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
			private_sBqrSwift = value;
			AjouteHistoriqueModification("private_sBqrSwift");
		}
	}
}

public string sBqrLib {
	get {
		return private_sBqrLib;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sBqrLib) {
			if (!string.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50);
			private_sBqrLib = value;
			AjouteHistoriqueModification("private_sBqrLib");
		}
	}
}



	}
}

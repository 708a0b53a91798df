/*
 * Maps one row of the ANALYTIQUE table to a record object: each private field carries a column
 * attribute, and each public property wraps one field. A setter writes only when the new value
 * differs from the stored one, and then passes the field's name to AjouteHistoriqueModification,
 * so assigning an unchanged value leaves no trace there. The string setters turn null into "" and
 * cut text to 20 characters, the same number given last in their column attributes.
 * getTypeBRIDATOTable ties the record to BRIDATOTableAnalytique, which builds, loads and converts
 * these records.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{


	/// <summary>
	/// Nouvel enregistrement de la table 'Analytique'
	/// </summary>
	[BRIDATOAttributTableBdd("ANALYTIQUE", false)]
	public class BRIDATOEnrAnalytique : BRIDATO.SQL.BRIDATOEnr
	{
		//contenu des propriétés
		[BRIDATOAttributRubriqueBdd("ANA_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 0)]
		private int private_iId;

		[BRIDATOAttributRubriqueBdd("ANA_N1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 20)]
		private string private_sN1 = "";

		[BRIDATOAttributRubriqueBdd("ANA_N2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 20)]
		private string private_sN2 = "";

		[BRIDATOAttributRubriqueBdd("ANA_N3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 20)]
		private string private_sN3 = "";

		[BRIDATOAttributRubriqueBdd("ANA_DEB_ORG", false, "0", true, false, 1, 0)]
		private double private_rDebOrg;

		[BRIDATOAttributRubriqueBdd("ANA_DEB_PIV", false, "0", true, false, 1, 0)]
		private double private_rDebPiv;

		[BRIDATOAttributRubriqueBdd("ANA_CRE_ORG", false, "0", true, false, 1, 0)]
		private double private_rCreOrg;

		[BRIDATOAttributRubriqueBdd("ANA_CRE_PIV", false, "0", true, false, 1, 0)]
		private double private_rCrePiv;

		/// <summary>
		/// This is the only nullable column in the record. Its property compares with lifted
		/// nullable equality, so assigning null over null is no change, while assigning null over 5
		/// is a change and is reported.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("LE_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Nul, true, true, 1, 0)]
		private System.Nullable<int> private_iLeCode;

		[BRIDATOAttributRubriqueBdd("ANA_QTE", false, "0", true, false, 1, 0)]
		private double private_rQte;


		public BRIDATOEnrAnalytique()
			: base()
		{
		}

		public override Type getTypeBRIDATOTable()
		{
			// BRIDATOTableAnalytique returns this record type from its getTypeEnregistrement, so
			// the two classes point at each other.
			return typeof(BRIDATOTableAnalytique);
		}
		public override string ToString()
		{
			// Shows only the key: a record with iId 42 prints as 42.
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

public string sN1 {
	get {
		return private_sN1;
	}
	set
	{
	    // Null and empty both become "" before the comparison, so assigning null to a field that
	    // holds "" counts as no change.
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sN1) {
			// Truncation runs after the comparison. Say the field holds 20 characters and a
			// 25-character value starting with those same 20 is assigned: the check sees a
			// difference, the stored text stays identical, and AjouteHistoriqueModification is
			// still called.
			if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
			private_sN1 = value;
			AjouteHistoriqueModification("private_sN1");
		}
	}
}

public string sN2 {
	get {
		return private_sN2;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sN2) {
			if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
			private_sN2 = value;
			AjouteHistoriqueModification("private_sN2");
		}
	}
}

public string sN3 {
	get {
		return private_sN3;
	}
	set
	{
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sN3) {
			if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
			private_sN3 = value;
			AjouteHistoriqueModification("private_sN3");
		}
	}
}

public double rDebOrg {
	get {
		return private_rDebOrg;
	}
	set {
		// This is plain != on double, so assigning NaN always counts as a change, since NaN never
		// equals itself.
		if (value != private_rDebOrg) {
			private_rDebOrg = value;
			AjouteHistoriqueModification("private_rDebOrg");
		}
	}
}

public double rDebPiv {
	get {
		return private_rDebPiv;
	}
	set {
		if (value != private_rDebPiv) {
			private_rDebPiv = value;
			AjouteHistoriqueModification("private_rDebPiv");
		}
	}
}

public double rCreOrg {
	get {
		return private_rCreOrg;
	}
	set {
		if (value != private_rCreOrg) {
			private_rCreOrg = value;
			AjouteHistoriqueModification("private_rCreOrg");
		}
	}
}

public double rCrePiv {
	get {
		return private_rCrePiv;
	}
	set {
		if (value != private_rCrePiv) {
			private_rCrePiv = value;
			AjouteHistoriqueModification("private_rCrePiv");
		}
	}
}

public System.Nullable<int> iLeCode {
	get {
		return private_iLeCode;
	}
	set {
		if (value != private_iLeCode) {
			private_iLeCode = value;
			AjouteHistoriqueModification("private_iLeCode");
		}
	}
}

public double rQte {
	get {
		return private_rQte;
	}
	set {
		if (value != private_rQte) {
			private_rQte = value;
			AjouteHistoriqueModification("private_rQte");
		}
	}
}



	}
}

/*
 * Record for one row of the ARCHIVAGE table, keyed by ARC_CODE. It has attributed private fields,
 * and each property writes its field and reports the field name to AjouteHistoriqueModification
 * only on a real change. getTypeBRIDATOTable links it to BRIDATOTableArchivage, which looks up and
 * deletes these rows by sCptCode.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{


	/// <summary>
	/// Nouvel enregistrement de la table 'Archivage'
	/// </summary>
	[BRIDATOAttributTableBdd("ARCHIVAGE", false)]
	public class BRIDATOEnrArchivage : BRIDATO.SQL.BRIDATOEnr
	{
		//contenu des propriétés
		[BRIDATOAttributRubriqueBdd("ARC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 0)]
		private int private_iId;

		/// <summary>
		/// ARC_MOIS and ARC_ANNEE use ACDSQLConst.Zero, where the amount columns give the text "0".
		/// Their setters accept any int, with no range check on month or year.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ARC_MOIS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Zero, true, false, 1, 0)]
		private int private_iMois;

		[BRIDATOAttributRubriqueBdd("ARC_ANNEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Zero, true, false, 1, 0)]
		private int private_iAnnee;

		[BRIDATOAttributRubriqueBdd("ARC_DEB", false, "0", true, false, 1, 0)]
		private double private_rDeb;

		[BRIDATOAttributRubriqueBdd("ARC_CRE", false, "0", true, false, 1, 0)]
		private double private_rCre;

		[BRIDATOAttributRubriqueBdd("ARC_DEB_CUM", false, "0", true, false, 1, 0)]
		private double private_rDebCum;

		[BRIDATOAttributRubriqueBdd("ARC_CRE_CUM", false, "0", true, false, 1, 0)]
		private double private_rCreCum;

		/// <summary>
		/// The setter keeps this at most 20 characters. BRIDATOTableArchivage matches it as quoted
		/// text in SelectEnrsParCptCode and DeleteParCptCode.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Rien, true, false, 1, 20)]
		private string private_sCptCode = "";


		public BRIDATOEnrArchivage()
			: base()
		{
		}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableArchivage);
		}
		public override string ToString()
		{
			// Returns the key as text, whatever the other columns hold.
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

public int iMois {
	get {
		return private_iMois;
	}
	set {
		if (value != private_iMois) {
			private_iMois = value;
			AjouteHistoriqueModification("private_iMois");
		}
	}
}

public int iAnnee {
	get {
		return private_iAnnee;
	}
	set {
		if (value != private_iAnnee) {
			private_iAnnee = value;
			AjouteHistoriqueModification("private_iAnnee");
		}
	}
}

public double rDeb {
	get {
		return private_rDeb;
	}
	set {
		if (value != private_rDeb) {
			private_rDeb = value;
			AjouteHistoriqueModification("private_rDeb");
		}
	}
}

public double rCre {
	get {
		return private_rCre;
	}
	set {
		if (value != private_rCre) {
			private_rCre = value;
			AjouteHistoriqueModification("private_rCre");
		}
	}
}

public double rDebCum {
	get {
		return private_rDebCum;
	}
	set {
		if (value != private_rDebCum) {
			private_rDebCum = value;
			AjouteHistoriqueModification("private_rDebCum");
		}
	}
}

public double rCreCum {
	get {
		return private_rCreCum;
	}
	set {
		if (value != private_rCreCum) {
			private_rCreCum = value;
			AjouteHistoriqueModification("private_rCreCum");
		}
	}
}

public string sCptCode {
	get {
		return private_sCptCode;
	}
	set
	{
	    // Null becomes "" before the comparison. Then anything over 20 characters keeps only its
	    // first 20, so a 23-character code is stored as its first 20 and the comparison still saw
	    // the longer value.
	    if (string.IsNullOrEmpty(value)) value = "";
		if (value != private_sCptCode) {
			if (!string.IsNullOrEmpty(value) && value.Length > 20) value = value.Substring(0, 20);
			private_sCptCode = value;
			AjouteHistoriqueModification("private_sCptCode");
		}
	}
}



	}
}

/*
 * Holds one row of the ARCHIVAGE_NOTES table as an in-memory record: a CPT_CODE key and nine pairs
 * of AN_Cn and AN_Nn text columns, each mapped by an attribute on its backing field. Every
 * property setter turns null into an empty string and writes only when the new value differs from
 * the stored one. After writing, it calls AjouteHistoriqueModification with the backing field's
 * name, so the inherited record can track which columns changed. The key setter also cuts values
 * to 13 characters, and getTypeBRIDATOTable names the table class paired with this record.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta {
/// <summary>
/// Maps the class to ARCHIVAGE_NOTES; each private field below carries its own column attribute, so
/// adding a column means adding both a field and an attributed declaration.
/// </summary>
[BRIDATOAttributTableBdd("ARCHIVAGE_NOTES", false, false)]
public class BRIDATOEnrArchivage_notes : BRIDATOEnr {
/// <summary>
/// The key column; the 13 in its attribute matches the length cap applied by the sId setter.
/// </summary>
[BRIDATOAttributRubriqueBdd("CPT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 13)]
private String private_sId        = "";                           // CPT_CODE
/// <summary>
/// The nine C/N pairs share one attribute shape and differ only in column name; each starts as an
/// empty string, so no getter returns null.
/// </summary>
[BRIDATOAttributRubriqueBdd("AN_C1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC1        = "";                           // AN_C1
[BRIDATOAttributRubriqueBdd("AN_N1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN1        = "";                           // AN_N1
[BRIDATOAttributRubriqueBdd("AN_C2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC2        = "";                           // AN_C2
[BRIDATOAttributRubriqueBdd("AN_N2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN2        = "";                           // AN_N2
[BRIDATOAttributRubriqueBdd("AN_C3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC3        = "";                           // AN_C3
[BRIDATOAttributRubriqueBdd("AN_N3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN3        = "";                           // AN_N3
[BRIDATOAttributRubriqueBdd("AN_C4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC4        = "";                           // AN_C4
[BRIDATOAttributRubriqueBdd("AN_N4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN4        = "";                           // AN_N4
[BRIDATOAttributRubriqueBdd("AN_C5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC5        = "";                           // AN_C5
[BRIDATOAttributRubriqueBdd("AN_N5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN5        = "";                           // AN_N5
[BRIDATOAttributRubriqueBdd("AN_C6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC6        = "";                           // AN_C6
[BRIDATOAttributRubriqueBdd("AN_N6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN6        = "";                           // AN_N6
[BRIDATOAttributRubriqueBdd("AN_C7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC7        = "";                           // AN_C7
[BRIDATOAttributRubriqueBdd("AN_N7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN7        = "";                           // AN_N7
[BRIDATOAttributRubriqueBdd("AN_C8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC8        = "";                           // AN_C8
[BRIDATOAttributRubriqueBdd("AN_N8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN8        = "";                           // AN_N8
[BRIDATOAttributRubriqueBdd("AN_C9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sC9        = "";                           // AN_C9
[BRIDATOAttributRubriqueBdd("AN_N9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUN, true, false, 1, 0)]
private String private_sN9        = "";                           // AN_N9
/// <summary>
/// Leaves every field at its empty-string initializer.
/// </summary>
public BRIDATOEnrArchivage_notes() {
} // BRIDATOEnrArchivage_notes
	
/// <summary>
/// Overrides the inherited hook to name the table class that goes with this record type.
/// </summary>
public override Type getTypeBRIDATOTable() {
	return typeof(BRIDATOTableArchivage_notes);
} // getTypeBRIDATOTable
	
/// <summary>
/// Shows the key; since the field starts as "" and the setter replaces null with "", this call
/// never works on null.
/// </summary>
public override string ToString() {
	return private_sId.ToString();
} // ToString
	
/// <summary>
/// Key property; the setter normalizes, compares, truncates, stores and then records the change, in
/// that order.
/// </summary>
public string sId {
	get {
		return private_sId;
	}
	set {
		// Null and "" both become "", so clearing an empty key records no change.
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		// The comparison runs before truncation: with "ABCDEFGHIJKLM" stored, assigning
		// "ABCDEFGHIJKLMNOP" differs, is cut back to the same 13 characters, and is still logged
		// as a change.
		if (value!=private_sId) {
			// Example: a 16-character value keeps only its first 13 characters.
			if (!String.IsNullOrEmpty(value) && value.Length>13) {
				value = value.Substring(0, 13);
			}
			private_sId = value;
			// The string passed is the backing field's name, so renaming a field means updating
			// this string too.
			AjouteHistoriqueModification("private_sId");
		}
	}
}	// sId
/// <summary>
/// Same pattern as sId but with no practical length limit; the value is stored as given apart from
/// null becoming "".
/// </summary>
public string sC1 {
	get {
		return private_sC1;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		// Equal values skip both the write and the history entry, so reassigning the current text
		// leaves the record unmarked.
		if (value!=private_sC1) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC1 = value;
			// Records AN_C1 as modified through its backing field name.
			AjouteHistoriqueModification("private_sC1");
		}
	}
}	// sC1
public string sN1 {
	get {
		return private_sN1;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN1) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN1 = value;
			AjouteHistoriqueModification("private_sN1");
		}
	}
}	// sN1
/// <summary>
/// Pair 2 follows the same normalize, compare, store and log steps as pair 1.
/// </summary>
public string sC2 {
	get {
		return private_sC2;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sC2) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC2 = value;
			AjouteHistoriqueModification("private_sC2");
		}
	}
}	// sC2
public string sN2 {
	get {
		return private_sN2;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN2) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN2 = value;
			// Each setter logs only its own field, so changing sC2 does not mark sN2.
			AjouteHistoriqueModification("private_sN2");
		}
	}
}	// sN2
public string sC3 {
	get {
		return private_sC3;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sC3) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC3 = value;
			AjouteHistoriqueModification("private_sC3");
		}
	}
}	// sC3
public string sN3 {
	get {
		return private_sN3;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN3) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN3 = value;
			AjouteHistoriqueModification("private_sN3");
		}
	}
}	// sN3
/// <summary>
/// Pairs 4 to 9 repeat the pair 1 logic, each with its own field and name string.
/// </summary>
public string sC4 {
	get {
		return private_sC4;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sC4) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC4 = value;
			AjouteHistoriqueModification("private_sC4");
		}
	}
}	// sC4
public string sN4 {
	get {
		return private_sN4;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN4) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN4 = value;
			AjouteHistoriqueModification("private_sN4");
		}
	}
}	// sN4
public string sC5 {
	get {
		return private_sC5;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sC5) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC5 = value;
			AjouteHistoriqueModification("private_sC5");
		}
	}
}	// sC5
public string sN5 {
	get {
		return private_sN5;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN5) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN5 = value;
			AjouteHistoriqueModification("private_sN5");
		}
	}
}	// sN5
/// <summary>
/// Pair 6 setters, same rules: null becomes "", and unchanged values are not logged.
/// </summary>
public string sC6 {
	get {
		return private_sC6;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sC6) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC6 = value;
			AjouteHistoriqueModification("private_sC6");
		}
	}
}	// sC6
public string sN6 {
	get {
		return private_sN6;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN6) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN6 = value;
			AjouteHistoriqueModification("private_sN6");
		}
	}
}	// sN6
public string sC7 {
	get {
		return private_sC7;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sC7) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC7 = value;
			AjouteHistoriqueModification("private_sC7");
		}
	}
}	// sC7
public string sN7 {
	get {
		return private_sN7;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN7) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN7 = value;
			AjouteHistoriqueModification("private_sN7");
		}
	}
}	// sN7
/// <summary>
/// Pair 8; the history name must stay in step with private_sC8 and private_sN8.
/// </summary>
public string sC8 {
	get {
		return private_sC8;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sC8) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC8 = value;
			AjouteHistoriqueModification("private_sC8");
		}
	}
}	// sC8
public string sN8 {
	get {
		return private_sN8;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN8) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN8 = value;
			AjouteHistoriqueModification("private_sN8");
		}
	}
}	// sN8
public string sC9 {
	get {
		return private_sC9;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sC9) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sC9 = value;
			AjouteHistoriqueModification("private_sC9");
		}
	}
}	// sC9
/// <summary>
/// Last column of the record; as in every setter, the write and the history call happen together or
/// not at all.
/// </summary>
public string sN9 {
	get {
		return private_sN9;
	}
	set {
		if (String.IsNullOrEmpty(value)) {
			value = "";
		}
		if (value!=private_sN9) {
			if (!String.IsNullOrEmpty(value) && value.Length>int.MaxValue) {
				value = value.Substring(0, int.MaxValue-1);
			}
			private_sN9 = value;
			// Marks AN_N9 as changed.
			AjouteHistoriqueModification("private_sN9");
		}
	}
}	// sN9
} // BRIDATOEnrArchivage_notes
} // BRIDATO.ICompte.Gestion.Dossier.D_Compta

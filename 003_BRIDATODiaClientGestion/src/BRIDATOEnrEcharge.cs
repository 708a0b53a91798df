using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion {
	/// <summary>Encapsulation de la table ECHARGE de la base DIAMANT</summary>
	[BRIDATOAttributTableBdd("ECHARGE", false)]
	public class BRIDATOEnrEcharge:BRIDATOEnr {
		/// <summary>
		/// Primary key; ToString returns it as text.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ECHARGE_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 0)]
		private long private_idId = 0;
		[BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 0)]
		private long private_idAdr = 0;
		/// <summary>
		/// Code columns in this table are limited to 10 characters and cut by their setters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("EXO_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 6, 10)]
		private String private_sExoCode = "";
		[BRIDATOAttributRubriqueBdd("MISS_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 0)]
		private long private_idMiss = 0;
		[BRIDATOAttributRubriqueBdd("MISS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 6, 10)]
		private String private_sMissCode = "";
		[BRIDATOAttributRubriqueBdd("PREST_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 6, 10)]
		private String private_sPrestCode = "";
		/// <summary>
		/// Label column is limited to 50 characters; longer text is cut by the setter.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ECHARGE_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 6, 50)]
		private String private_sLibelle = "";
		/// <summary>
		/// Completion date is held as text of up to 8 characters and checked in its setter rather
		/// than cut.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("ECHARGE_DATE_TERMINEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 10, 8)]
        private String private_dDateTerminee = "";
        
        /// <summary>Constructeur d'un enregistrement</summary>
        public BRIDATOEnrEcharge() {
		}

		/// <summary>Obtient le type de la table reliée à l'enregistrement (hérité de la classe abstraite BRIDATOEnr)</summary>
		/// <returns>BRIDATOTableEcharge</returns>
		public override Type getTypeBRIDATOTable() {
			return typeof(BRIDATOTableEcharge);
		}

		/// <summary>Retourne la primary key de l'enregistrement en string</summary>
		/// <returns>private_idId converti en String</returns>
		public override string ToString() {
			return private_idId.ToString();
		}

		/// <summary>ECHARGE_ID est la clé primaire de la table des échéances.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public long idId {
		    get { return this.private_idId; }
		    // History entries are keyed by the private field name, not the column name.
		    set {  if ( value != this.private_idId) {this.private_idId=value;AjouteHistoriqueModification("private_idId");}}
		}

		/// <summary>ADR_ID représente le numéro du dossier concerné par l'échéance.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public long idAdr {
		    get { return this.private_idAdr; }
		    set {  if ( value != this.private_idAdr) {this.private_idAdr=value;AjouteHistoriqueModification("private_idAdr");}}
		}

		/// <summary>EXO_CODE représente le code de l'exercice concerné par l'échéance.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sExoCode {
		    get { return this.private_sExoCode; }
		    set {  if ( value == null) value = "";
			if(value != this.private_sExoCode) { if ( value != null &&  value.Length > 10 ) {value = value.Substring(0, 10);} this.private_sExoCode=value;AjouteHistoriqueModification("private_sExoCode");}}
		}

		/// <summary>MISS_ID représente le numéro de la mission de travail concernée par l'échéance.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public long idMiss {
		    get { return this.private_idMiss; }
		    set {  if ( value != this.private_idMiss) {this.private_idMiss=value;AjouteHistoriqueModification("private_idMiss");}}
		}

		/// <summary>MISS_CODE représente le code de la mission de travail concernée par l'échéance.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sMissCode {
		    get { return this.private_sMissCode; }
		    set {  if ( value == null) value = "";
			if(value != this.private_sMissCode) { if ( value != null &&  value.Length > 10 ) {value = value.Substring(0, 10);} this.private_sMissCode=value;AjouteHistoriqueModification("private_sMissCode");}}
		}

		/// <summary>PREST_CODE représente le code de la prestation concernée par l'échéance.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sPrestCode {
		    get { return this.private_sPrestCode; }
		    set {  if ( value == null) value = "";
			if(value != this.private_sPrestCode) { if ( value != null &&  value.Length > 10 ) {value = value.Substring(0, 10);} this.private_sPrestCode=value;AjouteHistoriqueModification("private_sPrestCode");}}
		}

		/// <summary>ECHARGE_LIBELLE à une valeur qui dépond de la Prestation (PREST_CODE) :
	/// - Si BIL-EXE a la valeur ‘Comptes annuels’ (langue SEC).
	/// - Si COMP_FIS a la valeur ‘Liasse fiscale’ (langue SEC).
	/// - Si DEC1_FOR has the value ‘Formulaire de déclaration page 1’ (langue SEC).
	/// - Si DEC2_FOR has the value ‘Formulaire de déclaration page 2’ (langue SEC).
	/// - DS_FOR a la valeur ‘Formulaire de déclaration’ (langue SEC).
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sLibelle {
		    get { return this.private_sLibelle; }
		    set {  if ( value == null) value = "";
			// Labels longer than 50 characters are cut to their first 50 before storage.
			if(value != this.private_sLibelle) { if ( value != null &&  value.Length > 50 ) {value = value.Substring(0, 50);} this.private_sLibelle=value;AjouteHistoriqueModification("private_sLibelle");}}
		}

		/// <summary>ECHARGE_DATE_TERMINEE représente la date de terminée de l'échéance.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String dDateTerminee {
		    get { return this.private_dDateTerminee; }
		    set {  if ( value == null) value = "";
			// Empty text is accepted as no date; any other text must pass BRIDATODate.DateValide
			// with format 2 or an exception is thrown and the stored value stays unchanged.
			if(value != this.private_dDateTerminee) {if ( !string.IsNullOrEmpty(value) &&  ! BRIDATODate.DateValide(value ,(BRIDATODate.Format)2) )  throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date terminée) ");
			 this.private_dDateTerminee=value;AjouteHistoriqueModification("private_dDateTerminee");}}}

	}
}

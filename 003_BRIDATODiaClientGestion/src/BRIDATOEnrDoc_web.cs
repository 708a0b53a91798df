using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion {
	/// <summary>Encapsulation de la table DOC_WEB de la base DIAMANT</summary>
	[BRIDATOAttributTableBdd("DOC_WEB", false)]
	public class BRIDATOEnrDoc_web:BRIDATOEnr {
		/// <summary>
		/// Nullable key with a default constraint, so a new record may leave it null for the
		/// database to fill; ToString then gives empty text.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DOCW_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_DEFAULT, true, true, 470, 0)]
		private long? private_id;
		[BRIDATOAttributRubriqueBdd("DAA_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_DEFAULT, true, true, 470, 0)]
		private long? private_idDaaId;
		/// <summary>
		/// Sharing type is a plain int with no range check.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DOCW_I_TYPE_PARTAGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 800, 0)]
		private int private_iTypePartage = 0;
		[BRIDATOAttributRubriqueBdd("DOCW_PKEY", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 470, 150)]
		private String private_sPkey = "";
		/// <summary>
		/// Validity date and time kept as text of up to 14 characters; the setter only cuts length
		/// and does not check the format.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DOCW_VALIDITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 800, 14)]
		private String private_dhValidite = "";

        /// <summary>Constructeur d'un enregistrement</summary>
        public BRIDATOEnrDoc_web() {
		}

		/// <summary>Obtient le type de la table reliée à l'enregistrement (hérité de la classe abstraite BRIDATOEnr)</summary>
		/// <returns>BRIDATOTableDoc_web</returns>
		public override Type getTypeBRIDATOTable() {
			return typeof(BRIDATOTableDoc_web);
		}

		/// <summary>Retourne la primary key de l'enregistrement en string</summary>
		/// <returns>private_id converti en String</returns>
		public override string ToString() {
			return private_id.ToString();
		}

		/// <summary>DOCW_ID est la clé primaire de la table des documents web.</summary>
		public long? id {
		    get { return this.private_id; }
		    // Nullable comparison means assigning null to a null id records no change.
		    set {  if ( value != this.private_id) {this.private_id=value;AjouteHistoriqueModification("private_id");}}
		}

		/// <summary>DAA_ID représente l'identifiant du document associé.</summary>
		public long? idDaaId {
		    get { return this.private_idDaaId; }
		    set {  if ( value != this.private_idDaaId) {this.private_idDaaId=value;AjouteHistoriqueModification("private_idDaaId");}}
		}

		/// <summary>DOCW_PKEY représente la clé de partage du document.</summary>
		public String sPkey {
		    get { return this.private_sPkey; }
		    set {  if ( value == null) value = "";
			// Share keys longer than 150 characters are cut, so two long keys with the same first
			// 150 characters become equal.
			if(value != this.private_sPkey) { if ( value != null &&  value.Length > 150 ) {value = value.Substring(0, 150);} this.private_sPkey=value;AjouteHistoriqueModification("private_sPkey");}}
		}

		/// <summary>DOCW_VALIDITE représente la date et l'heure de fin de validité du partage.</summary>
		public String dhValidite {
		    get { return this.private_dhValidite; }
		    set {  if ( value == null) value = "";
			if(value != this.private_dhValidite) { if ( value != null &&  value.Length > 14 ) {value = value.Substring(0, 14);} this.private_dhValidite=value;AjouteHistoriqueModification("private_dhValidite");}}
		}

		/// <summary>DOCW_I_TYPE_PARTAGE indique le type de partage du document.</summary>
		public int iTypePartage {
		    get { return this.private_iTypePartage; }
		    set {  if ( value != this.private_iTypePartage) {this.private_iTypePartage=value;AjouteHistoriqueModification("private_iTypePartage");}}
		}

	}
}

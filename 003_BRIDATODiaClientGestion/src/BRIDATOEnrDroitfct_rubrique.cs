using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion {
	/// <summary>Encapsulation de la table DROITFCT_RUBRIQUE de la base DIAMANT</summary>
	[BRIDATOAttributTableBdd("DROITFCT_RUBRIQUE", false)]
	public class BRIDATOEnrDroitfct_rubrique:BRIDATOEnr {
		/// <summary>
		/// Primary key column; ToString returns it as text.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DTRUB_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 0)]
		private long private_idId = 0;
		/// <summary>
		/// Setters of the string properties turn null into empty text and cut values longer than
		/// the column size given here, 100 characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DTRUB_TABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 100)]
		private String private_sTable = "";
		[BRIDATOAttributRubriqueBdd("DTRUB_RUBRIQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 100)]
		private String private_sRubrique = "";
		/// <summary>
		/// Security level as stored; the table class casts it to BRIDATOEnumSecuriteRubrique
		/// without checking its range.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DTRUB_I_SEC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 0)]
		private int private_iSec = 0;
		/// <summary>
		/// Profile code limited to 10 characters, the same length as the profile codes matched in
		/// getLimitationsCollaborateur.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("PROFILFCT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 10)]
		private String private_sProfilfct = "";

        /// <summary>Constructeur d'un enregistrement</summary>
        public BRIDATOEnrDroitfct_rubrique() {
		}

		/// <summary>Obtient le type de la table reliée à l'enregistrement (hérité de la classe abstraite BRIDATOEnr)</summary>
		/// <returns>BRIDATOTableDroitfct_rubrique</returns>
		public override Type getTypeBRIDATOTable() {
			return typeof(BRIDATOTableDroitfct_rubrique);
		}

		/// <summary>Retourne la primary key de l'enregistrement en string</summary>
		/// <returns>private_idId converti en String</returns>
		public override string ToString() {
			return private_idId.ToString();
		}

		/// <summary>DTRUB_ID indique le droit d'accès fonctionnel à une rubrique
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public long idId {
		    get { return this.private_idId; }
		    // Change history is recorded only when the value really changes, so setting the same
		    // value leaves the record unmodified.
		    set {  if ( value != this.private_idId) {this.private_idId=value;AjouteHistoriqueModification("private_idId");}}
		}

		/// <summary>DTRUB_TABLE indique la table où la rubrique est présente.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sTable {
		    get { return this.private_sTable; }
		    set {  if ( value == null) value = "";
			// Truncation happens after the equality test, so a 120-character value unequal to the
			// stored text is cut to 100 and logged even if the cut result equals the stored one.
			if(value != this.private_sTable) { if ( value != null &&  value.Length > 100 ) {value = value.Substring(0, 100);} this.private_sTable=value;AjouteHistoriqueModification("private_sTable");}}
		}

		/// <summary>DTRUB_RUBRIQUE indique le champ concerné de la table où la rubrique est présente.
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sRubrique {
		    get { return this.private_sRubrique; }
		    set {  if ( value == null) value = "";
			if(value != this.private_sRubrique) { if ( value != null &&  value.Length > 100 ) {value = value.Substring(0, 100);} this.private_sRubrique=value;AjouteHistoriqueModification("private_sRubrique");}}
		}

		/// <summary>DTRUB_I_SEC indique le niveau de sécurité appliqué(0 : Aucune sécurité, 1&Consultation&, 2&Modification&,3&Ajout&, 4&Suppression&)
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public int iSec {
		    get { return this.private_iSec; }
		    set {  if ( value != this.private_iSec) {this.private_iSec=value;AjouteHistoriqueModification("private_iSec");}}
		}

		/// <summary>PROFILFCT_CODE indique le profil à laquelle il s'applique
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sProfilfct {
		    get { return this.private_sProfilfct; }
		    set {  if ( value == null) value = "";
			// A code over 10 characters is silently cut; two codes sharing their first 10
			// characters end up identical.
			if(value != this.private_sProfilfct) { if ( value != null &&  value.Length > 10 ) {value = value.Substring(0, 10);} this.private_sProfilfct=value;AjouteHistoriqueModification("private_sProfilfct");}}
		}

	}
}

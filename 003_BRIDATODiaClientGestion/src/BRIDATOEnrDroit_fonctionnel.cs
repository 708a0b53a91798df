using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion {
	/// <summary>Encapsulation de la table DROIT_FONCTIONNEL de la base DIAMANT</summary>
	[BRIDATOAttributTableBdd("DROIT_FONCTIONNEL", false)]
	public class BRIDATOEnrDroit_fonctionnel:BRIDATOEnr {
		/// <summary>
		/// Code is the key column and ToString returns it; setter cuts it to 10 characters.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DROITFCT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 10)]
		private String private_sCode = "";
		[BRIDATOAttributRubriqueBdd("DROITFCT_TITRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 100)]
		private String private_sTitre = "";
		[BRIDATOAttributRubriqueBdd("DROITFCT_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 100)]
		private String private_sLib = "";
		/// <summary>
		/// Nullable with a default constraint, so leaving it null lets the database supply the
		/// value.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DROITFCT_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_DEFAULT, true, true, 7, 0)]
		private int? private_iType;
		[BRIDATOAttributRubriqueBdd("DROITFCT_I_OPTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 0)]
		private long private_idIOption;
        [BRIDATOAttributRubriqueBdd("DROITFCT_B_NOMADE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 0)]
		private bool private_bNomade = false;
		[BRIDATOAttributRubriqueBdd("DROITFCT_B_DEFAULT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLCONSTRAINT_NONE, true, false, 7, 0)]
		private bool private_bDefault = false;

        /// <summary>Constructeur d'un enregistrement</summary>
        public BRIDATOEnrDroit_fonctionnel() {
		}

		/// <summary>Obtient le type de la table reliée à l'enregistrement (hérité de la classe abstraite BRIDATOEnr)</summary>
		/// <returns>BRIDATOTableDroit_fonctionnel</returns>
		public override Type getTypeBRIDATOTable() {
			return typeof(BRIDATOTableDroit_fonctionnel);
		}

		/// <summary>Retourne la primary key de l'enregistrement en string</summary>
		/// <returns>private_sCode converti en String</returns>
		public override string ToString() {
			return private_sCode.ToString();
		}

		/// <summary>DROITFCT_CODE indique le code d'une fonction accessible pour un collaborateur appartenant à un profil
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sCode {
		    get { return this.private_sCode; }
		    set {  if ( value == null) value = "";
			// Null becomes empty text before comparison, so assigning null to an empty code
			// records no change.
			if(value != this.private_sCode) { if ( value != null &&  value.Length > 10 ) {value = value.Substring(0, 10);} this.private_sCode=value;AjouteHistoriqueModification("private_sCode");}}
		}

		/// <summary>DROITFCT_TITRE indique le titre de la fonction accessible pour un collaborateur appartenant à un profil
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sTitre {
		    get { return this.private_sTitre; }
		    set {  if ( value == null) value = "";
			if(value != this.private_sTitre) { if ( value != null &&  value.Length > 100 ) {value = value.Substring(0, 100);} this.private_sTitre=value;AjouteHistoriqueModification("private_sTitre");}}
		}

		/// <summary>DROITFCT_LIB indique le libelle de la fonction accessible pour un collaborateur appartenant à un profil
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public String sLib {
		    get { return this.private_sLib; }
		    set {  if ( value == null) value = "";
			if(value != this.private_sLib) { if ( value != null &&  value.Length > 100 ) {value = value.Substring(0, 100);} this.private_sLib=value;AjouteHistoriqueModification("private_sLib");}}
		}

		/// <summary>DROITFCT_I_TYPE indique le type de droit fonctionnel ( ex: Menu, Fonction, ....)
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public int? iType {
		    get { return this.private_iType; }
		    // Comparison of nullable ints treats null and null as equal, so reassigning null
		    // records nothing.
		    set {  if ( value != this.private_iType) {this.private_iType=value;AjouteHistoriqueModification("private_iType");}}
		}

		/// <summary>DROITFCT_I_OPTION indique le code de l'option correspondante:
	/// - Onglets
	/// - Affichages
	/// - Codification
	/// - Bureau / Menus / Favoris
	/// - Sauvegarde automatique
	/// - Modèles
	/// - Facturation électronique
	/// - Export du dossier comptable
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public long idIOption {
		    get { return this.private_idIOption; }
		    set {  if ( value != this.private_idIOption) {this.private_idIOption=value;AjouteHistoriqueModification("private_idIOption");}}
		}

		/// <summary>DROITFCT_B_NOMADE indique si la fonction est accessible ou non en mode NOMADE
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public bool bNomade {
		    get { return this.private_bNomade; }
		    set {  if ( value != this.private_bNomade) {this.private_bNomade=value;AjouteHistoriqueModification("private_bNomade");}}
		}

		/// <summary>DROITFCT_B_DEFAULT indique si il faut conserver les paramètres par défaut
	/// Aucune table n'utilise cette colonne en forein key</summary>
		public bool bDefault {
		    get { return this.private_bDefault; }
		    // Boolean flags record history only when toggled.
		    set {  if ( value != this.private_bDefault) {this.private_bDefault=value;AjouteHistoriqueModification("private_bDefault");}}
		}

	}
}

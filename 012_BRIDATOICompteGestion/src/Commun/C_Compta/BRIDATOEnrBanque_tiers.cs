/*
 * Maps one row of the BANQUE_TIERS table onto private fields, with each attribute giving the
 * column name, whether the column is the key (only BQE_CODE is), and a default such as
 * BRIDATO_NULL, "0" or "R". The public setters turn a null or empty string into "", cut strings to
 * a fixed maximum length, and store a value and call AjouteHistoriqueModification with the private
 * field name only when it differs from the current one. For example, setting sEtab to "1234567"
 * stores "12345". getTypeBRIDATOTable ties the record to BRIDATOTableBanque_tiers, which copies
 * these properties to and from Banque_tiers entities.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Permet de gérer l'enregistrement de la structure BANQUE_TIERS.
    /// </summary>
    [BRIDATOAttributTableBdd("BANQUE_TIERS", false, false)]
    public class BRIDATOEnrBanque_tiers : BRIDATOEnr
    {
        #region Attributs

		/// <summary>
        /// Id.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private int private_iId = 0;
		
		/// <summary>
        /// TiersCode.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_CODE", false, "0", true, false)]
        private int private_iTierCode = 0;
		
		/// <summary>
        /// DateRum.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_DATE_RUM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private DateTime private_dDateRum;

		/// <summary>
        /// DateFrst.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_DATE_FRST", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private DateTime private_dDateFrst;

		/// <summary>
        /// Lib.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sLib = "";
		
		/// <summary>
        /// Dom.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_DOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sDom = "";
		
		/// <summary>
        /// Etab.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_ETAB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sEtab = "";
		
		/// <summary>
        /// Guichet.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_GUICHET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sGuichet = "";
		
		/// <summary>
        /// Cpt.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sCpt = "";
		
		/// <summary>
        /// Regl.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_REGL", false, "R", true, false)]
        private string private_sRegl = "";
		
		/// <summary>
        /// NumVoie.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_NUM_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sNumVoie = "";
		
		/// <summary>
        /// NatVoie.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_NAT_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sNatVoie = "";
		
		/// <summary>
        /// Hameau.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_HAMEAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sHameau = "";
		
		/// <summary>
        /// Cplt.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_CPLT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sCplt = "";
		
		/// <summary>
        /// Postal.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_POSTAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sPostal = "";
		
		/// <summary>
        /// Bureau.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_BUREAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sBureau = "";
		
		/// <summary>
        /// Iban.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_IBAN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sIban = "";
		
		/// <summary>
        /// Swift.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_SWIFT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sSwift = "";
		
		/// <summary>
        /// Rum.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_RUM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sRum = "";
		
        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public BRIDATOEnrBanque_tiers() { }

        /// <summary>
        /// Retourne le type de la table actuellement utilisée.
        /// </summary>
        /// <returns>Le type de la table actuelle</returns>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableBanque_tiers); }

        /// <summary>
        /// Retourne la valeur de l'id. Méthode redéfinis pour la lisibilité dans les GZ.
        /// </summary>
        /// <returns>id</returns>
        public override string ToString()
        {
            // Returns only the key as text, read straight from the field, so no change history is
            // recorded. A record with iId 42 shows as "42", and a new record whose key was never
            // set shows as "0" because the field starts at 0.
            return private_iId.ToString();
        }

        #endregion

        #region Accesseurs (Get/Set)
		
		/// <summary>
        /// Id.
        /// </summary>
        public int iId { get { return private_iId; } set { if (value != private_iId) { private_iId = value; AjouteHistoriqueModification("private_iId"); } } }
		
		/// <summary>
        /// Lib.
        /// </summary>
        public string sLib { get { return private_sLib; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sLib) { if (!string.IsNullOrEmpty(value) && value.Length > 50 ) { value = value.Substring(0, 50); } private_sLib = value; AjouteHistoriqueModification("private_sLib"); } } }
		
		/// <summary>
        /// Dom.
        /// </summary>
        public string sDom { get { return private_sDom; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sDom) { if (!string.IsNullOrEmpty(value) && value.Length > 24 ) { value = value.Substring(0, 24); } private_sDom = value; AjouteHistoriqueModification("private_sDom"); } } }
		
		/// <summary>
        /// Etab.
        /// </summary>
        public string sEtab { get { return private_sEtab; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sEtab) { if (!string.IsNullOrEmpty(value) && value.Length > 5 ) { value = value.Substring(0, 5); } private_sEtab = value; AjouteHistoriqueModification("private_sEtab"); } } }
		
		/// <summary>
        /// Guichet.
        /// </summary>
        public string sGuichet { get { return private_sGuichet; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sGuichet) { if (!string.IsNullOrEmpty(value) && value.Length > 5 ) { value = value.Substring(0, 5); } private_sGuichet = value; AjouteHistoriqueModification("private_sGuichet"); } } }
		
		/// <summary>
        /// Cpt.
        /// </summary>
        public string sCpt { get { return private_sCpt; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sCpt) { if (!string.IsNullOrEmpty(value) && value.Length > 11 ) { value = value.Substring(0, 11); } private_sCpt = value; AjouteHistoriqueModification("private_sCpt"); } } }
		
		/// <summary>
        /// Regl.
        /// </summary>
        public string sRegl { get { return private_sRegl; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sRegl) { if (!string.IsNullOrEmpty(value) && value.Length > 1 ) { value = value.Substring(0, 1); } private_sRegl = value; AjouteHistoriqueModification("private_sRegl"); } } }
		
		/// <summary>
        /// TiersCode.
        /// </summary>
        public int iTierCode { get { return private_iTierCode; } set { if (value != private_iTierCode) { private_iTierCode = value; AjouteHistoriqueModification("private_iTierCode"); } } }
		
		/// <summary>
        /// NumVoie.
        /// </summary>
        public string sNumVoie { get { return private_sNumVoie; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sNumVoie) { if (!string.IsNullOrEmpty(value) && value.Length > 4 ) { value = value.Substring(0, 4); } private_sNumVoie = value; AjouteHistoriqueModification("private_sNumVoie"); } } }
		
		/// <summary>
        /// NatVoie.
        /// </summary>
        public string sNatVoie { get { return private_sNatVoie; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sNatVoie) { if (!string.IsNullOrEmpty(value) && value.Length > 32 ) { value = value.Substring(0, 32); } private_sNatVoie = value; AjouteHistoriqueModification("private_sNatVoie"); } } }
		
		/// <summary>
        /// Hameau.
        /// </summary>
        public string sHameau { get { return private_sHameau; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sHameau) { if (!string.IsNullOrEmpty(value) && value.Length > 32 ) { value = value.Substring(0, 32); } private_sHameau = value; AjouteHistoriqueModification("private_sHameau"); } } }
		
		/// <summary>
        /// Cplt.
        /// </summary>
        public string sCplt { get { return private_sCplt; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sCplt) { if (!string.IsNullOrEmpty(value) && value.Length > 32 ) { value = value.Substring(0, 32); } private_sCplt = value; AjouteHistoriqueModification("private_sCplt"); } } }
		
		/// <summary>
        /// Postal.
        /// </summary>
        public string sPostal { get { return private_sPostal; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sPostal) { if (!string.IsNullOrEmpty(value) && value.Length > 5 ) { value = value.Substring(0, 5); } private_sPostal = value; AjouteHistoriqueModification("private_sPostal"); } } }
		
		/// <summary>
        /// Bureau.
        /// </summary>
        public string sBureau { get { return private_sBureau; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sBureau) { if (!string.IsNullOrEmpty(value) && value.Length > 32 ) { value = value.Substring(0, 32); } private_sBureau = value; AjouteHistoriqueModification("private_sBureau"); } } }
		
		/// <summary>
        /// Iban.
        /// </summary>
        public string sIban { get { return private_sIban; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sIban) { if (!string.IsNullOrEmpty(value) && value.Length > 50 ) { value = value.Substring(0, 50); } private_sIban = value; AjouteHistoriqueModification("private_sIban"); } } }
		
		/// <summary>
        /// Swift.
        /// </summary>
        public string sSwift { get { return private_sSwift; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sSwift) { if (!string.IsNullOrEmpty(value) && value.Length > 16 ) { value = value.Substring(0, 16); } private_sSwift = value; AjouteHistoriqueModification("private_sSwift"); } } }
		
		/// <summary>
        /// Rum.
        /// </summary>
        public string sRum { get { return private_sRum; } set { if (string.IsNullOrEmpty(value)) value = ""; if (value != private_sRum) { if (!string.IsNullOrEmpty(value) && value.Length > 35 ) { value = value.Substring(0, 35); } private_sRum = value; AjouteHistoriqueModification("private_sRum"); } } }
		
		/// <summary>
        /// DateRum.
        /// </summary>
        public DateTime dDateRum { get { return private_dDateRum; } set { if (value != private_dDateRum) { private_dDateRum = value; AjouteHistoriqueModification("private_dDateRum"); } } }
		
		/// <summary>
        /// DateFrst.
        /// </summary>
        public DateTime dDateFrst { get { return private_dDateFrst; } set { if (value != private_dDateFrst) { private_dDateFrst = value; AjouteHistoriqueModification("private_dDateFrst"); } } }
		
        #endregion
    }
}

using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta {
    /// <summary>
    /// Permet de gérer l'enregistrement de la structure ARCHIVAGE_ADN_COMPTA.
    /// </summary>
    [BRIDATOAttributTableBdd("ARCHIVAGE_ADN_COMPTA", false, false)]
    public class BRIDATOEnrArchivage_adn_compta : BRIDATOEnr {
        #region Attributs

        /// <summary>
        /// Id de l'archivage.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private int private_iId;

        /// <summary>
        /// Début d'exercice du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_DEBUT_EX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private DateTime private_dDebutEx;

        /// <summary>
        /// Fin d'exercice du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_FIN_EX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private DateTime private_dFinEx;

        /// <summary>
        /// Date de création du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_DATE_GEN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private DateTime private_dDateGen;

        /// <summary>
        /// Code du cabinet du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CAB_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sCabCode = "";

        /// <summary>
        /// Code du dossier du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sDosCode = "";

        /// <summary>
        /// Code de la collection du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sColCode = "";

        /// <summary>
        /// Code de l'état d'avancement du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_ACS", false, " ", true, false)]
        private string private_sAcs = "";

        /// <summary>
        /// Commentaire sur l'état d'avancement du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_ACSMEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sAcsmem = "";

        /// <summary>
        /// Code du statut du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_ARS", false, " ", true, false)]
        private string private_sArs = "";

        /// <summary>
        /// Commentaire sur le statut du jeton archivé.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_ARSMEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sArsmem = "";

        /// <summary>
        /// Numéro de l'archivage de piece comptable.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_ADSNUM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sAdsnum = "";

        /// <summary>
        /// Stored in column ARCH_NUM; the sNum setter caps the value at 20 characters, the same
        /// limit as sAdsnum.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_NUM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sNum = "";

        /// <summary>
        /// Stored in column ARCH_NOM_FICHIER; the sNomFichier setter cuts anything longer than 255
        /// characters, so a longer file name is kept truncated without any error.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_NOM_FICHIER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATO_NULL, true, false)]
        private string private_sNomFichier = "";

        /// <summary>
        /// Integer column whose declared default is "0", matching the field initializer, so a new
        /// record and the column default agree.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARCH_JDC_PREPARE", false, "0", true, false)]
        private int private_iJdcPrepare = 0;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public BRIDATOEnrArchivage_adn_compta() { }

        /// <summary>
        /// Retourne le type de la table actuellement utilisée.
        /// </summary>
        /// <returns>Le type de la table actuelle</returns>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableArchivage_adn_compta); }

        /// <summary>
        /// Retourne la valeur de l'id. Méthode redéfinis pour la lisibilité dans les GZ.
        /// </summary>
        /// <returns>id</returns>
        public override string ToString()
        {
            // Only the key is shown here; a record not yet saved usually has an id of 0, so
            // several unsaved records look identical in this display.
            return this.private_iId.ToString();
        }

        #endregion

        #region Accesseurs (Get/Set)

        /// <summary>
        /// Id de l'archivage.
        /// </summary>
        public int iId { get { return this.private_iId; } set { if (value != this.private_iId) { this.private_iId = value; AjouteHistoriqueModification("private_iId"); } } }

        /// <summary>
        /// Code du cabinet du jeton archivé.
        /// </summary>
        public string sCabCode { get { return this.private_sCabCode; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sCabCode) { if (!String.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); } this.private_sCabCode = value; AjouteHistoriqueModification("private_sCabCode"); } } }

        /// <summary>
        /// Code du dossier du jeton archivé.
        /// </summary>
        public string sDosCode { get { return this.private_sDosCode; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sDosCode) { if (!String.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); } this.private_sDosCode = value; AjouteHistoriqueModification("private_sDosCode"); } } }

        /// <summary>
        /// Code de la collection du jeton archivé.
        /// </summary>
        public string sColCode { get { return this.private_sColCode; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sColCode) { if (!String.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); } this.private_sColCode = value; AjouteHistoriqueModification("private_sColCode"); } } }

        /// <summary>
        /// Début d'exercice du jeton archivé.
        /// </summary>
        public DateTime dDebutEx { get { return this.private_dDebutEx; } set { if (value != this.private_dDebutEx) { this.private_dDebutEx = value; AjouteHistoriqueModification("private_dDebutEx"); } } }

        /// <summary>
        /// Fin d'exercice du jeton archivé.
        /// </summary>
        public DateTime dFinEx { get { return this.private_dFinEx; } set { if (value != this.private_dFinEx) { this.private_dFinEx = value; AjouteHistoriqueModification("private_dFinEx"); } } }

        /// <summary>
        /// Date de création du jeton archivé.
        /// </summary>
        public DateTime dDateGen { get { return this.private_dDateGen; } set { if (value != this.private_dDateGen) { this.private_dDateGen = value; AjouteHistoriqueModification("private_dDateGen"); } } }

        /// <summary>
        /// Code de l'état d'avancement du jeton archivé.
        /// </summary>
        public string sAcs { get { return this.private_sAcs; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sAcs) { if (!String.IsNullOrEmpty(value) && value.Length > 1) { value = value.Substring(0, 1); } this.private_sAcs = value; AjouteHistoriqueModification("private_sAcs"); } } }

        /// <summary>
        /// Commentaire sur l'état d'avancement du jeton archivé.
        /// </summary>
        public string sAcsmem { get { return this.private_sAcsmem; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sAcsmem) { this.private_sAcsmem = value; AjouteHistoriqueModification("private_sAcsmem"); } } }

        /// <summary>
        /// Code du statut du jeton archivé.
        /// </summary>
        public string sArs { get { return this.private_sArs; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sArs) { if (!String.IsNullOrEmpty(value) && value.Length > 100) { value = value.Substring(0, 100); } this.private_sArs = value; AjouteHistoriqueModification("private_sArs"); } } }

        /// <summary>
        /// Commentaire sur le statut du jeton archivé.
        /// </summary>
        public string sArsmem { get { return this.private_sArsmem; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sArsmem) { this.private_sArsmem = value; AjouteHistoriqueModification("private_sArsmem"); } } }

        /// <summary>
        /// Numéro de l'archivage de piece comptable.
        /// </summary>
        public string sAdsnum { get { return this.private_sAdsnum; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sAdsnum) { if (!String.IsNullOrEmpty(value) && value.Length > 20) { value = value.Substring(0, 20); } this.private_sAdsnum = value; AjouteHistoriqueModification("private_sAdsnum"); } } }

        /// <summary>
        /// Null or empty becomes "", and a value longer than 20 characters is cut to its first 20.
        /// The modification history is recorded only when the value really changes, compared before
        /// truncation: setting "A" twice logs once.
        /// </summary>
        public string sNum { get { return this.private_sNum; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sNum) { if (!String.IsNullOrEmpty(value) && value.Length > 20) { value = value.Substring(0, 20); } this.private_sNum = value; AjouteHistoriqueModification("private_sNum"); } } }

        /// <summary>
        /// Same pattern as the other string setters: null turns into "", the change test happens
        /// before truncation, and the stored value never exceeds 255 characters.
        /// </summary>
        public string sNomFichier { get { return this.private_sNomFichier; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value != this.private_sNomFichier) { if (!String.IsNullOrEmpty(value) && value.Length > 255) { value = value.Substring(0, 255); } this.private_sNomFichier = value; AjouteHistoriqueModification("private_sNomFichier"); } } }

        /// <summary>
        /// Records a history entry only when the new value differs, so assigning the current value
        /// leaves the record unmarked as modified.
        /// </summary>
        public int iJdcPrepare { get { return this.private_iJdcPrepare; } set { if (value != this.private_iJdcPrepare) { this.private_iJdcPrepare = value; AjouteHistoriqueModification("private_iJdcPrepare"); } } }
        #endregion
    }
}

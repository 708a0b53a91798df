using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// BRIDATOEnr Représentant une ligne en table de la table "INFOS_MODELE"
    /// </summary>
    [BRIDATOAttributTableBdd("INFOS_MODELE", false, false)]
	public class BRIDATOEnrInfos_modele : BRIDATOEnr
	{
		#region Variables locales
        /// <summary>
        /// The key column IM_CODE; the entity layer treats 0 as a record that has not been saved
        /// yet.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IM_CODE", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        int private_iId;
        /// <summary>
        /// The only nullable column of this table; the value it links to is what
        /// SelectEnrsParModCode and DeleteParModCode filter on.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MOD_CODE", false, (BRIDATOAttributRubriqueBdd.ACDSQLConst)2, true, true, 1, 0)]
        Int32? private_iModCode;
        /// <summary>
        /// The declared width of 255 matches the truncation done in the sInfo setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IM_INFO", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 255)]
        String private_sInfo = "";
		#endregion

		#region Constructeurs
        /// <summary>
        /// Constructeur spécifique : Enregistrement de la table INFOS_MODELE
        /// </summary>
        public BRIDATOEnrInfos_modele()
        {}

        #region Fonctions spécifiques
        /// <summary>
        /// Retourne l'info du type de l'BRIDATOTable associé à l'enregistrement
        /// This is BRIDATOEnrDossier => BRIDATOTableDossier
        /// </summary>
        /// <returns>Type de la Table associée à l'enregistrement</returns>
        public override Type getTypeBRIDATOTable()
        { return typeof(BRIDATOTableInfos_modele); }

		/// <summary>
        /// Permet d'afficher une représentation de l'enregistrement
        /// </summary>
        /// <returns>Retourne un string de la classe</returns>
        public override string ToString()
        { return private_iId.ToString(); }
        #endregion
		#endregion

		#region Interface entité BRIDATOEnrInfos_modele
        /// <summary>
        /// Accès en lecture-écriture de IId
        /// </summary>
        public int iId
        {
            get { return private_iId; }
            set
            {
                // History is recorded only when the value really changes, so setting the same id
                // again does not mark the record as modified.
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de IModCode
        /// </summary>
        public Int32? iModCode
        {
            get { return private_iModCode; }
            set
            {
                if (value != private_iModCode)
                {
                    private_iModCode = value;
                    AjouteHistoriqueModification("private_iModCode");
                }
            }
        }

        /// <summary>
        /// Accès en lecture-écriture de SInfo
        /// </summary>
        public String sInfo
        {
            get { return private_sInfo; }
            set
            { 
                // Null is stored as an empty string, so the column never receives null from this
                // setter.
                if (value == null || string.IsNullOrEmpty(value)) value = "";
                if (value != private_sInfo)
                {
                    // Values longer than the column width of 255 are truncated instead of
                    // rejected, so data past the limit is lost without an error.
                    if (value != null && value.Length > 255) { value = value.Substring(0, 255); } 
                    private_sInfo = value;
                    AjouteHistoriqueModification("private_sInfo");
                }
            }
        }
		#endregion
	}
}

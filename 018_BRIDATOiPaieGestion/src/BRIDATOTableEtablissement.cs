using BRIDATO.SQL;
using BRIDATO.Util;
using System;


namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe de la table "ETABLISSEMENT".
    /// </summary>
    class BRIDATOTableEtablissement : BRIDATOTable<BRIDATOEnrEtablissement>
    {
        /// <summary>
        /// Contructeur.
        /// </summary>
        public BRIDATOTableEtablissement(BRIDATOBddCnx bddcnx) : base(bddcnx)
		{
        }

        /// <summary>
        /// Contructeur.
        /// </summary>
        internal BRIDATOTableEtablissement(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
        }

        #region Methodes d'origine ----------------------------------------------------------------



        /// <summary>
        /// Donne le type de la table des enregistrement.
        /// </summary>
		/// <returns>Type.</returns>
        protected override System.Type getTypeEnregistrement()
        {
            // Tells the generic base which record class the rows of ETABLISSEMENT are mapped to.
            return typeof(BRIDATOEnrEtablissement);

        }
        #endregion
    }
}

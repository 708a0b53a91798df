using BRIDATO.SQL;
using BRIDATO.Util;


namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe de la table "ENFANT".
    /// </summary>
    class BRIDATOTableEnfant : BRIDATOTable<BRIDATOEnrEnfant>
    {
        /// <summary>
        /// Contructeur.
        /// </summary>
        public BRIDATOTableEnfant(BRIDATOBddCnx bddcnx) : base(bddcnx)
		{
        }

        /// <summary>
        /// Contructeur.
        /// </summary>
        internal BRIDATOTableEnfant(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
		{
        }
        #region Methodes d'origine ----------------------------------------------------------------



        /// <summary>
        /// Donne le type de la table des enregistrement.
        /// </summary>
		/// <returns>Type.</returns>
        protected override System.Type getTypeEnregistrement()
        {
            // Tells the generic base which record class the rows of ENFANT are mapped to.
            return typeof(BRIDATOEnrEnfant);
        }




        #endregion

        #region Methodes Spécifiques --------------------------------------------------------------


        /// <summary>
        /// Recupère tous les enfants liés à un employé.
        /// </summary>
        public BRIDATOEnrEnfant[] recupEnfants(BRIDATOEnrEmploye employé)
        {
            // Selects the children whose EMP_ID equals the employee's id and returns the table's
            // current record array, which the next select on this table replaces.
            this.SQLSelectEnregistrements("EMP_ID=" + employé.idId);

            return this.enregistrements;
        }


        /// <summary>
        /// Supprime l'enfant passé en paramètre.
        /// </summary>
        public void supprimeEnfant(BRIDATOEnrEnfant enfant)
        {
            
            this.DeleteEnregistrement(enfant);
        }

        /// <summary>
        /// Supprime les enfants de l'employé passé en paramètre.
        /// </summary>
        public void supprimeEnfants(BRIDATOEnrEmploye employé)
        {
            // Reuses recupEnfants, so the table's loaded records are left holding this employee's
            // children after the delete.
            DeleteEnregistrements(recupEnfants(employé));
        }
        #endregion
    }

}

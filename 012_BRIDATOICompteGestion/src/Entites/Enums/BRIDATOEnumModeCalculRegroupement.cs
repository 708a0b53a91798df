namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    /// <summary>
    /// Selects how accounts are grouped. Values are implicit, so the member order matters.
    /// </summary>
    public enum BRIDATOEnumModeCalculRegroupement
    {
        /// <summary>
        ///     regroupement selon les racines
        /// </summary>
        Racine,

        /// <summary>
        ///     regroupement selon un code regroupement saisie le comptes
        /// </summary>
        Regroupement,

        /// <summary>
        ///     regroupement selon les imputations sur les categoriesBalance et plan de regroupement Liasse Fiscale dans les
        ///     comptes
        /// </summary>
        Categorie
    }
}

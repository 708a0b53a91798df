namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    /// <summary>
    /// Values are implicit (N = 0, NP1 = 1, NM1 = 2), so reordering members changes the stored
    /// numbers.
    /// </summary>
    public enum BRIDATOEnumExerciceRelatif
    {
        /// <summary>
        ///     pour l'exercice en cours
        /// </summary>
        N,

        /// <summary>
        ///     pour l'exercice Suivant
        /// </summary>
        NP1,

        /// <summary>
        ///     pour l'exercice Precedent
        /// </summary>
        NM1
    }
}

namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    /// <summary>
    /// Values are implicit, from 0 for mpTempsReel to 4 for mpDatePerso. Append rather than insert.
    /// </summary>
    public enum BRIDATOEnumModePublicationiComptes
    {
        /// <summary>
        ///     temps réel
        /// </summary>
        mpTempsReel,

        /// <summary>
        ///     Date de revision
        /// </summary>
        mpDateRevision,

        /// <summary>
        ///     apd la derniere declaration fiscale
        /// </summary>
        mpDerniereDeclaration,

        /// <summary>
        ///     apres validation ecriture
        /// </summary>
        mpValidationEcr,

        /// <summary>
        ///     date personalise
        /// </summary>
        mpDatePerso
    }
}

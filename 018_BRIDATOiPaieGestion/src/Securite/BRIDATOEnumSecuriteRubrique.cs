namespace BRIDATO.iPaie.Gestion.Securite
{
    public enum BRIDATOEnumSecuriteRubrique
    {
        /// <summary>
        /// Stored as integers starting at 1.
        /// </summary>
        Aucune = 1,
        GriseNonModifiable = 2,
        Invisible = 3 //Pas de champs ni de libellé
    }
}

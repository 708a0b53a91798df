namespace BRIDATO.DiaClient.Gestion.GED.Enum
{
    /// <summary>
    /// Mode d'ajout d'un document dans la GED.
    /// </summary>
    public enum BRIDATOEnumModeAjout
    {
        /// <summary>Toujours un nouveau document.</summary>
        ajoute = 0,
        /// <summary>Un document de même nom dans le même dossier et le même plan de classement reçoit le nouveau fichier.</summary>
        ecraseSiPresent = 1
    }
}

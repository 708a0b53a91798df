namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    /// <summary>
    /// Enumération permettant d'obtenir l'état de dépense de la recette.
    /// </summary>
    public enum BRIDATOEnumEtatDepenseRecette
    {
        /// <summary>
        /// _AUCUN is -1 so "unknown" stays apart from 0, which means no.
        /// </summary>
        _AUCUN = -1,
        _NON = 0,
        _OUI = 1
    }
}

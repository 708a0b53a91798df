namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    /// <summary>
    /// Decides which of a threshold's two values must be the lower. With 1 the warning is below
    /// critical; with 2 critical is below the warning. Aucun means no ordering check.
    /// </summary>
    public enum BRIDATOEnumSeuilControleSaisie
    {
        // ----------------------------------
        // Identifiant 03 = Identifiant du 'SP_EBASE_CONTROLE_SAISIE'
        // Identifiant 09 = Référence de la traduction
        // ----------------------------------

        Aucun = 0,

        AvertissementInferieurCritique = 1,
        CritiqueInferieurAvertissement = 2,
    }
}

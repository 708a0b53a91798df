namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    /// <summary>
    /// Input format of a threshold value, either a whole number or money. Aucun is used where the
    /// threshold takes no typed value.
    /// </summary>
    public enum BRIDATOEnumSeuilMasqueSaisie
    {
        // ----------------------------------
        // Identifiant 03 = Identifiant du 'SP_EBASE_MASQUE_SAISIE'
        // Identifiant 09 = Référence de la traduction
        // Attribut BRIDATOAttributMasqueSaisie
        // ----------------------------------

        Aucun = 0,
        Entier = 1,
        Monetaire = 2,
    }
}

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    /// <summary>
    /// Unit in which an indicator value is shown. Monetaire = 0 is the value of an unset field.
    /// </summary>
    public enum BRIDATOEnumUnite
    {
        // Identifiant 03 = ENUM REF_TRAITEMENT_UNITE 
        // Identifiant 09 = Libellé de l'unité
        // Identifiant 10 = Order by du libellé

        Monetaire = 0,

        Numerique = 1,

        Pourcentage = 2,
    }
}

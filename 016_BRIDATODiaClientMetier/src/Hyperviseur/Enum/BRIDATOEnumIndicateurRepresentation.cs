namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    /// <summary>
    /// Chart type of an indicator. Aucun = 0 is the value of an unset field, so a missing type
    /// reads as no chart.
    /// </summary>
    public enum BRIDATOEnumIndicateurRepresentation
    {
        // ----------------------------------------------
        // Id 03 = Défini dans le graphe SP_EBASE_INDICATEURS_REPRESENTATION
        // Id 09 = Refus : TRAD.REFERENCE
        // Id 10 = Statut : TRAD.REFERENCE ( "Désactivé pour le moment.")
        // ----------------------------------------------

        Aucun = 0,
        Compteur = 1,
        Histogramme = 2,
        Camembert = 3,
        Avancement = 4,
    }
}

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Matches the _ORIGINE_ constants in BRIDATOBddiPaieCnx.
    /// </summary>
    public enum BRIDATOEnumProduit
    {
        _DIAPAIE = 1,
        _SALAIREEXPERT = 2
    }
}

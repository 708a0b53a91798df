namespace BRIDATO.Sign.Enum
{
    /// <summary>
    /// Pages portant le tampon visuel
    /// </summary>
    public enum BRIDATOEnumPagination
    {
        FIRST,
        LAST,
        ALL,
        PERSO
    }
}

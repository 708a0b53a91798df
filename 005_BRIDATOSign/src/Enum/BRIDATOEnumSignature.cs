namespace BRIDATO.Sign.Enum
{
    /// <summary>
    /// Type de signature : signature (approbation) ou certification
    /// </summary>
    public enum BRIDATOEnumSignature
    {
        SIGNATURE,
        CERTIFICATION
    }
}

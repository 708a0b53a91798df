namespace BRIDATO.Sign.Enum
{
    /// <summary>
    /// Magasins de certificats windows
    /// </summary>
    public enum BRIDATOEnumCertificateStore
    {
        PERSONNEL,
        AUTORITE_CERTIFICATION,
        AUTORITE_CONFIANCE
    }
}

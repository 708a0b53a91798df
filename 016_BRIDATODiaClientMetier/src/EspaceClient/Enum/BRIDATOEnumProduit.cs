namespace BRIDATO.DiaClient.Metier.EspaceClient.Enum;
public enum BRIDATOEnumProduit
{
    /// <summary>
    /// Explicit product identifiers. IIxviNex uses 9999999.
    /// </summary>
    DiaClient = 5,
    DiaPaie = 35,
    Expert = 240,
    IIxviNex = 9999999
}

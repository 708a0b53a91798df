namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    /// <summary>
    /// One bank statement, linked to the bank data through BridatoCode.
    /// </summary>
    public interface IReleveBridatoBanque
    {
        int BridatoCode { get; set; }
        LigneReleveBRIDATOBanque[] LignesReleveBridatoBanque { get; set; }
    }
}

/*
 * Declares an entry keyed by Id, with seven Bqr-prefixed strings and the BridatoCode integer also
 * found on the task contract.
 */
namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    public interface IRibBridatoBanque
    {
        int Id { get; set; }
        int BridatoCode { get; set; }
        string BqrEtab { get; set; }
        string BqrGuichet { get; set; }
        string BqrCpt { get; set; }
        string BqrRib { get; set; }
        string BqrIban { get; set; }
        string BqrSwift { get; set; }
        string BqrLib { get; set; }
    }
}

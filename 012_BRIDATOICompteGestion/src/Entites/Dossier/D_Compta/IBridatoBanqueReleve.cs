/*
 * Declares a read-write record tying an int BridatoCode to the string fields BqrEtab, BqrGuichet,
 * BqrCpt, BqrRib, BqrIban, BqrSwift and BqrLib.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBridatoBanqueReleve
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

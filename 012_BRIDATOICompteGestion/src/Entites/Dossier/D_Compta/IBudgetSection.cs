/*
 * Declares a read-write record with a string Id, a Lib, a BrCode, and Invers and Detail flags.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBudgetSection
    {
        string Id { get; set; }
        string Lib { get; set; }
        string BrCode { get; set; }
        bool Invers { get; set; }
        bool Detail { get; set; }
    }
}

/*
 * Declares one line with Tireur, Payeur and Piece strings, a double Montant, an integer BorCode,
 * and string CptCode and LeCode.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILigneBordereau
    {
        int Id { get; set; }
        string Tireur { get; set; }
        string Payeur { get; set; }
        string Piece { get; set; }
        double Montant { get; set; }
        int BorCode { get; set; }
        string CptCode { get; set; }
        string LeCode { get; set; }
    }
}

/*
 * Declares Op, Mt, LeCode, TvaCode and DateTaux; LeCode is an int here but a string in
 * ILigneBordereau.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILigneTvaEncaissement
    {
        int Id { get; set; }
        string Op { get; set; }
        double Mt { get; set; }
        int LeCode { get; set; }
        string TvaCode { get; set; }
        System.DateTime DateTaux { get; set; }
    }
}

/*
 * Declares three settable strings: Id, Lib and Model.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IDestinataireNote
    {
        string Id { get; set; }
        string Lib { get; set; }
        string Model { get; set; }
    }
}

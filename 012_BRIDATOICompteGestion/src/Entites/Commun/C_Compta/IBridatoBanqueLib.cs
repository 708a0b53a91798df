/*
 * Declares a pair of strings, Id and Lib, both settable.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IBridatoBanqueLib
    {
        string Id { get; set; }
        string Lib { get; set; }
    }
}

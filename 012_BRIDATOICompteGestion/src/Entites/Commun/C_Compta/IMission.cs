/*
 * Declares two settable strings, Id and Lib.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IMission
    {
        string Id { get; set; }
        string Lib { get; set; }
    }
}

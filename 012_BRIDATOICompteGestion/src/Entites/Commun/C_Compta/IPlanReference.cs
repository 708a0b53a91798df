/*
 * Declares the same two strings, Id and Lib, as IPlanEcheancier.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IPlanReference
    {
        string Id { get; set; }
        string Lib { get; set; }
    }
}

/*
 * Declares two settable strings, Id and Lib.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IPlanEcheancier
    {
        string Id { get; set; }
        string Lib { get; set; }

    }
}

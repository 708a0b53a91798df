/*
 * Declares two settable strings, Id and EcCode.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ICorrespEic
    {
        string Id { get; set; }
        string EcCode { get; set; }
    }
}

/*
 * Declares a string Id and Lib with a MasqueSaisie flag.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IEcritureType
    {
        string Id { get; set; }
        string Lib { get; set; }
        bool MasqueSaisie { get; set; }
    }
}

/*
 * Declares a read-write record of a string Id, a Lib and a MasqueSaisie flag.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IEcritureType
    {
        string Id { get; set; }
        string Lib { get; set; }
        bool MasqueSaisie { get; set; }
    }
}

/*
 * Declares a read-write record of a string Id and a string Type.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBiPtsSensibles
    {
        string Id { get; set; }
        string Type { get; set; }
    }
}

/*
 * Declares a read-write record of a string Id, a Lib and an Auto flag.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICleRepartition
    {
        string Id { get; set; }
        string Lib { get; set; }
        bool Auto { get; set; }
    }
}

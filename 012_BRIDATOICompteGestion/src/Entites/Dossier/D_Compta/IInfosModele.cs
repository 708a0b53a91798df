/*
 * Declares a read-write Info string tied to an int Id and a ModCodeStr key held as text.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IInfosModele
    {
        int Id { get; set; }
        string ModCodeStr { get; set; }
        string Info { get; set; }
    }
}

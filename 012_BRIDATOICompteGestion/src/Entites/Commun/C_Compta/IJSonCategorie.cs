/*
 * Declares an integer Id and a Lib string, both settable.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IJSonCategorie
    {
        int Id { get; set; }
        string Lib { get; set; }
    }
}

/*
 * Declares an integer Id, a Lib string and an integer CodeIhm.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IListeImport
    {
        int Id { get; set; }
        string Lib { get; set; }
        int CodeIhm { get; set; }
    }
}

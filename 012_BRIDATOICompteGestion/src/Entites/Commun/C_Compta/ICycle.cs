/*
 * Declares a string-keyed entry with a Lib and an Autres flag.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ICycle
    {
        string Id { get; set; }
        string Lib { get; set; }
        bool Autres { get; set; }
    }
}

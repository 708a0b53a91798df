/*
 * Declares an integer Id, a Lib string and two bool flags, Der and Defaut.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IModele
    {
        int Id { get; set; }
        string Lib { get; set; }
        bool Der { get; set; }
        bool Defaut { get; set; }
    }
}

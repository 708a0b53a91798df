/*
 * Declares an integer Id with two strings, Champs and Infos.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ISauveInfos
    {
        int Id { get; set; }
        string Champs { get; set; }
        string Infos { get; set; }
    }
}

/*
 * Contract whose only member is an int Id.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IVersionDCompta
    {
        int Id { get; set; }
    }
}

/*
 * Declares a contract whose only member is a read-write integer Id.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IVersionCCompta
    {
        int Id { get; set; }

    }
}

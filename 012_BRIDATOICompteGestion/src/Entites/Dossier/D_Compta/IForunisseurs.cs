/*
 * Declares a read-write Id and Lib string pair, matching IClients member for member.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IForunisseurs
    {
        string Id { get; set; }
        string Lib { get; set; }
    }
}

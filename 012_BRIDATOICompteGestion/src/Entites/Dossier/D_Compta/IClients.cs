/*
 * Declares a read-write Id and Lib string pair, the same shape as IForunisseurs and IFonction.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IClients
    {
        string Id { get; set; }
        string Lib { get; set; }
    }
}

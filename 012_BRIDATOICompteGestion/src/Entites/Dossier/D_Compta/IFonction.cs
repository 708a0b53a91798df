/*
 * Declares a read-write Id and Lib string pair, the same shape as IClients.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IFonction
    {
        string Id { get; set; }
        string Lib { get; set; }
    }
}

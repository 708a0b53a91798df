/*
 * Declares a string Id with a Note string and a bool Visa.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface INoteControleBal
    {
        string Id { get; set; }
        string Note { get; set; }
        bool Visa { get; set; }
    }
}

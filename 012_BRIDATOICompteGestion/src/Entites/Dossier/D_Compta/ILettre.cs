/*
 * Declares an integer Id with four strings: TxtHaut, TxtBas, Lib and TxtMail.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILettre
    {
        int Id { get; set; }
        string TxtHaut { get; set; }
        string TxtBas { get; set; }
        string Lib { get; set; }
        string TxtMail { get; set; }
    }
}

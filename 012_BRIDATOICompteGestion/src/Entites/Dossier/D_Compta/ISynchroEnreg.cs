/*
 * Declares FoncCode, Base, Requete and Commentaire strings under an integer Id.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ISynchroEnreg
    {
        int Id { get; set; }
        string FoncCode { get; set; }
        string Base { get; set; }
        string Requete { get; set; }
        string Commentaire { get; set; }
    }
}

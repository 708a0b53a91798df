/*
 * Declares a string Id with a double Valeur and a string Texte.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IRcmCerfa
    {
        string Id { get; set; }
        double Valeur { get; set; }
        string Texte { get; set; }
    }
}

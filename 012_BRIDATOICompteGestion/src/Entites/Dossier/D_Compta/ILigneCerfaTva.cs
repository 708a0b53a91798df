/*
 * Declares a line with double Ht and Tva amounts, string Ref, Texte and CtCodeStr, and an integer
 * Id.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILigneCerfaTva
    {
        int Id { get; set; }
        string Ref { get; set; }
        double Ht { get; set; }
        double Tva { get; set; }
        string Texte { get; set; }
        string CtCodeStr { get; set; }
    }
}

/*
 * Declares a string Id and a string Valeur, a plain pair.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IRof
    {
        string Id { get; set; }
        string Valeur { get; set; }
    }
}

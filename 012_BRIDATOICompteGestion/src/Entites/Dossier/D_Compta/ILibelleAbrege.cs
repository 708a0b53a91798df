/*
 * Declares an integer Id and ten string slots, Libabr0 to Libabr9; there is no indexer, so
 * iterating them means naming each property or using reflection.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILibelleAbrege
    {
        int Id { get; set; }
        string Libabr0 { get; set; }
        string Libabr1 { get; set; }
        string Libabr2 { get; set; }
        string Libabr3 { get; set; }
        string Libabr4 { get; set; }
        string Libabr5 { get; set; }
        string Libabr6 { get; set; }
        string Libabr7 { get; set; }
        string Libabr8 { get; set; }
        string Libabr9 { get; set; }
    }
}

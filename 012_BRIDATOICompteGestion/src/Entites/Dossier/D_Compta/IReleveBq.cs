/*
 * Declares a dated double Solde for a JnlCptCode, with Encours and DocInclusDa flags and an
 * integer DaaId.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IReleveBq
    {
        int Id { get; set; }
        string JnlCptCode { get; set; }
        System.DateTime Date { get; set; }
        double Solde { get; set; }
        bool Encours { get; set; }
        int DaaId { get; set; }
        bool DocInclusDa { get; set; }
    }
}

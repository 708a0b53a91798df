/*
 * Declares an entry with Chemin and Nom strings, a CycCode string, ArbogedCh and ArbogedId, and a
 * DaaId integer. It also has four flags: Copie, ModeleGed, InclusDa and FicGed.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IDocumentCycle
    {
        int Id { get; set; }
        string Chemin { get; set; }
        string Nom { get; set; }
        bool Copie { get; set; }
        string CycCode { get; set; }
        int DaaId { get; set; }
        bool ModeleGed { get; set; }
        string ArbogedCh { get; set; }
        int ArbogedId { get; set; }
        bool InclusDa { get; set; }
        bool FicGed { get; set; }
    }

}

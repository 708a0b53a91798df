/*
 * Declares a read-write record tying a Chemin to a CycCode, with DaaId and ArbogedCh as in
 * IDocumentCompte, plus ModeleGed and InclusDa flags.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IDocumentCycle
    {
        int Id { get; set; }
        string Chemin { get; set; }
        string CycCode { get; set; }
        int DaaId { get; set; }
        string ArbogedCh { get; set; }
        bool ModeleGed { get; set; }
        bool InclusDa { get; set; }

    }
}

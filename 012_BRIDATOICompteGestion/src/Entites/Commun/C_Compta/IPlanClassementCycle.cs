/*
 * Declares an entry linking ArbogedId and ArbogedCh to a CycCode, with a Defaut flag.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IPlanClassementCycle
    {
        int Id { get; set; }
        int ArbogedId { get; set; }
        string ArbogedCh { get; set; }
        string CycCode { get; set; }
        bool Defaut { get; set; }
    }
}

/*
 * Declares an integer Id, CptEuroDeb and CptEuroCre strings, a VerCycle integer and two flags.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IParametrage
    {
        int Id { get; set; }
        string CptEuroDeb { get; set; }
        string CptEuroCre { get; set; }
        int VerCycle { get; set; }
        bool Avancement { get; set; }
        bool SfDosCodeUnq { get; set; }
    }
}

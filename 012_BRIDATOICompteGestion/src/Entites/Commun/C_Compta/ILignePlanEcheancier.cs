/*
 * Declares a line with integer Delais and Jour, a double Taux, a PecCode string and two flags.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ILignePlanEcheancier
    {
        int Id { get; set; }
        int Delais { get; set; }
        bool FinMois { get; set; }
        int Jour { get; set; }
        double Taux { get; set; }
        string PecCode { get; set; }
        bool Decad { get; set; }
    }
}

/*
 * Pairs an account Code with one decimal Solde, which reads 0 until set.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Comptes
{
    public class SoldeCompteRAN
    {
        public string Code { get; set; }
        public decimal Solde { get; set; }

    }
}

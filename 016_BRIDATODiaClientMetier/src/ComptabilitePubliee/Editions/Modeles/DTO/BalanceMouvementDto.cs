/*
 * Holds an account code, its collective account code and plain settable debit and credit amounts.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    public sealed class BalanceMouvementDto
    {
        public string CodeCompte { get; set; }
        public string CodeCollectif { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
    }
}

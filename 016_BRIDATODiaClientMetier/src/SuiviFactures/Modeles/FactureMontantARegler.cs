/*
 * Groups amounts still to settle: one FactureTypeMontant for purchases, one for sales, and a
 * treasury amount.
 */
namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class FactureMontantARegler
    {

        public FactureTypeMontant Achat { get; set; }

        public FactureTypeMontant Vente { get; set; }

        public double MontantTresorerie { get; set; }

        public FactureMontantARegler()
        {
        }
    }
}

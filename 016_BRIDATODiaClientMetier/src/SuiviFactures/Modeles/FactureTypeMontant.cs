/*
 * Holds the totals for one invoice type: the overall amount, the overdue amount and count, and
 * four schedule amounts. Nothing here computes or checks them; they are stored as given.
 */
namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class FactureTypeMontant
    {
        public double Montant { get; set; }
        
        public double MontantRetard { get; set; }
        
        public int NombreEnRetard { get; set; }

        public double MontantEcheancierUn { get; set; }
        
        public double MontantEcheancierDeux { get; set; }
        
        public double MontantEcheancierTrois { get; set; }
        
        public double MontantEcheancierQuatre { get; set; }

        public FactureTypeMontant()
        {
        }
    }
}

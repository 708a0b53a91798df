/*
 * Describes one invoice line with its quantity, unit, HT, TVA and TTC amounts and rate. Values are
 * stored as given, with no check that they add up.
 */
namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class LigneFacture
    {
        public string Numero { get; set; }

        public string Libelle { get; set; }

        public double Quantite { get; set; }

        public string Unite { get; set; }

        public double MontantHT { get; set; }

        public double MontantTVA { get; set; }

        public double TauxTVA { get; set; }

        public double MontantTTC { get; set; }

        public LigneFacture()
        {
        }
    }
}

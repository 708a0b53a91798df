/*
 * Describes one account by Code, Intitule and Regroupement, with a nullable SoldeRAN and three
 * decimal[] balance series, each set beside a ...Jour array of SoldeDate values that attach a date
 * to each balance.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Comptes
{
    public class Compte
    {
        public string Code { get; set; }
        public string Intitule { get; set; }
        public string Regroupement { get; set; }
        public decimal? SoldeRAN { get; set; }
        public decimal[] SoldesN { get; set; }
        public SoldeDate[] SoldesNJour { get; set; }
        public decimal[] SoldesNM1 { get; set; }
        public SoldeDate[] SoldesNM1Jour { get; set; }
        public decimal[] SoldesNP1 { get; set; }
        public SoldeDate[] SoldesNP1Jour { get; set; }
    }
}

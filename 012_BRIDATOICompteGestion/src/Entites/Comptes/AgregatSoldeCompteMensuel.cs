/*
 * Holds the monthly balances of one account keyed by Code, with a nullable SoldeRAN and three
 * growable List<decimal> series: SoldesN, SoldesNM1 and SoldesNP1.
 */
using System.Collections.Generic;

namespace BRIDATO.ICompte.Gestion.Entites.Comptes
{
    public class AgregatSoldeCompteMensuel
    {
        public string Code { get; set; }
        public string Intitule { get; set; }
        public string Regroupement { get; set; }
        public decimal? SoldeRAN { get; set; }
        public List<decimal> SoldesN { get; set; }
        public List<decimal> SoldesNM1 { get; set; }
        public List<decimal> SoldesNP1 { get; set; }

    }
}

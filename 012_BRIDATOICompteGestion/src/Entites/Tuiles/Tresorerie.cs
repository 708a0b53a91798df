using System;

namespace BRIDATO.ICompte.Gestion.Entites.Tuiles
{
    /// <summary>
    /// Cash tile combining liquid funds, investments and the total of negative cash balances.
    /// </summary>
    public class Tresorerie
    {
        public int Id { get; set; }

        public string Titre { get; set; }

        public DateTime DerniereEcriture { get; set; }

        /// <summary>
        /// Montant indiquant la trésorerie de liquidité de type 512%
        /// </summary>
        public decimal Liquidite { get; set; }

        /// <summary>
        /// Montant indiquant la trésorerie de placement de type 514%
        /// </summary>
        public decimal Placement { get; set; }

        /// <summary>
        /// Montant indiquant la trésorerie correspondant au cumul négatif de la trésorerie de type 512% et 514%
        /// </summary>
        public decimal TresorerieNegative { get; set; }
    }
}

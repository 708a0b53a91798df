/*
 * Couples one decimal balance with the DateTime it applies to.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Comptes
{
    public class SoldeDate
    {
        public DateTime Date { get; set; }
        public decimal Solde { get; set; }
    }
}

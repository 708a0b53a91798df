/*
 * Holds the ordered rows a balance edition prints, gap and total rows included.
 */
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Balance
{
    internal sealed class BalanceModeleImpression
    {
        public List<BalanceLigneDto> Lignes { get; set; } = new();
    }
}

/*
 * Holds the ordered lines that the HTML table builder renders; the list starts empty, not null.
 */
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.BalanceAgee
{
    internal sealed class BalanceAgeeModeleImpression
    {
        public List<BalanceAgeeLigneDto> Lignes { get; set; } = new List<BalanceAgeeLigneDto>();
    }
}

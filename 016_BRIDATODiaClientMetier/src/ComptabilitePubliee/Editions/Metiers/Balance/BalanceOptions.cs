/*
 * Holds the flags ReglesBalance.ConstruireLignes reads to decide whether accounts without
 * movements appear and which detail, collective and 40/41 debit/credit cumul rows it adds.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Balance
{
    internal sealed class BalanceOptions
    {
        public bool InclureComptesSansMouvement { get; set; }

        public bool DetailCF { get; set; }
        public bool CollectifsCF { get; set; }
        public bool DetailCollectifsCF { get; set; }

        public bool CollectifsG { get; set; }
        public bool DetailCollectifsG { get; set; }

        public bool Cumul4041DC { get; set; }
        public bool ForceCollectifs4041 { get; set; }
    }
}

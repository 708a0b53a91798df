/*
 * Statistics granularity by day, month or year; implicit values 0, 1, 2.
 */
#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    public enum BRIDATOStatistisquesSegmentation
    {
        Jour,
        Mois,
        Annee
    }
}

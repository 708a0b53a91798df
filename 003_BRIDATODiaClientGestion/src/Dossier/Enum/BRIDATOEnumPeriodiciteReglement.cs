/*
 * Payment frequencies; codes are not ordered by period length (week is 3).
 */
namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    public enum BRIDATOEnumPeriodiciteReglement
    {
        _NON_DEFINI = 0,
        _MOIS = 1,
        _TRIMESTRE = 2,
        _SEMAINE = 3,
        _ANNEE = 4
    }
}

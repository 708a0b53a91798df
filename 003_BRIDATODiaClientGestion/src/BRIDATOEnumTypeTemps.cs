/*
 * Time entry types, affectable or not, including disbursements and subcontracting, coded
 * explicitly 1 to 6.
 */
#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    public enum BRIDATOEnumTypeTemps
    {
        _TYPE_AFFECTABLE = 1,
        _TYPE_NONAFFECTABLE = 2,
        _TYPE_DEBOURS_AFFECTABLE = 3,
        _TYPE_DEBOURS_NONAFFECTABLE = 4,
        _TYPE_DEBOURS_GENERAUX = 5,
        _TYPE_SOUSTRAITANCE = 6,
    }
}

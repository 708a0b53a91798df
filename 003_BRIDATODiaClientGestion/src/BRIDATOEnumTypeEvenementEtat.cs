/*
 * Event states: unsettled, seen, settled, coded explicitly 1 to 3.
 */
#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    public enum BRIDATOEnumTypeEvenementEtat
    {
        _NON_REGLE = 1,
        _VU = 2,
        _REGLE = 3
    }
}

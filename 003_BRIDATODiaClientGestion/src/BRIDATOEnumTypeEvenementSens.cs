/*
 * Event direction, incoming (1) or outgoing (2), with explicit codes.
 */
#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    public enum BRIDATOEnumTypeEvenementSens
    {
        _ENTRANT = 1,
        _SORTANT = 2
    }
}

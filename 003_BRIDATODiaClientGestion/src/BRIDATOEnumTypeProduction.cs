/*
 * Production types ComptaExpert (1) and SalaireExpert (2), coded from 1.
 */
#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    public enum BRIDATOEnumTypeProduction
    {
        ComptaExpert = 1,
        SalaireExpert = 2,
    }
}

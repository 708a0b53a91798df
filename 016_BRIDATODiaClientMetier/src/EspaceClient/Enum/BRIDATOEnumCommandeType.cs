/*
 * Two order types; iSuite is 0, so an unset value reads as iSuite.
 */
namespace BRIDATO.DiaClient.Metier.EspaceClient.Enum;
public enum BRIDATOEnumCommandeType
{
    iSuite = 0,
    IA = 1,
}

/*
 * Function codes matched by name against WUSER_DROIT type 1 codes.
 */
namespace BRIDATO.iPaie.Gestion.Securite
{
    public enum BRIDATOEnumSecuriteFct
    {
        FCT_GED_AUCUN,
        FCT_GED_EMPLOYE,
        FCT_GED_FULL
    }
}

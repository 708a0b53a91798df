/*
 * Fiscal integration roles coded 1 to 3; default 0 names no member.
 */
namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    public enum BRIDATOEnumTypeIntegrationFiscale
    {
        _AUCUNE = 1,
        _FILLE  = 2,
        _MERE   = 3
    }
}

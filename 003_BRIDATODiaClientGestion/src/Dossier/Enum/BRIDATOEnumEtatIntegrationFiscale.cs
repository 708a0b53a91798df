/*
 * Fiscal integration state as a tri-state: -1 none, 0 no, 1 yes.
 */
namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    public enum BRIDATOEnumEtatIntegrationFiscale
    {
        _AUCUN = -1,
        _NON = 0,
        _OUI = 1
    }
}

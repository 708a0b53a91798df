/*
 * Tri-state flag for this state: -1 not set, 0 no, 1 yes.
 */
namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    public enum BRIDATOEnumEtatTenue
    {
        _AUCUN = -1,
        _NON = 0,
        _OUI = 1
    }
}

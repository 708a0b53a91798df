/*
 * NAF entry kinds: a line or a title; 0 is undefined.
 */
namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    public enum BRIDATOEnumTypeNaf
    {
        _NON_DEFINI = 0,
        _LIGNE = 1,
        _TITRE = 2
    }
}

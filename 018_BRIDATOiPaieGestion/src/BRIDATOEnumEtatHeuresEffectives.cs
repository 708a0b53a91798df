/*
 * Integer codes 1 to 3 for _FORCE, _VALIDE and _RECUPERE states.
 */
namespace BRIDATO.iPaie.Gestion
{
    public enum BRIDATOEnumEtatHeuresEffectives
    {
        _FORCE = 1,
        _VALIDE = 2,
        _RECUPERE = 3
    }
}

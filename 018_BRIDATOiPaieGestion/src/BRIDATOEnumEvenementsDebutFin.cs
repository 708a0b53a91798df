using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion
{
    public enum BRIDATOEnumEvenementsDebutFin
    {
        /// <summary>
        /// Half-day marker for the start or end of an event range.
        /// </summary>
        _AM = 1, //PLAGE DEBUT Ou Fin en matinée
        _PM = 2 //PLAGE DEBUT Ou Fin en PM
    }
}

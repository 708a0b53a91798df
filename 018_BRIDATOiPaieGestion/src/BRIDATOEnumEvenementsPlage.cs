using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion
{
    public enum BRIDATOEnumEvenementsPlage
    {
        /// <summary>
        /// Values are stored as integers. Each non-free value fixes which half-days the start and
        /// end must use.
        /// </summary>
        _SAISIE_LIBRE = 0,
        _JOURNEE_ENTIERE = 1, //PLAGE DEBUT PUIS PLAGE FIN OBLIGATOIRE PM
        _MATIN = 2, //PLAGE DEBUT Matin PUIS PLAGE FIN Matin OBLIGATOIRE
        _APRES_MIDI = 3 //PLAGE DEBUT PM PUIS PLAGE FIN PM OBLIGATOIRE
    }
}

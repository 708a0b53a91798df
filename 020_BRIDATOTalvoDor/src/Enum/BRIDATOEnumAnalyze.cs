/*
 * Ranks analysis outcomes from no error, through warnings only, to errors.
 */
using System;

namespace BRIDATO.TalvoDor.Enum
{
    enum BRIDATOEnumAnalyze
    {
        AUCUNE_ERREUR = 0,
        WARNING_ONLY = 1,
        ERRORS = 2
    }
}

/*
 * Chooses one of three fixed quality presets or a custom one.
 */
using System;

namespace BRIDATO.TalvoDor.Enum
{
    public enum BRIDATOEnumProfileOptimize
    {
        BASSE_QUALITE = 0,
        MOYENNE_QUALITE = 1,
        HAUTE_QUALITE = 2,
        PERSONALISE_QUALITE = 3
    }
}

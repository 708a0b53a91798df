/*
 * Chooses whether colours are kept or converted to grayscale; zero keeps them.
 */
using System;

namespace BRIDATO.TalvoDor.Enum
{
    public enum BRIDATOEnumConversionCouleur
    {
        SANS_CONVERSION = 0,
        CONVERSION_NUANCES_GRIS = 1
    }
}

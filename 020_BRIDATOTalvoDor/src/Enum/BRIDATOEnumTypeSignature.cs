/*
 * Chooses no signature, a plain signature, or a certificated one.
 */
using System;

namespace BRIDATO.TalvoDor.Enum
{
    public enum BRIDATOEnumTypeSignature
    {
        NO_SIGNATURE = 0,
        SIGN = 1,
        CERTIFICATED = 2
    }
}

/*
 * Selects a target PDF conformance level; zero, the enum's default value, is DEFAUT.
 */
using System;

namespace BRIDATO.TalvoDor.Enum
{
    public enum BRIDATOEnumFormatPdf
    {
        DEFAUT = 0,
        PDFA1_a = 5122,
        PDFA1_b = 5121,
        PDFA2_a = 5891,
        PDFA2_u = 5890,
        PDFA2_b = 5889,
        PDFA3_a = 5907,
        PDFA3_u = 5906,
        PDFA3_b = 5905
    }
}

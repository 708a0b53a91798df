/*
 * Two profile identifiers held as Description strings; values start at 1, so 0 matches neither.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumProfilFactureX
{
    [Description("urn:cen.eu:en16931:2017")]
    En16931 = 1,

    [Description("urn:cen.eu:en16931:2017#compliant#urn:factur-x.eu:1p0:basic")]
    ChorusHistorique = 2
}

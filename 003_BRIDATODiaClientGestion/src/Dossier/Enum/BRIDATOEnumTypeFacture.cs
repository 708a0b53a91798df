/*
 * Invoice kinds: 0 for none, 1 for _FACTUREX, both coded explicitly.
 */
#region Using Directives

using System;

#endregion

namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    public enum BRIDATOEnumTypeFacture
    {
        _AUCUNE = 0,
        _FACTUREX = 1,
    }
}

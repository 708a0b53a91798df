#region Using Directives

using System;

#endregion

namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    /// <summary>
    /// Enum des plans de classements systemes
    /// </summary>
    public enum BRIDATOEnumTypePDCSysteme
    {
        /// <summary>
        /// _AUCUN is 0, so an unset value means no system filing plan.
        /// </summary>
        _AUCUN = 0,
        _COMPTA = 1,
        _PAIE = 2
    }
}

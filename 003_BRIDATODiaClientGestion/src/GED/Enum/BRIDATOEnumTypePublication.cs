#region Using Directives

using System;

#endregion

namespace BRIDATO.DiaClient.Gestion.GED.Enum
{
    /// <summary>
    /// Type de publition dans la ged
    /// </summary>
    public enum BRIDATOEnumTypePublication
    {
        /// <summary>
        /// Starts at 1, so 0 is not a publication type.
        /// </summary>
        LIEN_PRIVE = 1,
		LIEN_PUBLIC = 2,
        LIEN_PUBLIC_LIMITE = 3
    }
}

using System;

namespace BRIDATO.Secu
{
    #region enum

    /// <summary>
    /// Version des hash
    /// </summary>
    public enum VersionHash
    {
        Default = 0,
        /// <summary>
        /// V1
        /// </summary>
        V1 = 1,
    }

    #endregion
}

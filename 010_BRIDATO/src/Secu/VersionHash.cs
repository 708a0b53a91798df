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
        /// <summary>
        /// Noms de V1 (HMAC-SHA256 salé) employés par le métier DiaClient
        /// </summary>
        V1_HMAC_SHA256 = V1,
        /// <summary>
        /// V1_HMAC_SHA256 and HASH_1 are aliases of V1, so all three equal 1 and compare equal to
        /// each other.
        /// </summary>
        HASH_1 = V1,
    }

    #endregion
}

using TalvoDor.Internal;

namespace TalvoDor.Crypto
{
    #region enum TalvoDor.Crypto.SignatureFormat
    /// <summary>
    /// Identifies a signature format.
    /// </summary>
    public enum SignatureFormat
    {
        // Failure value of the native getters (both names are used by the callers).
        Undefined = 0,
        Unknown = 0,

        /// <summary>Detached cryptographic message syntax signature.</summary>
        AdbePkcs7Detached = 1,

        /// <summary>ETSI CAdES detached signature.</summary>
        EtsiCadesDetached = 2,
    }
    #endregion enum TalvoDor.Crypto.SignatureFormat
}

using TalvoDor.Internal;

namespace TalvoDor.Crypto
{
    #region enum TalvoDor.Crypto.SignatureAlgorithm
    /// <summary>
    /// Identifies a digital signature scheme.
    /// </summary>
    public enum SignatureAlgorithm
    {

        /// <summary>RSA algorithm without any signature-specific parameters.</summary>
        RsaRsa = 1,

        /// <summary>Algorithm specifically identifying a digital signature scheme using RSA.</summary>
        RsaSsaPss = 2,

        /// <summary>The elliptic curve digital signature algorithm.</summary>
        Ecdsa = 3,
    }
    #endregion enum TalvoDor.Crypto.SignatureAlgorithm
}

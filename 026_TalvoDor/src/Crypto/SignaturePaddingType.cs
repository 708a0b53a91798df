using TalvoDor.Internal;

namespace TalvoDor.Crypto
{
    #region enum TalvoDor.Crypto.SignaturePaddingType
    /// <summary>
    /// Specifies a mask generation function.
    /// </summary>
    public enum SignaturePaddingType
    {
        // Failure value of the native getter; 0 is taken by Default.
        Undefined = -1,

        /// <summary>Chosen by the Cryptographic Service Provider implementation to be the most appropriate option.</summary>
        Default = 0,

        /// <summary>No mask generation function.</summary>
        RsaRsa = 1,

        /// <summary>MGF1 as defined by PKCS #1.</summary>
        RsaSsaPss = 2,
    }
    #endregion enum TalvoDor.Crypto.SignaturePaddingType
}

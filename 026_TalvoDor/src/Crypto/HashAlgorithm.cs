using TalvoDor.Internal;

namespace TalvoDor.Crypto
{
    #region enum TalvoDor.Crypto.HashAlgorithm
    /// <summary>
    /// Identifies a hash algorithm.
    /// </summary>
    public enum HashAlgorithm
    {
        // Failure value of the native getters (both names are used by the callers).
        Undefined = 0,
        Unknown = 0,

        /// <summary>MD5.</summary>
        Md5 = 1,

        /// <summary>RIPEMD-160.</summary>
        RipeMd160 = 2,

        /// <summary>SHA-1.</summary>
        Sha1 = 3,

        /// <summary>SHA-256.</summary>
        Sha256 = 4,

        /// <summary>SHA-384.</summary>
        Sha384 = 5,

        /// <summary>SHA-512.</summary>
        Sha512 = 6,

        /// <summary>SHA3-256.</summary>
        Sha3_256 = 7,

        /// <summary>SHA3-384.</summary>
        Sha3_384 = 8,

        /// <summary>SHA3-512.</summary>
        Sha3_512 = 9,
    }
    #endregion enum TalvoDor.Crypto.HashAlgorithm
}

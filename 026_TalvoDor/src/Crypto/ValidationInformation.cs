using TalvoDor.Internal;

namespace TalvoDor.Crypto
{
    #region enum TalvoDor.Crypto.ValidationInformation
    /// <summary>
    /// Specifies a signature validation information location.
    /// </summary>
    public enum ValidationInformation
    {
        // Failure value of the native getter; 0 is taken by None.
        Undefined = -1,

        /// <summary>No validation information.</summary>
        None = 0,

        /// <summary>Embed within the signature container.</summary>
        EmbedInSignature = 1,

        /// <summary>Embed within the top-level PDF dictionary.</summary>
        EmbedInDocument = 2,
    }
    #endregion enum TalvoDor.Crypto.ValidationInformation
}

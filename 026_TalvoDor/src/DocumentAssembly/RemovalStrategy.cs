using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
    #region enum TalvoDor.DocumentAssembly.RemovalStrategy
    /// <summary>
    /// @copybrief Document.RemoveAcroForm
    /// </summary>
    public enum RemovalStrategy
    {
        /// <summary>
        /// Values start at one, so zero is not a valid removal strategy.
        /// </summary>
        Flatten = 1,
        Remove = 2,
    }
    #endregion enum TalvoDor.DocumentAssembly.RemovalStrategy
}

using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
    #region enum TalvoDor.DocumentAssembly.RemovalStrategy
    /// <summary>
    /// @copybrief Document.RemoveAcroForm
    /// </summary>
    public enum RemovalStrategy
    {
        // Failure value of the native getters (Toolbox PageCopyOptions).
        Undefined = 0,

        /// <summary>
        /// Values start at one, so zero is not a valid removal strategy.
        /// </summary>
        Flatten = 1,
        Remove = 2,
    }
    #endregion enum TalvoDor.DocumentAssembly.RemovalStrategy
}

using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
    #region enum TalvoDor.DocumentAssembly.CopyStrategy
    /// <summary>
    /// @copybrief Document.AcroFormCopyStrategy
    /// </summary>
    public enum CopyStrategy
    {
        // Failure value of the native getters (Toolbox PageCopyOptions).
        Undefined = 0,

        /// <summary>
        /// Values start at one, so zero is never a valid strategy.
        /// </summary>
        Copy = 1,
        Flatten = 2,
        Remove = 3,
    }
    #endregion enum TalvoDor.DocumentAssembly.CopyStrategy
}

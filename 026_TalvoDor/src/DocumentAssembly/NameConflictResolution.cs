using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
    #region enum TalvoDor.DocumentAssembly.NameConflictResolution
    /// <summary>
    /// @copybrief Document.AcroFormNameConflictResolution
    /// </summary>
    public enum NameConflictResolution
    {
        // Failure value of the native getters (Toolbox PageCopyOptions).
        Undefined = 0,

        /// <summary>
        /// Values start at one; zero is not a valid resolution.
        /// </summary>
        Merge = 1,
        Rename = 2,
    }
    #endregion enum TalvoDor.DocumentAssembly.NameConflictResolution
}

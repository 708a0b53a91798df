using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
    #region enum TalvoDor.DocumentAssembly.NamedDestinationCopyStrategy
    /// <summary>
    /// Controls how named destinations are carried into the target document. Values start at one,
    /// so a default-initialised zero is not a valid strategy.
    /// </summary>
    public enum NamedDestinationCopyStrategy
    {
        // Failure value of the native getters (Toolbox PageCopyOptions).
        Undefined = 0,

        /// <summary>The content is copied</summary>
        Copy = 1,

        /// <summary>
        /// All references to a named destination in the source document are replaced by a simple reference in the
        /// target document.
        /// </summary>
        /// <remarks>
        /// For example, this option may reduce the size of the target document in case the source document has multiple
        /// links to a named destination.
        /// </remarks>
        Resolve = 2
    }
    #endregion enum TalvoDor.DocumentAssembly.NamedDestinationCopyStrategy
}

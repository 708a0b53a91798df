using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
    #region enum TalvoDor.DocumentAssembly.PageRotation
    /// <summary>
    /// The rotation that can be applied when a page is copied to a target document.
    /// </summary>
    public enum PageRotation
    {

        /// <summary>
        /// No rotation.
        /// </summary>
        NoRotation = 0,

        /// <summary>
        /// A 90° clockwise rotation (right).
        /// </summary>
        Clockwise90 = 1,

        /// <summary>
        /// A 180° rotation.
        /// </summary>
        Clockwise180 = 2,

        /// <summary>
        /// A 270° clockwise rotation (left).
        /// </summary>
        Clockwise270 = 3,
    }
    #endregion enum TalvoDor.DocumentAssembly.PageRotation
}

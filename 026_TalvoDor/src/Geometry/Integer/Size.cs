using System.Runtime.InteropServices;

namespace TalvoDor.Geometry.Integer
{
    /// <summary>
    /// Represents a size with integer based width and height
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1716:Identifiers should not match keywords", Justification = "Would be confusing to call the class TalvoDor.Geometry.Int")]
    public struct Size
    {
        /// <summary>
        /// Returns a human readable representation of the size.
        /// </summary>
        public override string ToString() => $"{{Width={Width}, Height={Height}}}";

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public int Height { get; set; }
    }
}

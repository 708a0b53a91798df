using System;
using System.Runtime.Serialization;
using TalvoDor.Internal;

namespace TalvoDor.Geometry.Units
{
    /// <summary>
    /// Represents the width and height of a rectangular region, in points.
    /// </summary>    
    [DataContract]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1716:Identifiers should not match keywords", Justification = "Would be confusing to call the class TalvoDor.Geometry.Double")]
    public struct Size
    {
        /// <summary>
        /// Width and height are stored as raw point values rather than as Length, so serialization
        /// and equality work on plain doubles.
        /// </summary>
        [DataMember] private readonly double width;
        [DataMember] private readonly double height;

        /// <summary>
        /// Returns a zero size.
        /// </summary>
        public static Size Zero => new Size(Length.Zero.Value, Length.Zero.Value);

        /// <summary>
        /// Returns a size from kilometers.
        /// </summary>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        /// <returns>The size.</returns>
        public static Size km(double w, double h) => new Size(Length.km(w), Length.km(h));

        /// <summary>
        /// Returns a size from meters.
        /// </summary>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        /// <returns>The size.</returns>
        public static Size m(double w, double h) => new Size(Length.m(w), Length.m(h));

        /// <summary>
        /// Returns a size from centimeters.
        /// </summary>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        /// <returns>The size.</returns>
        public static Size cm(double w, double h) => new Size(Length.cm(w), Length.cm(h));

        /// <summary>
        /// Returns a size from millimeters.
        /// </summary>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        /// <returns>The size.</returns>
        public static Size mm(double w, double h) => new Size(Length.mm(w), Length.mm(h));

        /// <summary>
        /// Returns a size from micrometers.
        /// </summary>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        /// <returns>The size.</returns>
        public static Size um(double w, double h) => new Size(Length.um(w), Length.um(h));

        /// <summary>
        /// Returns a size from inches.
        /// </summary>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        /// <returns>The size.</returns>
        public static Size @in(double w, double h) => new Size(Length.@in(w), Length.@in(h));

        /// <summary>
        /// Returns a size from points.
        /// </summary>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        /// <returns>The size.</returns>
        public static Size pt(double w, double h) => new Size(w, h);

        /// <summary>
        /// Returns a size from two lengths.
        /// </summary>
        /// <param name="w">The width.</param>
        /// <param name="h">The height.</param>
        /// <returns>The size.</returns>
        public static Size FromLengths(Length w, Length h) => new Size(w, h);

        /// <summary>
        /// Represents common paper sizes as defined by ISO 216.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1724:Type names should not match namespaces", Justification = "Otherwise we could not write Size.PaperSize.A4")]
        public static class PaperSizes
        {
            /// <summary>
            /// A size of 0.297 m x 0.42 m.
            /// </summary>
            public static Size A3 => FromLengths(Length.m(0.297), Length.m(0.420));

            /// <summary>
            /// A size of 0.21 m x 0.297 m.
            /// </summary>
            public static Size A4 => FromLengths(Length.m(0.210), Length.m(0.297));

            /// <summary>
            /// A  size of 0.148 m x 0.21 m.
            /// </summary>
            public static Size A5 => FromLengths(Length.m(0.148), Length.m(0.210));

            /// <summary>
            /// A size of 8.5 x 11 inch.
            /// </summary>
            public static Size Letter => FromLengths(Length.@in(8.5), Length.@in(11));

            /// <summary>
            /// A size of 8.5 x 14 inch.
            /// </summary>
            public static Size Legal => FromLengths(Length.@in(8.5), Length.@in(14));
        }

        /// <summary>
        /// Returns a size from a human readable string.
        /// </summary>
        /// <param name="value">The string that identifies the paper size. It can be one of strings in ISO 216 or a custom size. If the input is a paper size it is not case sensitive.</param>
        /// <returns>The size.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1055:Uri return values should not be strings", Justification = "Can reveal intention")]
        public static Size Parse(string value)
        {
            // Named paper sizes are matched after lowercasing with the invariant culture and
            // trimming, so " A4 " and "a4" both succeed. A null value throws
            // NullReferenceException here.
            switch (value.ToLowerInvariant().Trim())
            {
                case "a3":
                    return PaperSizes.A3;
                case "a4":
                    return PaperSizes.A4;
                case "a5":
                    return PaperSizes.A5;
                case "letter":
                    return PaperSizes.Letter;
                case "legal":
                    return PaperSizes.Legal;
                default:
                    // Any other text is treated as two lengths. The untrimmed original string is
                    // passed on, and whatever Length.ParseArray throws for malformed input reaches
                    // the caller.
                    var coords = Length.ParseArray(value, 2);
                    return FromLengths(coords[0], coords[1]);
            }
        }

        /// <summary>
        /// Returns a human readable representation of the size.
        /// </summary>
        public override string ToString() => $"{Width} {Height}";

        /// <summary>
        /// Returns the portrait form of this size.
        /// </summary>
        /// <returns>If this size is currently a landscape the width and height are swapped.</returns>
        public Size ToPortrait()
        {
            // Signs are ignored when comparing, so a size with negative components is still
            // classified by magnitude. A square size is returned unchanged.
            return Math.Abs(width) > Math.Abs(height) ? new Size(height, width) : this;
        }

        /// <summary>
        /// Returns the landscape form of this size.
        /// </summary>
        /// <returns>If this size is currently a portrait the width and height are swapped.</returns>
        public Size ToLandscape()
        {
            // This mirrors ToPortrait. When the height equals the width, the size is already
            // counted as landscape and is returned as is.
            return Math.Abs(height) > Math.Abs(width) ? new Size(height, width) : this;
        }

        /// <summary>
        /// Gets the aspect ratio.
        /// </summary>
        public double AspectRatio => Math.Abs(height) / Math.Abs(width);

        /// <summary>
        /// Gets the width.
        /// </summary>
        public Length Width => Length.pt(width);

        /// <summary>
        /// Gets the height.
        /// </summary>
        public Length Height => Length.pt(height);

        /// <summary>
        /// Tests whether the specified object is an Size and whether the width and height are equal
        /// to this instance.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>true if the width and height are equal; otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality is exact on the stored doubles with no tolerance, so sizes built from
            // different units can differ in the last bit. Because double.Equals treats NaN as
            // equal to NaN, such sizes compare equal to themselves.
            return obj is Size && width.Equals(((Size)obj).width) && height.Equals(((Size)obj).height);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode() => unchecked((17 * 23 + width.GetHashCode()) * 23 + height.GetHashCode());

        /// <summary>
        /// Both constructors are internal, so outside code must go through the unit factories, and
        /// every value ends up stored in points.
        /// </summary>
        internal Size(double width, double height) { this.width = width; this.height = height; }
        internal Size(Length width, Length height) { this.width = width.Value; this.height = height.Value; }
    }
}

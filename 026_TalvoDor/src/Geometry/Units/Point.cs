using System.Runtime.Serialization;

namespace TalvoDor.Geometry.Units
{
    /// <summary>
    ///     Represents a point in 2D space.
    ///     All dimensions are in PDF points (also known as big points) where 1pt = 1/72 inch.
    /// </summary>
    [DataContract]
    public struct Point
    {
        /// <summary>
        /// Coordinates are kept as raw doubles in PDF points. The private fields carry [DataMember]
        /// so the data contract serializer can round-trip them without public setters.
        /// </summary>
        [DataMember] private readonly double x;
        [DataMember] private readonly double y;


        /// <summary>
        ///     The PDF origin at coordinates 0,0.
        /// </summary>
        public static Point Origin => new Point(Length.Zero, Length.Zero);


        /// <summary>
        ///     Returns a new point with the given kilometer measurement.
        /// </summary>
        public static Point km(double x, double y)
        {
            return new Point(Length.km(x), Length.km(y));
        }

        /// <summary>
        ///     Returns a new point with the given meter measurement.
        /// </summary>
        public static Point m(double x, double y)
        {
            return new Point(Length.m(x), Length.m(y));
        }

        /// <summary>
        ///     Returns a new point with the given centimeter measurement.
        /// </summary>
        public static Point cm(double x, double y)
        {
            return new Point(Length.cm(x), Length.cm(y));
        }

        /// <summary>
        ///     Returns a new point with the given millimeter measurement.
        /// </summary>
        public static Point mm(double x, double y)
        {
            return new Point(Length.mm(x), Length.mm(y));
        }

        /// <summary>
        ///     Returns a new point with the given micrometer measurement.
        /// </summary>
        public static Point um(double x, double y)
        {
            return new Point(Length.um(x), Length.um(y));
        }

        /// <summary>
        ///     Returns a new point with the given inch measurement.
        /// </summary>
        public static Point @in(double x, double y)
        {
            return new Point(Length.@in(x), Length.@in(y));
        }

        /// <summary>
        ///     Returns a new point with the given PDF point measurement.
        /// </summary>
        public static Point pt(double x, double y)
        {
            // No conversion is needed because storage is already in points.
            return new Point(x, y);
        }


        /// <summary>
        ///     Returns a new point from the given lengths.
        /// </summary>
        public static Point FromLengths(Length x, Length y)
        {
            return new Point(x, y);
        }


        /// <summary>
        ///     Parses a space seperated string of lengths.
        /// </summary>
        public static Point Parse(string value)
        {
            var lengths = Length.ParseArray(value, 2);
            return new Point(lengths[0], lengths[1]);
        }


        public override string ToString()
        {
            // The output is two space-separated lengths, the same shape Parse reads.
            return $"{X} {Y}";
        }


        public Length X => Length.pt(x);

        public Length Y => Length.pt(y);

        public override bool Equals(object obj)
        {
            // Values are compared exactly with double.Equals, with no tolerance. Points built from
            // different units may differ by rounding, and NaN equals NaN here.
            return obj is Point point && x.Equals(point.x) && y.Equals(point.y);
        }

        public override int GetHashCode()
        {
            // This hashes the same two fields Equals compares, so equal points get equal hashes.
            var hashCode = 17;
            // The multiply-add may overflow, and unchecked makes it wrap instead of throwing.
            unchecked
            {
                hashCode = hashCode * 23 + x.GetHashCode();
                hashCode = hashCode * 23 + y.GetHashCode();
            }
            return hashCode;
        }


        internal Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        internal Point(Length x, Length y)
        {
            // X and Y rebuild with Length.pt, so Value is taken as points here.
            this.x = x.Value;
            this.y = y.Value;
        }
    }
}

using System;
using System.Globalization;
using System.Linq;

namespace TalvoDor.Geometry.Units
{
    /// <summary>
    /// A length, stored in points (1/72 inch) as the native library takes it.
    /// </summary>
    public struct Length
    {
        private const double PointsPerMeter = 72 / 0.0254;

        private static readonly (string unit, double points)[] units =
        {
            ("km", PointsPerMeter * 1000), ("mm", PointsPerMeter / 1000), ("cm", PointsPerMeter / 100),
            ("um", PointsPerMeter / 1000000), ("m", PointsPerMeter), ("in", 72), ("pt", 1),
        };

        /// <summary>The length in points.</summary>
        public double Value { get; }

        private Length(double points) { Value = points; }

        public static Length Zero => new Length(0);

        public static Length km(double value) => new Length(value * PointsPerMeter * 1000);
        public static Length m(double value) => new Length(value * PointsPerMeter);
        public static Length cm(double value) => new Length(value * PointsPerMeter / 100);
        public static Length mm(double value) => new Length(value * PointsPerMeter / 1000);
        public static Length um(double value) => new Length(value * PointsPerMeter / 1000000);
        public static Length @in(double value) => new Length(value * 72);
        public static Length pt(double value) => new Length(value);

        /// <summary>A length read from the native library, which gives points.</summary>
        internal static Length CreateLengthInternal(double points) => new Length(points);

        /// <summary>
        /// Parses <paramref name="count"/> space separated lengths such as "10mm 2.5in 12pt";
        /// a number without unit is in points.
        /// </summary>
        public static Length[] ParseArray(string value, int count)
        {
            var parts = value.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != count)
                throw new FormatException($"Expected {count} lengths in \"{value}\".");
            return parts.Select(Parse).ToArray();
        }

        private static Length Parse(string value)
        {
            var unit = units.FirstOrDefault(u => value.EndsWith(u.unit, StringComparison.OrdinalIgnoreCase));
            string number = unit.unit == null ? value : value.Substring(0, value.Length - unit.unit.Length);
            return new Length(double.Parse(number, CultureInfo.InvariantCulture) * (unit.unit == null ? 1 : unit.points));
        }

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture) + "pt";
    }
}

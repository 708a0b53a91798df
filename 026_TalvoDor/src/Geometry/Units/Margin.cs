using System.Runtime.InteropServices;

namespace TalvoDor.Geometry.Units
{
    /// <summary>
    /// Page margins in points, passed by value to the native library.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Margin
    {
        private readonly double left;
        private readonly double bottom;
        private readonly double right;
        private readonly double top;

        private Margin(Length left, Length bottom, Length right, Length top)
        {
            this.left = left.Value;
            this.bottom = bottom.Value;
            this.right = right.Value;
            this.top = top.Value;
        }

        /// <summary>Margins in millimetres: left, bottom, right, top.</summary>
        public static Margin mm(double left, double bottom, double right, double top)
            => new Margin(Length.mm(left), Length.mm(bottom), Length.mm(right), Length.mm(top));
    }
}

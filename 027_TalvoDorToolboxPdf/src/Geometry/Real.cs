using System.Runtime.InteropServices;

// Geometry values exchanged with the native Toolbox library by value or by reference, in PDF
// user-space points (double) or pixels (int).
namespace TalvoDor.Toolbox.Geometry.Real
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Point
    {
        public double X;
        public double Y;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Size
    {
        public double Width;
        public double Height;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Rectangle
    {
        public double Left;
        public double Bottom;
        public double Right;
        public double Top;
    }

    /// <summary>
    /// Four corners, the image of a rectangle under an affine transform.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Quadrilateral
    {
        public Point BottomLeft;
        public Point BottomRight;
        public Point TopRight;
        public Point TopLeft;
    }

    /// <summary>
    /// The PDF matrix [A B C D E F]: x' = A x + C y + E, y' = B x + D y + F.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AffineTransform
    {
        public double A;
        public double B;
        public double C;
        public double D;
        public double E;
        public double F;

        public Quadrilateral TransformRectangle(Rectangle rectangle)
        {
            return new Quadrilateral
            {
                BottomLeft = TransformPoint(rectangle.Left, rectangle.Bottom),
                BottomRight = TransformPoint(rectangle.Right, rectangle.Bottom),
                TopRight = TransformPoint(rectangle.Right, rectangle.Top),
                TopLeft = TransformPoint(rectangle.Left, rectangle.Top),
            };
        }

        private Point TransformPoint(double x, double y)
        {
            return new Point { X = A * x + C * y + E, Y = B * x + D * y + F };
        }
    }
}

namespace TalvoDor.Toolbox.Geometry.Integer
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Size
    {
        public int Width;
        public int Height;
    }
}

namespace TalvoDor.Toolbox.Geometry
{
    /// <summary>
    /// Page rotation, clockwise; 0 is the native failure value.
    /// </summary>
    public enum Rotation
    {
        None = 1,
        Clockwise = 2,
        UpsideDown = 3,
        CounterClockwise = 4,
    }
}

using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents a glyph within a text.
    /// </summary>
    public class Glyph : NativeObject
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr PtxPdfContent_Glyph_GetTextW(IntPtr handle, StringBuilder textBuffer, UIntPtr textSize);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Glyph_GetPosition(IntPtr handle, ref Point position);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_Glyph_GetWidth(IntPtr handle);

        internal Glyph(IntPtr handle) :
            base(handle)
        {
        }

        /// <summary>
        /// This method creates a <see cref="Glyph" /> instance from a dynamic object.
        /// </summary>
        /// <remarks>
        /// This method is used internally by the <see cref="DynamicObject.Create"/> method.
        /// Usually you do not call this method manually.
        /// </remarks>
        /// <param name="handle">The native handle.</param>
        internal static Glyph CreateDynamicObject(IntPtr handle)
        {
            return new Glyph(handle);
        }

        /// <summary>
        /// Gets the text represented by the glyph.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The instance has already been disposed.</exception>
        public string Text
        {
            get
            {
                var textSize = PtxPdfContent_Glyph_GetTextW(Handle, null, UIntPtr.Zero);
                // Unlike Font.BaseFont there is no null return here: a zero size either throws, or
                // falls through to build an empty string.
                if (textSize == UIntPtr.Zero)
                {
                    // empty text
                    ThrowLastError();
                }

                // The reported size includes the terminator, so the buffer holds the whole glyph
                // text on the second call.
                var sb = new StringBuilder((int)textSize.ToUInt32());
                PtxPdfContent_Glyph_GetTextW(Handle, sb, textSize);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets the position of the origin of the glyph.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The instance has already been disposed.</exception>
        public Point Position
        {
            get
            {
                var toret = new Point();
                // The point starts at default values and is filled by the native call only when it
                // returns true.
                if (!PtxPdfContent_Glyph_GetPosition(Handle, ref toret))
                {
                    ThrowLastError();
                }

                return toret;
            }
        }

        /// <summary>
        /// Gets the width of the glyph.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The instance has already been disposed.</exception>
        public double Width
        {
            get
            {
                var toret = PtxPdfContent_Glyph_GetWidth(Handle);
                // The sentinel here is -1 rather than zero, so a glyph with zero width is returned
                // without consulting the error state.
                if (toret == -1.0)
                {
                    ThrowLastError(true);
                }

                return toret;
            }
        }
    }

}

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Represents a font that can be applied in a text.
    /// </summary>
    public class Font : NativeObject
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr PtxPdfContent_Font_GetBaseFontW(IntPtr handle, StringBuilder baseFontBuffer, UIntPtr baseFontSize);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Font_GetWeight(IntPtr handle, ref FontWeight retNullable);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_Font_GetItalicAngle(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_Font_GetAscent(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_Font_GetDescent(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_Font_GetCapHeight(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Font_GetLeading(IntPtr handle, ref double retNullable);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Font_IsEmbedded(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_Font_Create(
            global::System.IntPtr targetDocument, 
            in NativeStreamDescriptor stream,
            bool embedded);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_Font_CreateFromSystemW(
            global::System.IntPtr targetDocument, 
            [MarshalAs(UnmanagedType.LPWStr)] string family, 
            [MarshalAs(UnmanagedType.LPWStr)] string style, 
            bool embedded);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_Font_GetCharacterWidth(IntPtr handle, int character);

        internal Font(IntPtr handle) :
            base(handle)
        {
        }

        /// <summary>
        /// This method creates a <see cref="Font" /> instance from a dynamic object.
        /// </summary>
        /// <remarks>
        /// This method is used internally by the <see cref="DynamicObject.Create"/> method.
        /// Usually you do not call this method manually.
        /// </remarks>
        /// <param name="handle">The native handle.</param>
        internal static Font CreateDynamicObject(IntPtr handle)
        {
            return new Font(handle);
        }

        /// <summary>
        /// Gets the name of the font.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Thrown if the instance has already been disposed.</exception>
        public string BaseFont
        {
            get
            {
                // The first call with no buffer asks only for the required size. The size includes
                // the terminating character, so a result of zero means failure and not an empty
                // name.
                var textSize = PtxPdfContent_Font_GetBaseFontW(Handle, null, UIntPtr.Zero);
                if (textSize == UIntPtr.Zero)
                {
                    // empty text
                    ThrowLastError(true);
                    // Reached only if ThrowLastError returns without throwing, which happens when
                    // the native layer reports no error.
                    return null;
                }

                // The second call fills a buffer of exactly the size that was reported. For
                // example, a size of 10 holds 9 characters plus the terminator.
                var sb = new StringBuilder((int)textSize.ToUInt32());
                PtxPdfContent_Font_GetBaseFontW(Handle, sb, textSize);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets the weight of the font, or <c>null</c> if it is not available.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Thrown if the instance has already been disposed.</exception>
        public FontWeight? Weight
        {
            get
            {
                // The value starts as a placeholder and is overwritten only when the native call
                // returns true. A false result with no error recorded means the weight is not
                // available, and null is returned.
                var retNullable = (FontWeight)0;
                if (!PtxPdfContent_Font_GetWeight(Handle, ref retNullable))
                {
                    ThrowLastError(true);
                    return null;
                }

                return retNullable;
            }
        }

        /// <summary>
        /// Gets the angle in degrees, measured in clockwise from the vertical.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Thrown if the instance has already been disposed.</exception>
        public double ItalicAngle
        {
            get
            {
                var toret = PtxPdfContent_Font_GetItalicAngle(Handle);
                // Zero doubles as the failure sentinel. ThrowLastError is called with true, so
                // when no error is recorded a genuine angle of zero is still returned.
                if (toret == 0.0)
                {
                    ThrowLastError(true);
                }

                return toret;
            }
        }

        /// <summary>
        /// Gets the highest height above the baseline that any character in a font extends.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Thrown if the instance has already been disposed.</exception>
        public double Ascent
        {
            get
            {
                var toret = PtxPdfContent_Font_GetAscent(Handle);
                // Zero is a failure sentinel here too, and it is ambiguous with a real value of
                // zero; the last-error state tells the two apart.
                if (toret == 0.0)
                {
                    ThrowLastError(true);
                }

                return toret;
            }
        }

        /// <summary>
        /// Gets the maximum depth below the baseline that any character in a font extends.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Thrown if the instance has already been disposed.</exception>
        public double Descent
        {
            get
            {
                var toret = PtxPdfContent_Font_GetDescent(Handle);
                // Zero is a failure sentinel, and it is ambiguous with a real descent of zero; the
                // last-error state tells the two apart.
                if (toret == 0.0)
                {
                    ThrowLastError(true);
                }

                return toret;
            }
        }

        /// <summary>
        /// Gets the maximum height of any uppercase character in a font.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Thrown if the instance has already been disposed.</exception>
        public double CapHeight
        {
            get
            {
                var toret = PtxPdfContent_Font_GetCapHeight(Handle);
                // Zero is a failure sentinel, and it is ambiguous with a real cap height of zero;
                // the last-error state tells the two apart.
                if (toret == 0.0)
                {
                    ThrowLastError(true);
                }

                return toret;
            }
        }

        /// <summary>
        /// If <see cref="Ascent"/> and <see cref="Descent"/> are not given completely, the leading provides a hint about the 
        /// desired spacing between successive lines of text. 
        /// </summary>
        /// <exception cref="ObjectDisposedException">Thrown if the instance has already been disposed.</exception>
        public double? Leading
        {
            get
            {
                var retNullable = 0.0;
                // A false result with no error recorded means the font defines no leading, and
                // null is returned.
                if (!PtxPdfContent_Font_GetLeading(Handle, ref retNullable))
                {
                    ThrowLastError(true);
                    return null;
                }

                return retNullable;
            }
        }

        /// <summary>
        /// True if the font is an embedded font, false if it is not an embedded font.
        /// </summary>
        public bool IsEmbedded
        {
            get
            {
                var toret = PtxPdfContent_Font_IsEmbedded(Handle);
                // False is also a normal answer for a font that is not embedded, so ThrowLastError
                // is expected to throw only when an error was actually recorded.
                if (!toret)
                {
                    ThrowLastError(true);
                }

                return toret;
            }
        }

        /// <summary>
        /// Creates a font from a font file.
        /// </summary>
        /// <param name="targetDocument">The target document the font is used in.</param>
        /// <param name="stream">A Stream to a font file containing exactly one font.</param>
        /// <param name="embedded">True to embed the font in the PDF document, False to link the font only by name.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="targetDocument"/> or <paramref name="stream"/> is <c>null</c>.</exception>
        /// <exception cref="global::System.IO.IOException">Data could not be read from or written to the stream.</exception>
        public static Font Create(Document targetDocument, Stream stream, bool embedded)
        {
            if (targetDocument == null)
                throw new global::System.ArgumentNullException(nameof(targetDocument));

            if (stream == null)
                throw new global::System.ArgumentNullException(nameof(stream));

            // These static factories can run before any Font instance exists, and Font has no
            // static constructor that initialises the library, so initialisation is done
            // explicitly here.
            Init();
            // The descriptor adapts the managed stream for the native reader, so the stream must
            // stay open until the native call returns.
            var nativeStream = new NativeStreamDescriptor(stream);

            var handle = PtxPdfContent_Font_Create(targetDocument.Handle, in nativeStream, embedded);
            if (handle == global::System.IntPtr.Zero)
            {
                ThrowLastError();
            }

            return CreateDynamicObject(handle);
        }

        /// <summary>
        /// Creates a font using an installed font from your operating system.
        /// </summary>
        /// <param name="targetDocument">The target document the font is used in.</param>
        /// <param name="family">The font family name. Can be <c>null</c>.</param>
        /// <param name="style">The font style. Can be <c>null</c>.</param>
        /// <param name="embedded">True to embed the font in the PDF document, False to link the font only by name.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="targetDocument"/> is <c>null</c>.</exception>
        /// <exception cref="global::System.ArgumentException"><paramref name="family"/> and <paramref name="style"/> are not valid.</exception>
        /// <exception cref="global::System.NotSupportedException">The platform is not supported.</exception>
        public static Font CreateFromSystem(Document targetDocument, string family, string style, bool embedded)
        {
            if (targetDocument == null)
                throw new global::System.ArgumentNullException(nameof(targetDocument));

            Init();
            // A null family or style is passed to native code as a null pointer; the native side
            // decides whether the combination is valid.
            var handle = PtxPdfContent_Font_CreateFromSystemW(targetDocument.Handle, family, style, embedded);
            if (handle == global::System.IntPtr.Zero)
            {
                ThrowLastError();
            }

            return CreateDynamicObject(handle);
        }

        /// <summary>Gets the width of a character in the font.</summary>
        /// <param name="character">The code point.</param>
        /// <exception cref="ObjectDisposedException">Thrown if the instance has already been disposed.</exception>
        /// <exception cref="global::System.ArgumentException"><paramref name="character"/> is not valid.</exception>
        /// <returns>The width.</returns>
        public double GetCharacterWidth(int character)
        {
            var toret = PtxPdfContent_Font_GetCharacterWidth(Handle, character);
            // Zero is the failure sentinel. With true passed to ThrowLastError, a character that
            // is really zero-width is returned as zero when no error is recorded.
            if (toret == 0.0)
            {
                ThrowLastError(true);
            }

            return toret;
        }
    }
}

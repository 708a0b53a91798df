/*
 * Wraps a native text generator that writes into a Text content object, with a write-only set of
 * text-state properties forwarded through P/Invoke setters. The public constructor validates text
 * and font, creates the native object with an optional start point, and wraps the returned handle.
 * GetWidth measures a string, while Show, ShowLine and MoveTo forward text or a position to the
 * native generator. Each bool-returning native call reports failure with false, which is passed to
 * NativeBase.ThrowLastError. Dispose closes the native generator and clears Handle, so the object
 * is not usable afterwards.
 */
using System;
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Implements IDisposable so that the native generator is closed through
    /// PtxPdfContent_TextGenerator_Close.
    /// </summary>
    public class TextGenerator : NativeObject, IDisposable
    {
        #region PINVOKE

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetFill(IntPtr handle, IntPtr fill);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetStroke(IntPtr handle, IntPtr stroke);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetFont(IntPtr handle, IntPtr font);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetFontSize(IntPtr handle, double fontSize);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetCharacterSpacing(IntPtr handle, double characterSpacing);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetWordSpacing(IntPtr handle, double wordSpacing);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetHorizontalScaling(IntPtr handle, double horizontalScaling);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetLeading(IntPtr handle, double leading);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_SetRise(IntPtr handle, double rise);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern double PtxPdfContent_TextGenerator_GetWidthW(IntPtr handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_ShowW(IntPtr handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_ShowLineW(IntPtr handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_MoveTo(IntPtr handle, in Point target);

        /// <summary>
        /// Receives the optional start point as an array, which NewHelper builds from a Point?
        /// through NullableToArray.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_TextGenerator_New(IntPtr text, IntPtr font, double fontSize, Point[] location);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextGenerator_Close(IntPtr handle);

        #endregion

        internal TextGenerator(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Runs once before any member of TextGenerator is first used, so NativeBase.Init has run
        /// before any P/Invoke through this type.
        /// </summary>
        static TextGenerator()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Internal helper.
        /// </summary>
        internal static TextGenerator CreateDynamicObject(IntPtr handle)
        {
            return new TextGenerator(handle);
        }

        public Paint Fill
        {
            set
            {
                // A null paint is forwarded as a zero handle rather than rejected, unlike Font
                // below; the native side decides what a zero fill means.
                if (!PtxPdfContent_TextGenerator_SetFill(Handle, value != null ? value.Handle : IntPtr.Zero))
                    NativeBase.ThrowLastError(false);
            }
        }

        public Stroke Stroke
        {
            set
            {
                // Null is again forwarded as a zero handle.
                if (!PtxPdfContent_TextGenerator_SetStroke(Handle, value != null ? value.Handle : IntPtr.Zero))
                    NativeBase.ThrowLastError(false);
            }
        }

        public Font Font
        {
            set
            {
                // Font is required, so null is rejected here before any native call.
                if(value == null)
                    throw new ArgumentNullException(nameof(value));

                if (!PtxPdfContent_TextGenerator_SetFont(Handle, value.Handle))
                    NativeBase.ThrowLastError(false);
            }
        }

        public double FontSize
        {
            set
            {
                // Values are not range-checked in managed code; a false return from the native
                // setter is the only validation path.
                if (!PtxPdfContent_TextGenerator_SetFontSize(Handle, value))
                    NativeBase.ThrowLastError(false);
            }
        }

        public double CharacterSpacing
        {
            set
            {
                if (!PtxPdfContent_TextGenerator_SetCharacterSpacing(Handle, value))
                    NativeBase.ThrowLastError(false);
            }
        }

        public double WordSpacing
        {
            set
            {
                if (!PtxPdfContent_TextGenerator_SetWordSpacing(Handle, value))
                    NativeBase.ThrowLastError(false);
            }
        }

        public double HorizontalScaling
        {
            set
            {
                if (!PtxPdfContent_TextGenerator_SetHorizontalScaling(Handle, value))
                    NativeBase.ThrowLastError(false);
            }
        }

        public double Leading
        {
            set
            {
                if (!PtxPdfContent_TextGenerator_SetLeading(Handle, value))
                    NativeBase.ThrowLastError(false);
            }
        }

        public double Rise
        {
            set
            {
                if (!PtxPdfContent_TextGenerator_SetRise(Handle, value))
                    NativeBase.ThrowLastError(false);
            }
        }

        public double GetWidth(string text)
        {
            // The string is marshalled as a null-terminated UTF-16 pointer. A result of exactly
            // 0.0 is treated as a possible failure and sent to ThrowLastError(true), and the 0.0
            // is returned if that call does not throw.
            double width = PtxPdfContent_TextGenerator_GetWidthW(Handle, text);
            if (0.0 == width)
                NativeBase.ThrowLastError(true);
            return width;
        }

        public void Show(string text)
        {
            // Show and ShowLine differ only in which native entry point receives the text, and
            // both report failure with false.
            if (!PtxPdfContent_TextGenerator_ShowW(Handle, text))
                NativeBase.ThrowLastError(false);
        }

        public void ShowLine(string text)
        {
            if (!PtxPdfContent_TextGenerator_ShowLineW(Handle, text))
                NativeBase.ThrowLastError(false);
        }

        public void MoveTo(Point target)
        {
            // The point is passed by readonly reference, so the native side receives a pointer to
            // the struct.
            if (!PtxPdfContent_TextGenerator_MoveTo(Handle, in target))
                NativeBase.ThrowLastError(false);
        }

        /// <summary>
        /// Instantiates a new <see cref="TextGenerator"/>.
        /// </summary>
        /// <param name="text">The text to be placed on <see cref="Page"/>.</param>
        /// <param name="font">The font to render the text with.</param>
        /// <param name="fontSize">The font size to use.</param>
        /// <param name="location">The start location from which the text will be rendered.</param>
        public TextGenerator(Text text, Font font, double fontSize, Point? location)
            : this(NewHelper(text, font, fontSize, location))
        { }

        /// <summary>
        /// Runs before the instance exists, because its result feeds the chained this(IntPtr)
        /// constructor; failed validation therefore throws before any wrapper is built.
        /// </summary>
        private static IntPtr NewHelper(Text text, Font font, double fontSize, Point? location)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));

            if (font == null)
                throw new ArgumentNullException(nameof(font));

            // NullableToArray turns the optional location into the array form the native
            // constructor takes, and fontSize is passed without a managed check.
            IntPtr handle = PtxPdfContent_TextGenerator_New(text.Handle,
                font.Handle, fontSize, NullableToArray(location));

            // A zero handle means creation failed and goes to ThrowLastError(false).
            if (handle == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return handle;
        }

        public void Dispose()
        {
            // Close runs first. Whatever it does, the finally block tells the GC not to run a
            // finalizer for this object and zeroes Handle, so a second Dispose or any later member
            // passes a zero handle to native code.
            try
            {
                if (!PtxPdfContent_TextGenerator_Close(Handle))
                    NativeBase.ThrowLastError(true);
            }
            finally
            {
                GC.SuppressFinalize(this);
                Handle = IntPtr.Zero;
            }
        }
    }
}

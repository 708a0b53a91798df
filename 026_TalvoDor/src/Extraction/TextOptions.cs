using System;
using TalvoDor.Geometry.Units;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Extraction
{
    /// <summary>
    /// Determines formatting options for text extraction with <see cref="Extractor.ExtractText"/>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Would be confusing to call the type TalvoDor.Extraction.TextOptions")]
    public class TextOptions : NativeObject
    {
#region NativeMethods
        /// <summary>
        /// The getter reports failure by returning TextExtractionFormat.Invalid, because this call
        /// has no boolean result.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern TextExtractionFormat TalvoDorExtraction_TextOptions_GetExtractionFormat(
         System.IntPtr handle
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorExtraction_TextOptions_SetExtractionFormat(
         System.IntPtr handle, 
         TextExtractionFormat extractionFormat
        );

        /// <summary>
        /// The value comes back through the ref parameter, while the boolean result signals whether
        /// the call succeeded.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorExtraction_TextOptions_GetAdvanceWidth(
         System.IntPtr handle, 
         ref double advanceWidth
        );

        /// <summary>
        /// The value is passed as an array so that a null Length can reach the native side as an
        /// unset value.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorExtraction_TextOptions_SetAdvanceWidth(
         System.IntPtr handle, 
         [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1), In] double[] advanceWidth
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorExtraction_TextOptions_GetLineHeight(
         System.IntPtr handle, 
         ref double lineHeight
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorExtraction_TextOptions_SetLineHeight(
         System.IntPtr handle, 
         [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1), In] double[] lineHeight
        );

        /// <summary>
        /// This getter returns -1 to signal an error, so -1 can never be read back as a valid
        /// factor.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double TalvoDorExtraction_TextOptions_GetWordSeparationFactor(
         System.IntPtr handle
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorExtraction_TextOptions_SetWordSeparationFactor(
         System.IntPtr handle, 
         double wordSeparationFactor
        );

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr TalvoDorExtraction_TextOptions_New();
#endregion

        internal TextOptions(System.IntPtr handle) : base(handle) { }

        static TextOptions()
        {
            TalvoDor.Internal.NativeBase.Init();
        }

        internal static TextOptions CreateDynamicObject(System.IntPtr handle)
        {
            return new TextOptions(handle);
        }

        /// <summary>
        /// The text extraction format (layout) determines newline and space characters between each word.
        /// </summary>
        public TextExtractionFormat ExtractionFormat
        {
            get
            {
                var tempResult = TalvoDorExtraction_TextOptions_GetExtractionFormat(Handle);
                // ThrowLastError is called with true here, which differs from the plain call used
                // in the setters. Its exact effect is defined in NativeBase.
                if (tempResult == TextExtractionFormat.Invalid)
                  NativeBase.ThrowLastError(true);
                return tempResult;
            }
            set
            {
                if (!TalvoDorExtraction_TextOptions_SetExtractionFormat(Handle, value))
                  NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// The size of the advance width that will be used when sorting by advance width.
        /// Only relevant for TextExtractionFormat.Raw with advance width enabled.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1819:Properties should not return arrays", Justification = "Demanded API")]
        public Length? AdvanceWidth
        {
            get
            {
                var tempAdvanceWidthValue = 0.0;
                if (!TalvoDorExtraction_TextOptions_GetAdvanceWidth(Handle, ref tempAdvanceWidthValue))
                {
                  // The return after ThrowLastError(true) only matters if that call returns
                  // without throwing. In that case the property yields null.
                  NativeBase.ThrowLastError(true);
                  return null;
                }
                return Length.CreateLengthInternal(tempAdvanceWidthValue);
            }
            set
            {
                // Assigning null clears the advance width on the native side, since value?.Value
                // becomes null before conversion.
                if (!TalvoDorExtraction_TextOptions_SetAdvanceWidth(Handle, NullableToArray(value?.Value)))
                  NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// The line height is the maximum distance of two glyphs above each other to be recognized as one text line.
        /// The default value is determined by giving a line some extra space relative to the glyph height.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1819:Properties should not return arrays", Justification = "Demanded API")]
        public Length? LineHeight
        {
            get
            {
                var tempLineHeightValue = 0.0;
                if (!TalvoDorExtraction_TextOptions_GetLineHeight(Handle, ref tempLineHeightValue))
                {
                  NativeBase.ThrowLastError(true);
                  return null;
                }
                return Length.CreateLengthInternal(tempLineHeightValue);
            }
            set
            {
                // As with AdvanceWidth, assigning null passes an empty value so the native default
                // line height applies again.
                if (!TalvoDorExtraction_TextOptions_SetLineHeight(Handle, NullableToArray(value?.Value)))
                  NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// The factor by which a word separation is recognized. The factor relates the width of a space character
        /// to the size of the horizontal gap between two Glyphs. If the factor is exceeded, that gap is considered a space.
        /// The default value is determined by using the width of the space character of the first font on the page.
        /// </summary>
        public double WordSeparationFactor
        {
            get
            {
                var tempResult = TalvoDorExtraction_TextOptions_GetWordSeparationFactor(Handle);
                // The comparison with -1 is exact. Any other negative value returned by the native
                // call is passed through unchanged.
                if (tempResult == -1)
                  NativeBase.ThrowLastError(true);
                return tempResult;
            }
            set
            {
                if (!TalvoDorExtraction_TextOptions_SetWordSeparationFactor(Handle, value))
                  NativeBase.ThrowLastError();
            }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public TextOptions() : this(NewHelper())
        {
        }

        private static System.IntPtr NewHelper()
        {
            System.IntPtr result = TalvoDorExtraction_TextOptions_New();
            if (result == System.IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return result;
        }

    }
}

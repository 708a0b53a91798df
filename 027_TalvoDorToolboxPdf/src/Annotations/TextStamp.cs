namespace TalvoDor.Toolbox.Pdf.Annotations
{
    using System;
    using System.Runtime.InteropServices;
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;
    using TalvoDor.Toolbox.Pdf;
    using TalvoDor.Toolbox.Pdf.Annotations;
    using TalvoDor.Toolbox.Pdf.Content;

    /// <summary>
    /// An Annotation to show text.
    /// </summary>
    public class TextStamp : Stamp
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern TextStampType PtxPdfAnnots_TextStamp_GetTextType(IntPtr handle);
        /// <summary>
        /// Height is passed as a double array so that "no height" can be sent. A null array
        /// marshals as a null pointer. Text travels as a null-terminated UTF-16 string.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_TextStamp_CreateRawW(IntPtr targetDocument, in Point topLeft, double[] height, TextStampType textType, 
                [MarshalAs(UnmanagedType.LPWStr)]string text);
        /// <summary>
        /// Same layout as CreateRawW but without text, so the native side supplies the stamp's
        /// text.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfAnnots_TextStamp_Create(IntPtr targetDocument, in Point topLeft, double[] height, TextStampType textType);

        internal TextStamp(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This wraps a handle already known to be a text stamp. Stamp.CreateDynamicObject selects
        /// this type for native type code 1.
        /// </summary>
        internal static new TextStamp CreateDynamicObject(IntPtr handle)
        {
            return new TextStamp(handle);
        }

        /// <summary>
        /// Gets <see cref="TextStampType"/> of the text stamp annotation.
        /// </summary>
        public TextStampType TextType
        {
            get
            {
                var v = PtxPdfAnnots_TextStamp_GetTextType(this.Handle);

                // Zero is the native failure value. It reaches the caller only if
                // ThrowLastError(true) returns.
                if (v == 0)
                    NativeBase.ThrowLastError(true);

                return v;
            }
        }

        /// <summary>
        /// Creates a text stamp with all text settings defined by the user. The text cannot be changed to any other text, and the height cannot be adjusted when the text stamp annotation is flattened. No scaling will be performed to fit the text. The text is vertically-centered.
        /// </summary>
        /// <param name="targetDocument">The document to add the text stamp to.</param>
        /// <param name="topLeft">The top left corner of the text stamp.</param>
        /// <param name="height">The text height or null to auto size.</param>
        /// <param name="textType">The <see cref="TextStampType"/> to use. It determines the appearance style of the text.</param>
        /// <param name="text">The text of the stamp.</param>
        /// <returns>A new text stamp annotation object.</returns>
        [Obsolete("Deprecated in Version 1.0. Use static method TextStamp.Create instead.")]
        public static TextStamp CreateRaw(Document targetDocument, Point topLeft, double? height, TextStampType textType, string text)
        {
            // Unlike Create, this method requires text. Both arguments are checked before the
            // library is initialised.
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            if (text == null)
                throw new ArgumentNullException(nameof(text));

            // Static creation may be the first native call, so initialisation comes first.
            TalvoDor.Toolbox.Internal.NativeBase.Init();

            // The optional height is converted to the array form the native call expects. A null
            // height requests auto size.
            var v = PtxPdfAnnots_TextStamp_CreateRawW(targetDocument.Handle, in topLeft, NullableToArray(height), textType, text);

            if (v == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return CreateDynamicObject(v);
        }

        /// <summary>
        /// Creates a text stamp with all text settings defined by the user.
        /// </summary>
        /// <param name="targetDocument">The document to add the text stamp to.</param>
        /// <param name="topLeft">The top left corner of the text stamp.</param>
        /// <param name="height">The text height or null to auto size.</param>
        /// <param name="textType">The <see cref="TextStampType"/> to use. It determines the appearance style of the text.</param>
        /// <returns>A new text stamp annotation object.</returns>
        /// <exception cref="Exception">If the input parameter is invalid.</exception>
        public static TextStamp Create(Document targetDocument, Point topLeft, double? height, TextStampType textType)
        {
            // Only the document is required. The point and text type are value types, and height
            // may be null.
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));

            TalvoDor.Toolbox.Internal.NativeBase.Init();

            // A null height asks the native side to size the text automatically.
            var v = PtxPdfAnnots_TextStamp_Create(targetDocument.Handle, in topLeft, NullableToArray(height), textType);

            if (v == IntPtr.Zero)
                NativeBase.ThrowLastError(false);

            return CreateDynamicObject(v);
        }
    }
}

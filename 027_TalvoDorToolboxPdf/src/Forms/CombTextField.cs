namespace TalvoDor.Toolbox.Pdf.Forms
{
    using TalvoDor.Toolbox.Internal;

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A text field that is divided into a fixed number of positions.
    /// </summary>
    public class CombTextField : TextField
    {
        #region Native methods

        /// <summary>
        /// The comb field's positions and its character limit are one value, stored natively.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 PtxPdfForms_CombTextField_GetMaxLength(
            /* combTextFieldHandle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_CombTextField_SetMaxLength(
            /* combTextFieldHandle */ IntPtr handle,
            Int32 maxLength);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern /* combTextFieldHandle */ IntPtr PtxPdfForms_CombTextField_Create(
            /* documentHandle */ IntPtr targetDocument,
            Int32 maxLength);

        #endregion

        internal CombTextField(IntPtr handle)
            : base(handle)
        {
        }

        internal static new CombTextField CreateDynamicObject(IntPtr handle)
        {
            return new CombTextField(handle);
        }

        /// <summary>
        /// Gets or sets the maximum number of characters that can be used in this field.
        /// </summary>
        /// <remarks>
        /// This is also the number of positions the field is divided into.
        /// </remarks>
        public Int32 MaxLength
        {
            get
            {
                Int32 value = PtxPdfForms_CombTextField_GetMaxLength(Handle);
                // Zero doubles as the failure signal; it is returned only when no error is
                // pending.
                if (value == 0)
                {
                    NativeBase.ThrowLastError(true);
                }

                return value;
            }
            set
            {
                // The value is passed on without checks, so limits such as non-positive lengths
                // are left to the native side.
                if (!PtxPdfForms_CombTextField_SetMaxLength(Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Creates a new comb text field.
        /// </summary>
        /// <param name="targetDocument">The document where the resulting field will be added.</param>
        /// <param name="maxLength">The number of positions the field is divided into.</param>
        public static CombTextField Create(Document targetDocument, Int32 maxLength)
        {
            if (targetDocument == null)
            {
                throw new ArgumentNullException("targetDocument");
            }

            // Required before a static native call, since no existing instance guarantees the
            // library is initialised.
            NativeBase.Init();

            // maxLength is not validated here; an unacceptable value appears as a zero handle and
            // a thrown native error.
            IntPtr handle = PtxPdfForms_CombTextField_Create(targetDocument.Handle, maxLength);
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            return CreateDynamicObject(handle);
        }
    }
}

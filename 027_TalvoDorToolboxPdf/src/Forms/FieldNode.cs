/*
 * Forms the common base for nodes of the interactive forms tree: it turns native node handles into
 * typed wrappers and exposes the display and export names shared by all nodes. CreateDynamicObject
 * asks the native library for a node's type code and picks the matching subclass, so both Copy and
 * code that holds a raw handle get a concrete type. The name getters use two calls, first to learn
 * the size and then to fill a string buffer. The setters report failure through a false return.
 */
namespace TalvoDor.Toolbox.Pdf.Forms
{
    using TalvoDor.Toolbox.Internal;

    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Base class for a node in an interactive forms tree.
    /// </summary>
    public abstract class FieldNode : NativeObject
    {
        #region Native methods

        /// <summary>
        /// Each name getter calls its function twice: first with a null buffer and zero size to get
        /// the required size, then with a buffer of that size.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr PtxPdfForms_FieldNode_GetDisplayNameW(
            /* handle */ IntPtr handle,
            StringBuilder displayNameBuffer,
            UIntPtr displayNameSize);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_FieldNode_SetDisplayNameW(
            /* handle */ IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] String displayName);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr PtxPdfForms_FieldNode_GetExportNameW(
            /* handle */ IntPtr handle,
            StringBuilder exportNameBuffer,
            UIntPtr exportNameSize);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_FieldNode_SetExportNameW(
            /* handle */ IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] String exportName);

        /// <summary>
        /// Copy treats a zero handle returned from here as failure.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern /* fieldNodeHandle */ IntPtr PtxPdfForms_FieldNode_Copy(
            /* documentHandle */ IntPtr targetDocument,
            /* fieldNodeHandle */ IntPtr fieldNode);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 PtxPdfForms_FieldNode_GetType(
            /* handle */ IntPtr handle);

        #endregion

        /// <summary>
        /// Type codes as returned by PtxPdfForms_FieldNode_GetType. They differ from the codes in
        /// Field's FieldType enum (TextField is 2 there and 4 here), so a code from one native type
        /// query must not be matched against the other enum.
        /// </summary>
        private enum FieldNodeType
        {
            SubForm = 1,
            TextField = 4,
            CombTextField = 5,
            PushButton = 6,
            CheckBox = 7,
            RadioButtonGroup = 8,
            ListBox = 10,
            ComboBox = 11,
        }

        internal FieldNode(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// For example, a native type code of 5 yields a CombTextField. Codes without a case, such
        /// as 2, 3 or 9, return null rather than throwing, so callers must handle a null result.
        /// </summary>
        internal static FieldNode CreateDynamicObject(IntPtr handle)
        {
            switch (PtxPdfForms_FieldNode_GetType(handle))
            {
                case (Int32)FieldNodeType.SubForm:
                    return new SubForm(handle);
                case (Int32)FieldNodeType.TextField:
                    return new GeneralTextField(handle);
                case (Int32)FieldNodeType.CombTextField:
                    return new CombTextField(handle);
                case (Int32)FieldNodeType.PushButton:
                    return new PushButton(handle);
                case (Int32)FieldNodeType.CheckBox:
                    return new CheckBox(handle);
                case (Int32)FieldNodeType.RadioButtonGroup:
                    return new RadioButtonGroup(handle);
                case (Int32)FieldNodeType.ListBox:
                    return new ListBox(handle);
                case (Int32)FieldNodeType.ComboBox:
                    return new ComboBox(handle);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets or sets the alternative field name to be used in place of the actual field name wherever the field is to be identified in the user interface.
        /// </summary>
        public String DisplayName
        {
            get
            {
                // This sizing call passes a null buffer and zero size, so it asks only for the
                // length.
                UIntPtr size = PtxPdfForms_FieldNode_GetDisplayNameW(
                    Handle,
                    null,
                    UIntPtr.Zero);

                // Zero is ambiguous here, so ThrowLastError(true) decides whether it is an error;
                // if it returns without throwing, the property yields null.
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                // The capacity comes from the first call's size, so the second call can write the
                // whole name into the buffer.
                StringBuilder displayName = new StringBuilder((Int32)size.ToUInt32());

                PtxPdfForms_FieldNode_GetDisplayNameW(
                    Handle,
                    displayName,
                    size);

                return displayName.ToString();
            }
            set
            {
                // A false return marks failure, and ThrowLastError(false) raises it.
                if (!PtxPdfForms_FieldNode_SetDisplayNameW(Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name under which the field should be exported when submitting form data.
        /// </summary>
        public String ExportName
        {
            get
            {
                UIntPtr size = PtxPdfForms_FieldNode_GetExportNameW(
                    Handle,
                    null,
                    UIntPtr.Zero);

                // This uses the same handling of a zero size as DisplayName: if ThrowLastError
                // returns without throwing, the property yields null.
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                StringBuilder exportName = new StringBuilder((Int32)size.ToUInt32());

                // This second call fills the buffer that was sized from the first call.
                PtxPdfForms_FieldNode_GetExportNameW(Handle, exportName, size);

                return exportName.ToString();
            }
            set
            {
                if (!PtxPdfForms_FieldNode_SetExportNameW(Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Create a copy of another field node.
        /// </summary>
        /// <param name="targetDocument">The document for which the new field is supposed to be created.</param>
        /// <param name="fieldNode">The original field node that shall be copied.</param>
        public static FieldNode Copy(Document targetDocument, FieldNode fieldNode)
        {
            // Both arguments are checked before Init and the native copy call, so a null argument
            // fails with ArgumentNullException before any native work starts.
            if (targetDocument == null)
            {
                throw new ArgumentNullException("targetDocument");
            }

            if (fieldNode == null)
            {
                throw new ArgumentNullException("fieldNode");
            }

            NativeBase.Init();

            // The new node is created for targetDocument, and a zero handle is treated as failure.
            IntPtr handle = PtxPdfForms_FieldNode_Copy(targetDocument.Handle, fieldNode.Handle);
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            // The copied handle goes through the same type dispatch, so Copy returns null when the
            // native type code has no matching case in FieldNodeType.
            return CreateDynamicObject(handle);
        }
    }
}

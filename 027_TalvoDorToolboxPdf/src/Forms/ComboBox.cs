/*
 * Wraps a native combo box field handle and exposes its editable flag, chosen item, editable entry
 * name and font size as properties, each a direct call into the TalvoDor_Toolbox library. Getters
 * treat a result that could also be a real value (false, a zero handle, a zero size, 0.0) as a
 * possible error and let NativeBase.ThrowLastError decide, passing true; setters treat a false
 * return as failure and pass false. New combo boxes come from Create, which initialises the
 * library and then wraps the returned handle through CreateDynamicObject.
 */
namespace TalvoDor.Toolbox.Pdf.Forms
{
    using TalvoDor.Toolbox.Internal;

    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// A choice fields with a single column that can be edited and supports predefined choices.
    /// </summary>
    public class ComboBox : ChoiceField
    {
        #region Native methods

        /// <summary>
        /// Each native entry point takes the combo box handle and signals failure only through its
        /// return value; the error details are fetched afterwards by NativeBase.ThrowLastError.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_ComboBox_GetCanEdit(
            /* comboBoxHandle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_ComboBox_SetCanEdit(
            /* comboBoxHandle */ IntPtr handle,
            Boolean canEdit);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfForms_ComboBox_GetChosenItem(
            /* comboBoxHandle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_ComboBox_SetChosenItem(
            /* comboBoxHandle */ IntPtr handle,
            /* choiceItemHandle */ IntPtr chosenItem);

        /// <summary>
        /// EditableItemName calls this twice: first with a null buffer and zero size to learn the
        /// size needed, then again with a buffer of that size to fill it.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr PtxPdfForms_ComboBox_GetEditableItemNameW(
            /* comboBoxHandle */ IntPtr handle,
            StringBuilder editableItemNameBuffer,
            UIntPtr editableItemNameSize);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_ComboBox_SetEditableItemNameW(
            /* comboBoxHandle */ IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] String editableItemName);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Double PtxPdfForms_ComboBox_GetFontSize(
            /* comboBoxHandle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_ComboBox_SetFontSize(
            /* comboBoxHandle */ IntPtr handle,
            Double fontSize);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern /* comboBoxHandle */ IntPtr PtxPdfForms_ComboBox_Create(
            /* documentHandle */ IntPtr targetDocument);

        #endregion

        internal ComboBox(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Hides the inherited factory so that callers get a ComboBox-typed wrapper. The handle is
        /// not checked here, so the caller must pass a nonzero one, as Create does.
        /// </summary>
        internal static new ComboBox CreateDynamicObject(IntPtr handle)
        {
            return new ComboBox(handle);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the combo box is editable.
        /// </summary>
        public Boolean CanEdit
        {
            get
            {
                Boolean value = PtxPdfForms_ComboBox_GetCanEdit(this.Handle);
                // False is both a legitimate answer and the native failure signal, so the getter
                // passes true to ThrowLastError, as every getter here does when its sentinel can
                // be a real value. If ThrowLastError returns without throwing, false is returned
                // as the value.
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }

                return value;
            }
            set
            {
                if (!PtxPdfForms_ComboBox_SetCanEdit(this.Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the chosen predefined <see cref="ChoiceItem"/>.
        /// </summary>
        public ChoiceItem ChosenItem
        {
            get
            {
                IntPtr handle = PtxPdfForms_ComboBox_GetChosenItem(this.Handle);
                // A zero handle can mean either that no item is chosen or that the call failed.
                // ThrowLastError gets true, and if it returns without throwing, the zero handle is
                // mapped to null below.
                if (handle == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                }

                return handle == IntPtr.Zero ? null : ChoiceItem.CreateDynamicObject(handle);
            }
            set
            {
                // A null value is sent as a zero handle, so assigning null reaches the native
                // setter instead of failing in managed code.
                if (!PtxPdfForms_ComboBox_SetChosenItem(this.Handle, value?.Handle ?? IntPtr.Zero))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the item name for an editable text entry to be inserted at the top of the list.
        /// </summary>
        public String EditableItemName
        {
            get
            {
                UIntPtr size = PtxPdfForms_ComboBox_GetEditableItemNameW(
                    this.Handle,
                    null,
                    UIntPtr.Zero);

                // A zero size from the sizing call goes through the same sentinel path as the
                // other getters. If ThrowLastError returns without throwing, the property yields
                // null rather than an empty string.
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                // The builder's capacity is the size reported by the first call, so the second
                // call can write the whole name into it.
                StringBuilder editableItemName = new StringBuilder((Int32)size.ToUInt32());

                PtxPdfForms_ComboBox_GetEditableItemNameW(this.Handle, editableItemName, size);

                return editableItemName.ToString();
            }
            set
            {
                if (!PtxPdfForms_ComboBox_SetEditableItemNameW(this.Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text size in points.
        /// </summary>
        public Double FontSize
        {
            get
            {
                Double value = PtxPdfForms_ComboBox_GetFontSize(this.Handle);
                // A font size of 0 doubles as the failure marker, so a genuine 0.0 still passes
                // through ThrowLastError(true) before it is returned.
                if (value == 0)
                {
                    NativeBase.ThrowLastError(true);
                }

                return value;
            }
            set
            {
                if (!PtxPdfForms_ComboBox_SetFontSize(this.Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Creates a new combo box.
        /// </summary>
        /// <param name="targetDocument">The document where the resulting field will be added.</param>
        public static ComboBox Create(Document targetDocument)
        {
            if (targetDocument == null)
            {
                throw new ArgumentNullException("targetDocument");
            }

            // Init runs before the native create call because this static factory has no existing
            // object or handle to work from, unlike the instance members.
            NativeBase.Init();

            IntPtr handle = PtxPdfForms_ComboBox_Create(targetDocument.Handle);
            // A zero handle means creation failed and is reported with ThrowLastError(false), as
            // in the setters; the handle is wrapped only after this check.
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            return CreateDynamicObject(handle);
        }
    }
}

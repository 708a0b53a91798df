namespace TalvoDor.Toolbox.Pdf.Forms
{
    using TalvoDor.Toolbox.Geometry.Real;
    using TalvoDor.Toolbox.Internal;

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interactive form field of leaf node type.
    /// </summary>
    public abstract class Field : FieldNode
    {
        #region Native methods

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern /* widgetListHandle */ IntPtr PtxPdfForms_Field_GetWidgets(
            /* handle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_Field_GetReadOnly(
            /* handle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_Field_SetReadOnly(
            /* handle */ IntPtr handle,
            Boolean readOnly);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_Field_GetRequired(
            /* handle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_Field_SetRequired(
            /* handle */ IntPtr handle,
            Boolean required);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_Field_GetDoNotExport(
            /* handle */ IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean PtxPdfForms_Field_SetDoNotExport(
            /* handle */ IntPtr handle,
            Boolean doNotExport);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern /* widgetHandle */ IntPtr PtxPdfForms_Field_AddNewWidget(
            /* fieldHandle */ IntPtr handle,
            in /* rectangleDouble */ Rectangle boundingBox);

        /// <summary>
        /// The type codes here differ from FieldNode's codes, for example TextField is 2 here and 4
        /// there, so the two enums must not be exchanged.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 PtxPdfForms_Field_GetType(
            /* handle */ IntPtr handle);

        #endregion

        /// <summary>
        /// These values must match the native field type codes exactly; any code not listed makes
        /// CreateDynamicObject return null.
        /// </summary>
        private enum FieldType
        {
            TextField = 2,
            CombTextField = 3,
            PushButton = 4,
            CheckBox = 5,
            RadioButtonGroup = 6,
            ListBox = 8,
            ComboBox = 9,
        }

        internal Field(IntPtr handle)
            : base(handle)
        {
        }

        internal static new Field CreateDynamicObject(IntPtr handle)
        {
            // Chooses the concrete wrapper from the native type code. A code that is not mapped,
            // including a failure value, returns null without raising an error.
            switch (PtxPdfForms_Field_GetType(handle))
            {
                case (Int32)FieldType.TextField:
                    // The general text type code maps to GeneralTextField, while the comb variant
                    // has its own code.
                    return new GeneralTextField(handle);
                case (Int32)FieldType.CombTextField:
                    return new CombTextField(handle);
                case (Int32)FieldType.PushButton:
                    return new PushButton(handle);
                case (Int32)FieldType.CheckBox:
                    return new CheckBox(handle);
                case (Int32)FieldType.RadioButtonGroup:
                    return new RadioButtonGroup(handle);
                case (Int32)FieldType.ListBox:
                    return new ListBox(handle);
                case (Int32)FieldType.ComboBox:
                    return new ComboBox(handle);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the widgets of this field.
        /// </summary>
        public WidgetList Widgets
        {
            get
            {
                IntPtr handle = PtxPdfForms_Field_GetWidgets(Handle);
                if (handle == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }

                return WidgetList.CreateDynamicObject(handle);
            }
        }

        /// <summary>
        /// Gets or sets whether the field has to be in read-only mode.
        /// </summary>
        /// <remarks>
        /// A read-only field cannot be changed by the user, but must be supported by the reader.
        /// </remarks>
        public Boolean ReadOnly
        {
            get
            {
                // False cannot be told apart from failure, so ThrowLastError(true) throws only
                // when an error is pending.
                Boolean value = PtxPdfForms_Field_GetReadOnly(Handle);
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }

                return value;
            }
            set
            {
                if (!PtxPdfForms_Field_SetReadOnly(Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether a value must be specified for this field.
        /// </summary>
        public Boolean Required
        {
            get
            {
                Boolean value = PtxPdfForms_Field_GetRequired(Handle);
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }

                return value;
            }
            set
            {
                if (!PtxPdfForms_Field_SetRequired(Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether an action shall generate an XML submission that ignores this field.
        /// </summary>
        /// <remarks>
        /// If this value is <c>true</c>, the field shall be excluded in an XML submission.
        /// </remarks>
        public Boolean DoNotExport
        {
            get
            {
                Boolean value = PtxPdfForms_Field_GetDoNotExport(Handle);
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }

                return value;
            }
            set
            {
                if (!PtxPdfForms_Field_SetDoNotExport(Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Adds a new widget to the page containing <paramref name="boundingBox"/>.
        /// </summary>
        /// <param name="boundingBox">The location of the widget in the document's default user space.</param>
        /// <seealso cref="Widget"/>
        public Widget AddNewWidget(Rectangle boundingBox)
        {
            // The rectangle is passed by reference with `in`, so its layout must match the native
            // rectangle of doubles.
            IntPtr handle = PtxPdfForms_Field_AddNewWidget(Handle, boundingBox);
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            // The returned widget wraps the handle of the newly added annotation.
            return Widget.CreateDynamicObject(handle);
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>
    /// Represents an radio button inside a radio button group.
    /// </summary>
    public class RadioButton : NativeObject
    {
        /// <summary>
        /// The native getter is called twice: once with a null buffer and zero size to learn the
        /// required length, then again with a buffer of that length.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr PtxPdfForms_RadioButton_GetExportNameW(
            IntPtr handle,
            StringBuilder exportNameBuffer,
            UIntPtr exportNameSize);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_RadioButton_GetWidgets(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_RadioButton_AddNewWidget(
            IntPtr handle,
            in Rectangle boundingBox);

        /// <summary>
        ///  Creates an object of this type wrapping the specified native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        internal RadioButton(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This method creates objects such that the actual runtime type of the
        /// returned type is based on the native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        /// <returns>The wrapped object.</returns>
        internal static RadioButton CreateDynamicObject(IntPtr handle)
        {
            return new RadioButton(handle);
        }

        /// <summary>
        /// Gets the field's export name.
        /// This name can be used to identify fields in form data.
        /// It must be unique among all sibling fields.
        /// </summary>
        public string ExportName
        {
            get
            {
                // First call only measures; a zero result means either an error or no value, and
                // ThrowLastError(true) decides which.
                UIntPtr size = PtxPdfForms_RadioButton_GetExportNameW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    // Passing true lets a zero size stand for "no export name" instead of an
                    // error, so the getter then returns null.
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                // The size from the first call is used as the capacity, so the second call has
                // room for the whole name.
                StringBuilder buffer = new StringBuilder(unchecked((int)size.ToUInt32()));
                PtxPdfForms_RadioButton_GetExportNameW(Handle, buffer, size);
                return buffer.ToString();
            }
        }

        /// <summary>
        /// Gets the list of widgets composing this radio button.
        /// </summary>
        public WidgetList Widgets
        {
            get
            {
                // A zero handle here is always treated as an error, never as an empty list.
                IntPtr unmanagedResult = PtxPdfForms_RadioButton_GetWidgets(Handle);
                if (unmanagedResult == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }

                return WidgetList.CreateDynamicObject(unmanagedResult);
            }
        }

        /// <summary>
        /// Adds a new external widget that belongs to the radio button.
        /// </summary>
        /// <param name="boundingBox">The widget's position and size.</param>
        /// <returns>The widget.</returns>
        public Widget AddNewWidget(Rectangle boundingBox)
        {
            // The rectangle is passed by reference to the native call without a copy being kept by
            // this wrapper.
            IntPtr unmanagedResult = PtxPdfForms_RadioButton_AddNewWidget(Handle, boundingBox);
            if (unmanagedResult == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            return Widget.CreateDynamicObject(unmanagedResult);
        }
    }
}

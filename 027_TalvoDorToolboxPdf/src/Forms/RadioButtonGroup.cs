using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>
    /// Represents a group of radio buttons.
    /// </summary>
    public class RadioButtonGroup : Field
    {
        /// <summary>
        /// Native entry points for the group; zero handles or false results signal that the last
        /// native error should be thrown.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_RadioButtonGroup_GetButtons(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_RadioButtonGroup_GetChosenButton(
            IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PtxPdfForms_RadioButtonGroup_SetChosenButton(
            IntPtr handle,
            IntPtr chosenButton);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_RadioButtonGroup_Create(IntPtr targetDocument);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_RadioButtonGroup_AddNewButtonW(
            IntPtr handle,
            [MarshalAs(UnmanagedType.LPWStr)] string exportName);

        /// <summary>
        ///  Creates an object of this type wrapping the specified native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        internal RadioButtonGroup(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This method creates objects such that the actual runtime type of the
        /// returned type is based on the native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        /// <returns>The wrapped object.</returns>
        internal static RadioButtonGroup CreateDynamicObject(IntPtr handle)
        {
            return new RadioButtonGroup(handle);
        }

        /// <summary>
        /// Gets the ordered list of this field's radio buttons.
        /// </summary>
        public RadioButtonList Buttons
        {
            get
            {
                IntPtr unmanagedResult = PtxPdfForms_RadioButtonGroup_GetButtons(Handle);
                if (unmanagedResult == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }

                return RadioButtonList.CreateDynamicObject(unmanagedResult);
            }
        }

        /// <summary>
        /// Gets or sets the chosen radio button of this field.
        /// The value returned will be null if there is no chosen radio button.
        /// Setting the value to null will reset the group to a state where no button is chosen.
        /// </summary>
        public RadioButton ChosenButton
        {
            get
            {
                // Zero can mean either "no button chosen" or an error; ThrowLastError(true) throws
                // only for a real error.
                IntPtr unmanagedResult = PtxPdfForms_RadioButtonGroup_GetChosenButton(Handle);
                if (unmanagedResult == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                }

                // When no error was thrown for a zero handle, the group has no chosen button and
                // null is returned.
                return unmanagedResult != IntPtr.Zero ?
                    RadioButton.CreateDynamicObject(unmanagedResult) : default;
            }

            set
            {
                // A null value is sent as a zero handle, which resets the group so that no button
                // is chosen.
                if (!PtxPdfForms_RadioButtonGroup_SetChosenButton(
                    Handle, value != null ? value.Handle : IntPtr.Zero))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Create a radio button field in the given target document.
        /// The resulting field will not contain any widgets.
        /// </summary>
        /// <param name="targetDocument">The target document.</param>
        /// <returns>The radio button field.</returns>
        public static RadioButtonGroup Create(Document targetDocument)
        {
            if(targetDocument == null)
            {
                throw new ArgumentNullException(nameof(targetDocument));
            }
            // The native library must be initialized before the first static native call, since no
            // existing object guarantees it here.
            NativeBase.Init();
            IntPtr unmanagedResult = PtxPdfForms_RadioButtonGroup_Create(targetDocument.Handle);

            if (unmanagedResult == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            return CreateDynamicObject(unmanagedResult);
        }

        /// <summary>
        /// Adds a new button to the radio button group.
        /// </summary>
        /// <param name="exportName">The radio button's export name. This name can be used to identify radio buttons in
        /// form data. It must be unique among all sibling fields.</param>
        public RadioButton AddNewButton(string exportName)
        {
            // The export name is marshalled as a wide string; a zero result, for example on a
            // duplicate sibling name, becomes an exception.
            IntPtr unmanagedResult = PtxPdfForms_RadioButtonGroup_AddNewButtonW(
                Handle, exportName);

            if (unmanagedResult == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            return RadioButton.CreateDynamicObject(unmanagedResult);
        }

    }
}

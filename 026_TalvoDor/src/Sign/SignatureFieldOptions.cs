using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Sign
{
    /// <summary>
    /// Class to be used to create a signature field on a given page.
    /// </summary>
    public class SignatureFieldOptions
        : NativeObject
    {
        /// <summary>
        /// Ensures the native library is initialized before this type's native functions are first
        /// called.
        /// </summary>
        static SignatureFieldOptions()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Wraps a native handle as field options without validating it.
        /// </summary>
        internal static SignatureFieldOptions CreateDynamicObject(IntPtr handle)
        {
            return new SignatureFieldOptions(handle);
        }

        internal SignatureFieldOptions(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Gets the appearance of the widget annotation for the signature field.
        /// </summary>
        public Appearance BoundingBox
        {
            get
            {
                // Unlike the other getters, a zero handle always throws here, because a bounding
                // box is required from construction.
                var result = TalvoDorSign_SignatureFieldOptions_GetBoundingBox(Handle);
                if (result == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                // Each read wraps the returned handle in a new Appearance object.
                return Appearance.CreateDynamicObject(result);
            }
        }

        /// <summary>
        /// Gets and sets the fully qualified name of the signature form field that should receive this signature upon
        /// signing.
        /// <para />
        /// You specify any form field names using the period (.) delimiter to specify field name in a parent-child
        /// hierarchy. For example, a field value of "topmostSubform.page1.f1" means that the field f1 is in the
        /// page1 subform which in turn is in the topmostSubform form.
        /// </summary>
        public string FieldName
        {
            get
            {
                // The first call returns the needed buffer length in characters; zero means unset
                // or error, and the getter returns null when no error was recorded.
                var size = TalvoDorSign_SignatureFieldOptions_GetFieldNameW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                // The capacity comes from the size query so the second call fits the full name.
                var result = new System.Text.StringBuilder((int)size.ToUInt32());
                TalvoDorSign_SignatureFieldOptions_GetFieldNameW(Handle, result, size);
                return result.ToString();
            }
            set
            {
                // Null is marshalled as a null pointer; a false return raises the native error.
                if (!TalvoDorSign_SignatureFieldOptions_SetFieldNameW(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Initializes options for a signature field.
        /// The appearance can be shared between multiple signature fields by creating one
        /// <see cref="Appearance"/> instance and passing it to all <see cref="SignatureFieldOptions"/> instances.
        /// </summary>
        /// <param name="boundingBox">The appearance of the widget annotation for the signature field.</param>
        public SignatureFieldOptions(Appearance boundingBox)
            : this(NewHelper(boundingBox))
        {
        }

        /// <summary>
        /// Validates the argument in managed code before any native call, so a null bounding box
        /// gives ArgumentNullException instead of a native failure.
        /// </summary>
        static IntPtr NewHelper(Appearance boundingBox)
        {
            if (boundingBox == null)
                throw new ArgumentNullException(nameof(boundingBox));
            // Only the handle is passed, so the same Appearance can back several field options.
            var result = TalvoDorSign_SignatureFieldOptions_New(boundingBox.Handle);
            if (result == IntPtr.Zero)
                NativeBase.ThrowLastError();
            return result;
        }

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSign_SignatureFieldOptions_GetBoundingBox(IntPtr handle);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr TalvoDorSign_SignatureFieldOptions_GetFieldNameW(
            IntPtr handle, [Out] System.Text.StringBuilder fieldNameBuffer, UIntPtr fieldNameSize);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_SignatureFieldOptions_SetFieldNameW(
            IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string fieldName);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSign_SignatureFieldOptions_New(IntPtr boundingBox);
    }
}

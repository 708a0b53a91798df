using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Sign
{
    /// <summary>
    /// Options for output of a signed document.
    /// </summary>
    public class OutputOptions : Pdf.OutputOptions
    {
        /// <summary>
        /// Initializes the native library before this type is used, even when instances come from
        /// CreateDynamicObject.
        /// </summary>
        static OutputOptions()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Wraps a handle returned by the native engine as this derived options type.
        /// </summary>
        internal static OutputOptions CreateDynamicObject(IntPtr handle)
        {
            return new OutputOptions(handle);
        }

        internal OutputOptions(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Gets or sets a value for removing signatures and/or document security store.
        /// </summary>
        /// <value>
        /// A <see cref="Sign.SignatureRemoval"/> value.
        /// </value>
        /// <remarks>
        /// This option is only applicable to output generation processes which do not require
        /// signatures. Tasks such as optimization, conversion, and subsetting can safely remove signatures,
        /// and therefore support this option. Tasks such as signing and encryption cannot support this option.
        /// </remarks>
        public SignatureRemoval RemoveSignatures
        {
            get
            {
                // A zero enumeration value is ambiguous, so ThrowLastError(true) is used to throw
                // only if the native call actually recorded an error; otherwise zero is returned
                // as the value.
                var result = TalvoDorSign_OutputOptions_GetRemoveSignatures(Handle);
                if (result == 0)
                    NativeBase.ThrowLastError(true);
                return result;
            }
            set
            {
                // Setting may be rejected by the native engine, for example when a value does not
                // apply, and the false return is turned into the stored native error.
                if (!TalvoDorSign_OutputOptions_SetRemoveSignatures(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets or sets a value for additional validation information.
        /// </summary>
        /// <value>
        /// An <see cref="Sign.AddValidationInformation"/> value.
        /// </value>
        public AddValidationInformation AddValidationInformation
        {
            get
            {
                // Same zero handling as RemoveSignatures: zero is returned as a valid value unless
                // the native side recorded an error.
                var result = TalvoDorSign_OutputOptions_GetAddValidationInformation(Handle);
                if (result == 0)
                    NativeBase.ThrowLastError(true);
                return result;
            }
            set
            {
                // The false return signals rejection, and the exception carries the native error.
                if (!TalvoDorSign_OutputOptions_SetAddValidationInformation(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Initializes an instance of this class.
        /// </summary>
        public OutputOptions()
            : this(NewHelper())
        {
        }

        /// <summary>
        /// Runs before the base constructor so the base always receives a live handle; a zero
        /// handle is turned into an exception here.
        /// </summary>
        static IntPtr NewHelper()
        {
            var result = TalvoDorSign_OutputOptions_New();
            if (result == IntPtr.Zero)
                NativeBase.ThrowLastError();
            return result;
        }

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern SignatureRemoval TalvoDorSign_OutputOptions_GetRemoveSignatures(IntPtr handle);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_OutputOptions_SetRemoveSignatures(IntPtr handle, SignatureRemoval removeSignatures);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern AddValidationInformation TalvoDorSign_OutputOptions_GetAddValidationInformation(IntPtr handle);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_OutputOptions_SetAddValidationInformation(IntPtr handle, AddValidationInformation addValidationInformation);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSign_OutputOptions_New();
    }
}

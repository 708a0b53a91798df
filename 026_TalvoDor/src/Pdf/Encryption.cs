using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
    /// <summary>
    /// Defines the encryption parameters used to protect a PDF document.
    /// </summary>
    public class Encryption
        : NativeObject
    {
        #region P/Invoke

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr /*size_t*/ TalvoDorPdf_Encryption_GetUserPasswordW(IntPtr handle, StringBuilder userPasswordBuffer, UIntPtr userPasswordSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Encryption_SetUserPasswordW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string userPassword);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr /*size_t*/ TalvoDorPdf_Encryption_GetOwnerPasswordW(IntPtr handle, StringBuilder ownerPasswordBuffer, UIntPtr ownerPasswordSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern Permission /*TALVODOR_PDF_SECURITY_PERMISSION_*/ TalvoDorPdf_Encryption_GetPermissions(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Encryption_SetPermissionsW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string ownerPassword, Permission /*TALVODOR_PDF_SECURITY_PERMISSION_*/ permissions);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorPdf_Encryption_NewW([MarshalAs(UnmanagedType.LPWStr)] string userPassword, [MarshalAs(UnmanagedType.LPWStr)] string ownerPassword, Permission /*TALVODOR_PDF_SECURITY_PERMISSION_*/ permissions);

        #endregion

        internal Encryption(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Makes sure the native library is initialised before any constructor of this class calls
        /// into it, including the public one that creates a new handle.
        /// </summary>
        static Encryption()
        {
            NativeBase.Init();
        }

        internal static Encryption CreateDynamicObject(IntPtr handle)
        {
            return new Encryption(handle);
        }

        /// <summary>
        /// Gets or sets the PDF document user password.
        /// </summary>
        /// <value>
        /// The user password.
        /// </value>
        public string UserPassword
        {
            get
            {
                // First call with a null buffer and zero size only asks for the required length; a
                // zero result is treated as failure.
                var sizeTResult = TalvoDorPdf_Encryption_GetUserPasswordW(Handle, null, UIntPtr.Zero);
                if (sizeTResult == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                // The buffer is sized from the length reported by the first call, for example 9
                // for an eight-character password plus its terminator if the native length
                // includes it.
                var userPassword = new StringBuilder((int)sizeTResult.ToUInt32());
                // The second call fills the buffer; its return value is not checked, so the length
                // from the first call is relied on.
                TalvoDorPdf_Encryption_GetUserPasswordW(Handle, userPassword, sizeTResult);
                return userPassword.ToString();
            }
            set
            {
                // A null value is passed to the native setter as a null pointer; this managed code
                // does not check for it.
                if (!TalvoDorPdf_Encryption_SetUserPasswordW(Handle, value))
                {
                    NativeBase.ThrowLastError(false);
                }
            }
        }

        /// <summary>
        /// Gets the PDF document owner password.
        /// </summary>
        public string OwnerPassword
        {
            get
            {
                // Same two-call pattern as UserPassword: query the length, then fill a buffer of
                // that size.
                var sizeTResult = TalvoDorPdf_Encryption_GetOwnerPasswordW(Handle, null, UIntPtr.Zero);
                if (sizeTResult == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                var ownerPassword = new StringBuilder((int)sizeTResult.ToUInt32());
                TalvoDorPdf_Encryption_GetOwnerPasswordW(Handle, ownerPassword, sizeTResult);
                return ownerPassword.ToString();
            }
        }

        /// <summary>
        /// Gets the PDF document permissions.
        /// </summary>
        public Permission Permissions
        {
            get
            {
                var permissions = TalvoDorPdf_Encryption_GetPermissions(Handle);
                // None is the default of Permission, so an encryption with no permissions granted
                // can't be told apart from a failed call here.
                if (permissions == default)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                return permissions;
            }
        }

        /// <summary>
        /// Sets the PDF document permissions.
        /// </summary>
        /// <param name="ownerPassword">The owner password. Must not be null. The owner password grants all permissions defined by <see cref="Permissions"/>.</param>
        /// <param name="permissions">The combination of permissions.</param>
        public void SetPermissions(string ownerPassword, Permission permissions)
        {
            // Checked here because the documentation states the owner password must not be null;
            // the native call is never reached with null.
            if (ownerPassword == null)
                throw new ArgumentNullException(nameof(ownerPassword));

            if (!TalvoDorPdf_Encryption_SetPermissionsW(Handle, ownerPassword, permissions))
            {
                NativeBase.ThrowLastError(false);
            }
        }

        /// <summary>
        /// Defines the encryption parameters used to protect a PDF document.
        /// </summary>
        /// <param name="userPassword">The user password. Must not be null. The user password permits opening the PDF document.</param>
        /// <param name="ownerPassword">The owner password. Must not be null. The owner password grants all permissions defined by the owner password.</param>
        /// <param name="permissions">The permissions defining restrictions on the document usage.</param>
        public Encryption(string userPassword, string ownerPassword, Permission permissions)
            : this(NewHelper(userPassword, ownerPassword, permissions))
        {
        }

        /// <summary>
        /// Runs before the base constructor so that a failed native allocation can raise an error
        /// before any wrapper exists; if ThrowLastError returns, a zero handle is still stored.
        /// </summary>
        private static IntPtr NewHelper(string userPassword, string ownerPassword, Permission permissions)
        {
            // Null passwords are not checked here even though the parameter documentation says
            // they must not be null.
            var handle = TalvoDorPdf_Encryption_NewW(userPassword, ownerPassword, permissions);
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }
            return handle;
        }
    }
}

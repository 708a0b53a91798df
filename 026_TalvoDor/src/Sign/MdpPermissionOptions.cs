using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;
using TalvoDor.Pdf;

namespace TalvoDor.Sign
{
    /// <summary>
    /// Options controlling <see href="https://en.wikipedia.org/wiki/Modification_detection_and_prevention">modification
    /// detection and prevention</see> (MDP) and defining <see cref="MdpPermissions">permitted changes</see> after
    /// signing a document.
    /// </summary>
    public class MdpPermissionOptions : NativeObject
    {
        /// <summary>
        /// The static constructor runs NativeBase.Init before any member of this type touches the
        /// native library, so even the internal handle constructor sees an initialized engine.
        /// </summary>
        static MdpPermissionOptions()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Factory used when the native side hands back a handle of this type; it wraps the handle
        /// without checking it for zero.
        /// </summary>
        internal static MdpPermissionOptions CreateDynamicObject(IntPtr handle)
        {
            return new MdpPermissionOptions(handle);
        }

        internal MdpPermissionOptions(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Gets the <see cref="MdpPermissions"/> that should be permitted after signing this document.
        /// </summary>
        public MdpPermissions Permissions
        {
            get
            {
                // Zero means "no value" here, and ThrowLastError(true) is called so a genuine
                // native error is raised while a zero result without an error falls through and is
                // returned.
                var result = TalvoDorSign_MdpPermissionOptions_GetPermissions(Handle);
                if (result == 0)
                    NativeBase.ThrowLastError(true);
                return result;
            }
            set
            {
                // The setter reports failure only through the false return; the reason is then
                // read from the native last-error state.
                if (!TalvoDorSign_MdpPermissionOptions_SetPermissions(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Initializes options for MDP and DocMDP.
        /// </summary>
        /// <param name="permissions">One of several permissions to configure the behaviour of DocMDP.</param>
        public MdpPermissionOptions(MdpPermissions permissions)
            : this(NewHelper(permissions))
        {
        }

        /// <summary>
        /// Creates the native object before the base constructor runs, because the handle must
        /// exist when it is passed to the base constructor.
        /// </summary>
        static IntPtr NewHelper(MdpPermissions permissions)
        {
            var result = TalvoDorSign_MdpPermissionOptions_New(permissions);
            // A zero handle means creation failed, and the pending native error is thrown rather
            // than wrapping a null handle.
            if (result == IntPtr.Zero)
                NativeBase.ThrowLastError();
            return result;
        }

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern MdpPermissions TalvoDorSign_MdpPermissionOptions_GetPermissions(IntPtr handle);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_MdpPermissionOptions_SetPermissions(IntPtr handle, MdpPermissions permissions);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSign_MdpPermissionOptions_New(MdpPermissions permissions);
    }
}

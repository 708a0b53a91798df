/*
 * Abstract base for timestamp configurations backed by a native object, holding the field name
 * used for a new document timestamp and an optional appearance. CreateDynamicObject asks native
 * code for the concrete type code of a handle and builds the matching provider-specific subclass.
 * The field name getter uses two native calls, first to learn the needed buffer size and then to
 * fill a StringBuilder of that capacity.
 */
using System;
using TalvoDor.Internal;
using System.Runtime.InteropServices;
using System.Text;

namespace TalvoDor.Sign
{
    /////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Base class for all timestamp configurations.
    /// </summary>
    public abstract class TimestampConfiguration : Internal.NativeObject
    {
        /// <summary>
        /// Returns the buffer size the field name needs; with a null buffer and size zero, it only
        /// reports that size.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern UIntPtr TalvoDorSign_TimestampConfiguration_GetFieldNameW(IntPtr handle, StringBuilder fieldNameBuffer, UIntPtr fieldNameSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorSign_TimestampConfiguration_SetFieldNameW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string fieldName);

        /// <summary>
        /// Returns a zero pointer when no appearance is available; the Appearance getter maps that
        /// to null.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorSign_TimestampConfiguration_GetAppearance(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorSign_TimestampConfiguration_SetAppearance(IntPtr handle, IntPtr appearance);

        internal TimestampConfiguration(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Reports which concrete configuration a handle belongs to, as an int code read by
        /// CreateDynamicObject.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int TalvoDorSign_TimestampConfiguration_GetType(IntPtr handle);

        internal static TimestampConfiguration CreateDynamicObject(IntPtr handle)
        {
            var type = TalvoDorSign_TimestampConfiguration_GetType(handle);
            // Codes 1 through 4 each select one provider's subclass, and any other code returns
            // null, so callers must handle a null result.
            switch (type)
            {
                case 1:
                    return new TalvoDor.Crypto.Providers.GlobalSignDss.TimestampConfiguration(handle);
                case 2:
                    return new TalvoDor.Crypto.Providers.SwisscomSigSrv.TimestampConfiguration(handle);
                case 3:
                    return new TalvoDor.Crypto.Providers.Pkcs11.TimestampConfiguration(handle);
                case 4:
                    return new TalvoDor.Crypto.Providers.BuiltIn.TimestampConfiguration(handle);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The field name used when adding a new document timestamp (DTS).
        /// </summary>
        public string FieldName
        {
            get
            {
                // This first call only measures the field name; a zero size is treated as a
                // possible error, and null is returned if ThrowLastError(true) does not throw.
                var size = TalvoDorSign_TimestampConfiguration_GetFieldNameW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                // The builder gets exactly the reported capacity, so the second call can write
                // into it with the same size.
                var buf = new StringBuilder((int)size.ToUInt32());
                TalvoDorSign_TimestampConfiguration_GetFieldNameW(Handle, buf, size);
                return buf.ToString();
            }
            set
            {
                if (!TalvoDorSign_TimestampConfiguration_SetFieldNameW(Handle, value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>Appearance or null if no appearance has been set.</summary>
        public Appearance Appearance
        {
            get
            {
                var ptr = TalvoDorSign_TimestampConfiguration_GetAppearance(Handle);
                // A zero pointer goes through ThrowLastError(true); if that returns, the getter
                // gives null, matching the case where no appearance has been set.
                if (ptr == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                }
                return ptr == IntPtr.Zero ? null : Appearance.CreateDynamicObject(ptr);
            }
            set
            {
                // A null appearance is passed to native code as IntPtr.Zero rather than being
                // rejected.
                if (!TalvoDorSign_TimestampConfiguration_SetAppearance(Handle, value?.Handle ?? IntPtr.Zero))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }
    }

}

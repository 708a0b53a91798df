/*
 * Reads the properties of one native certificate through its handle: subject and issuer names,
 * validity dates, fingerprint, raw bytes, data source and a validity result. Each getter passes
 * Handle to one TalvoDorSdk entry point and converts what comes back. Strings and bytes use a size
 * query followed by a fill, dates go through a DateNative object, and the constraint-result handle
 * is wrapped with CreateDynamicObject. A failure reported through a zero length, false, a zero
 * handle or a sentinel size goes to NativeBase.ThrowLastError.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Internal;

namespace TalvoDor.SignatureValidation
{
    /// <summary>
    /// An X.509 certificate containing a public key
    /// </summary>
    public class Certificate : NativeObject
    {
        /// <summary>
        /// Gets the certificate subject's X.500 distinguished name
        /// </summary>
        public string SubjectName
        {
        get
        {
            // Asking with a null buffer and zero size returns only the length needed for the
            // subject name.
            UIntPtr length = TalvoDorSignatureValidation_Certificate_GetSubjectNameW(Handle!, null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
            {
                // A zero length goes to ThrowLastError with true; if that returns without
                // throwing, the property yields null instead of a string.
                NativeBase.ThrowLastError(true);
                return null!;
            }
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            TalvoDorSignatureValidation_Certificate_GetSubjectNameW(Handle!, buffer, length);
            return buffer.ToString();
        }
    }
        /// <summary>
        /// Gets the certificate's Subject field
        /// </summary>
        public string Subject
        {
        get
        {
            // Subject makes the same two calls but passes false and has no null fallback
            // afterwards.
            UIntPtr length = TalvoDorSignatureValidation_Certificate_GetSubjectW(Handle!, null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
                NativeBase.ThrowLastError(false);
            // Capacity comes from the reported length; for example, a length of 40 builds a
            // builder with capacity 40, which the second call fills.
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            TalvoDorSignatureValidation_Certificate_GetSubjectW(Handle!, buffer, length);
            return buffer.ToString();
        }
    }
        /// <summary>
        /// Gets the certificate issuer's X.500 distinguished name
        /// </summary>
        public string IssuerName
        {
        get
        {
            // Same size query for the issuer name; as with SubjectName, a zero length can end in a
            // null result.
            UIntPtr length = TalvoDorSignatureValidation_Certificate_GetIssuerNameW(Handle!, null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
            {
                NativeBase.ThrowLastError(true);
                return null!;
            }
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            TalvoDorSignatureValidation_Certificate_GetIssuerNameW(Handle!, buffer, length);
            return buffer.ToString();
        }
    }
        /// <summary>
        /// Gets the date on which the certificate validity ends
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "")]
        public DateTimeOffset NotAfter
        {
        get
        {
            // A fresh DateNative is passed to the native call, which reports success as a bool;
            // ToManaged then converts the object into a DateTimeOffset.
            DateNative notAfter = new DateNative();
            if (!TalvoDorSignatureValidation_Certificate_GetNotAfter(Handle!, notAfter))
                NativeBase.ThrowLastError(false);
            return notAfter.ToManaged();
        }
    }
        /// <summary>
        /// Gets the date on which the certificate validity begins
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "")]
        public DateTimeOffset NotBefore
        {
        get
        {
            // Same pattern as NotAfter, applied to the start of the validity period.
            DateNative notBefore = new DateNative();
            if (!TalvoDorSignatureValidation_Certificate_GetNotBefore(Handle!, notBefore))
                NativeBase.ThrowLastError(false);
            return notBefore.ToManaged();
        }
    }
        /// <summary>
        /// Gets the SHA256 fingerprint of the raw certificate data in hexadecimal string.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "")]
        public string Fingerprint
        {
        get
        {
            // The fingerprint text comes through the same size query and fill as the names, and a
            // zero length is treated as failure.
            UIntPtr length = TalvoDorSignatureValidation_Certificate_GetFingerprintW(Handle!, null!, UIntPtr.Zero);
            if (length == UIntPtr.Zero)
                NativeBase.ThrowLastError(false);
            StringBuilder buffer = new StringBuilder((int)length.ToUInt32());
            TalvoDorSignatureValidation_Certificate_GetFingerprintW(Handle!, buffer, length);
            return buffer.ToString();
        }
    }
        /// <summary>
        /// Gets the raw data of the certificate
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "")]
        public byte[] RawData
        {
        get
        {
            // Unlike the string getters, failure here is signalled by the maximum UIntPtr value,
            // so a length of zero is not an error and yields an empty array.
            UIntPtr length = TalvoDorSignatureValidation_Certificate_GetRawData(Handle!, null!, UIntPtr.Zero);
            if (length == new UIntPtr(Constants.MaxUIntPtrValue))
                NativeBase.ThrowLastError(false);
            // The checked conversion throws OverflowException if the size exceeds int.MaxValue
            // instead of producing a negative array length.
            byte[] ret = new byte[checked((int)(uint)length)];
            // The second call copies the bytes into the array sized by the first call; its return
            // value is not checked.
            TalvoDorSignatureValidation_Certificate_GetRawData(Handle!, ret, length);
            return ret;
        }
    }
        /// <summary>
        /// Gets a hint of where the certificate comes from e.g. DSS, signature or local cache
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "")]
        public DataSource Source
        {
        get
        {
            // Zero is the value tested for failure; it passes through ThrowLastError with true
            // and, if no exception follows, is returned as the source.
            DataSource ret = TalvoDorSignatureValidation_Certificate_GetSource(Handle!);
            if (ret == 0)
                NativeBase.ThrowLastError(true);
            return ret;
        }
    }
        /// <summary>
        /// Gets the certificate's constraint result properties
        /// </summary>
        public ConstraintResult Validity
        {
        get
        {
            var ret = TalvoDorSignatureValidation_Certificate_GetValidity(Handle!);
            if (ret == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            // Any non-zero handle is wrapped as a ConstraintResult.
            return ConstraintResult.CreateDynamicObject(ret);
        }
    }

        /// <summary>
        /// The entry points below take the certificate handle first, use StdCall and marshal string
        /// buffers as LPWStr.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDorSignatureValidation_Certificate_GetSubjectNameW(
System.IntPtr handle,
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder subjectNameBuffer,
UIntPtr subjectNameSize
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDorSignatureValidation_Certificate_GetSubjectW(
System.IntPtr handle,
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder subjectBuffer,
UIntPtr subjectSize
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDorSignatureValidation_Certificate_GetIssuerNameW(
System.IntPtr handle,
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder issuerNameBuffer,
UIntPtr issuerNameSize
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDorSignatureValidation_Certificate_GetNotAfter(
System.IntPtr handle,
DateNative notAfter
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDorSignatureValidation_Certificate_GetNotBefore(
System.IntPtr handle,
DateNative notBefore
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDorSignatureValidation_Certificate_GetFingerprintW(
System.IntPtr handle,
[MarshalAs(UnmanagedType.LPWStr)]StringBuilder fingerprintBuffer,
UIntPtr fingerprintSize
);

/// <summary>
/// Takes a plain byte array and its size, so the first call can pass null with zero to learn the
/// size.
/// </summary>
[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static UIntPtr TalvoDorSignatureValidation_Certificate_GetRawData(
System.IntPtr handle,
byte[] rawData,
UIntPtr rawDataSize
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static DataSource TalvoDorSignatureValidation_Certificate_GetSource(
System.IntPtr handle
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static System.IntPtr TalvoDorSignatureValidation_Certificate_GetValidity(
System.IntPtr handle
);

    /// <summary>
    /// Wraps a handle obtained elsewhere; CertificateChain's indexer creates instances through
    /// CreateDynamicObject, which calls this constructor.
    /// </summary>
    internal Certificate(IntPtr handle): base(handle){}
    internal static Certificate CreateDynamicObject(IntPtr handle) => new Certificate(handle);
    }
}

using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Sign
{
    /// <summary>
    /// A base class for signature providers.
    /// <para />
    /// The signature-process creates a signature structure specified by PAdES (ETSI EN 319 142) in the SignedData.
    /// This structure is stored in the signature value. In addition to this, it is also possible to add a visible
    /// representation of the signature.
    /// <para />
    /// The signature configurations of the individual providers derive from <see cref="SignatureConfiguration"/>:
    /// <list type="bullet">
    /// <item><see cref="Crypto.Providers.GlobalSignDss.SignatureConfiguration"/></item>
    /// <item><see cref="Crypto.Providers.SwisscomSigSrv.SignatureConfiguration"/></item>
    /// <item><see cref="Crypto.Providers.Pkcs11.SignatureConfiguration"/></item>
    /// <item><see cref="Crypto.Providers.BuiltIn.SignatureConfiguration"/></item>
    /// </list>
    /// </summary>
    public class SignatureConfiguration
        : NativeObject
    {
        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr TalvoDorSign_SignatureConfiguration_GetFieldNameW(
            IntPtr handle, [Out] System.Text.StringBuilder fieldNameBuffer, UIntPtr fieldNameSize);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_SignatureConfiguration_SetFieldNameW(
            IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string fieldName);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorSign_SignatureConfiguration_GetAppearance(IntPtr handle);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_SignatureConfiguration_SetAppearance(IntPtr handle, IntPtr appearance);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr TalvoDorSign_SignatureConfiguration_GetNameW(
            IntPtr handle, [Out] System.Text.StringBuilder nameBuffer, UIntPtr nameSize);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr TalvoDorSign_SignatureConfiguration_GetLocationW(
            IntPtr handle, [Out] System.Text.StringBuilder locationBuffer, UIntPtr locationSize);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_SignatureConfiguration_SetLocationW(
            IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string location);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr TalvoDorSign_SignatureConfiguration_GetReasonW(
            IntPtr handle, [Out] System.Text.StringBuilder reasonBuffer, UIntPtr reasonSize);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_SignatureConfiguration_SetReasonW(
            IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string reason);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr TalvoDorSign_SignatureConfiguration_GetContactInfoW(
            IntPtr handle, [Out] System.Text.StringBuilder contactInfoBuffer, UIntPtr contactInfoSize);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool TalvoDorSign_SignatureConfiguration_SetContactInfoW(
            IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string contactInfo);

        [DllImport(NativeBase.sdkDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern int TalvoDorSign_SignatureConfiguration_GetType(IntPtr handle);

        /// <summary>
        /// Maps the native type code to the matching provider class: 0 is this base class and 1 to
        /// 4 are the provider subclasses; any other code yields null instead of an exception.
        /// </summary>
        internal static SignatureConfiguration CreateDynamicObject(IntPtr handle)
        {
            switch (TalvoDorSign_SignatureConfiguration_GetType(handle))
            {
                case 0: return new SignatureConfiguration(handle);
                case 1: return new Crypto.Providers.GlobalSignDss.SignatureConfiguration(handle);
                case 2: return new Crypto.Providers.SwisscomSigSrv.SignatureConfiguration(handle);
                case 3: return new Crypto.Providers.Pkcs11.SignatureConfiguration(handle);
                case 4: return new Crypto.Providers.BuiltIn.SignatureConfiguration(handle);
                default: return null;
            }
        }

        /// <summary>
        /// Initializes an instance of this class.
        /// </summary>
        /// <param name="handle">Handle to the wrapped native object.</param>
        internal SignatureConfiguration(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Gets and sets the fully qualified name of a signature form field that should receive this signature upon
        /// signing.
        /// <para />
        /// When <c>null</c>, a new signature field will be created and added to the document.
        /// <para />
        /// If the specified field name does not exist, a new field with that name will be created.
        /// <para />
        /// The field name can either be fully qualified, or a non-qualified name. Use a period (.) to specify field
        /// names in a parent-child hierarchy. For example, a field value of "topmostSubform.page1.f1" means that
        /// the field f1 is in the page1 subform which in turn is in the topmostSubform form.
        /// </summary>
        /// <value>The fully qualified name of the signature form field, or <c>null</c>. Default is <c>null</c>.</value>
        public string FieldName
        {
            get
            {
                // The first call with no buffer returns the required buffer size in characters,
                // including room for the terminator; zero means either an absent value or an
                // error.
                var size = TalvoDorSign_SignatureConfiguration_GetFieldNameW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    // ThrowLastError(true) throws only when the native call recorded an error, so
                    // an unset field name comes back as null rather than an exception.
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                // The builder capacity equals the reported size, so the second call can write the
                // whole string and its terminator; its result is not checked.
                var result = new System.Text.StringBuilder((int)size.ToUInt32());
                TalvoDorSign_SignatureConfiguration_GetFieldNameW(Handle, result, size);
                return result.ToString();
            }
            set
            {
                // Passing null is marshalled as a null pointer, which lets the caller clear the
                // field name so a new field is created.
                if (!TalvoDorSign_SignatureConfiguration_SetFieldNameW(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets and sets the configuration of the visual representation of the signature.
        /// <para />
        /// When this value is <c>null</c> (the default), the visual representation of the signature is
        /// automatically generated.
        /// <para />
        /// The appearance can be shared between multiple signatures by calling this property in each configuration
        /// with the same value.
        /// </summary>
        /// <value>The appearance configuration, or <c>null</c>. Default is <c>null</c>.</value>
        public Appearance Appearance
        {
            get
            {
                // A zero handle can mean either "no appearance set" or an error, so
                // ThrowLastError(true) only throws for a recorded error.
                var appearance = TalvoDorSign_SignatureConfiguration_GetAppearance(Handle);
                if (appearance == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);
                // A new wrapper is created on each read from the returned handle.
                return appearance == IntPtr.Zero ? null : Appearance.CreateDynamicObject(appearance);
            }
            set
            {
                // A null appearance is sent as a zero handle, which clears the appearance and
                // returns to the automatically generated one.
                if (!TalvoDorSign_SignatureConfiguration_SetAppearance(Handle, value != null ? value.Handle : IntPtr.Zero))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets the name of the person/organization, as retrieved from the CMS signature by Name DN (RFC 1779) key O
        /// and/or CN.
        /// </summary>
        /// <value>The name of the signer.</value>
        public string Name
        {
            get
            {
                // Name is read-only and follows the same two-call size pattern; zero with no
                // recorded error gives null.
                var size = TalvoDorSign_SignatureConfiguration_GetNameW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                var result = new System.Text.StringBuilder((int)size.ToUInt32());
                TalvoDorSign_SignatureConfiguration_GetNameW(Handle, result, size);
                return result.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the CPU host name or physical location of the signing. HTTPS URLs are also possible.
        /// When <c>null</c> or if the value cannot be converted to a valid PDF string,
        /// no location will be stored in the document.
        /// </summary>
        /// <value>The location where the signing is taking place, or <c>null</c>.</value>
        public string Location
        {
            get
            {
                // The size query returns zero when no location is stored, and the getter then
                // yields null unless an error was recorded.
                var size = TalvoDorSign_SignatureConfiguration_GetLocationW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                var result = new System.Text.StringBuilder((int)size.ToUInt32());
                TalvoDorSign_SignatureConfiguration_GetLocationW(Handle, result, size);
                return result.ToString();
            }
            set
            {
                // Null is passed as a null pointer to remove the location; a false return is
                // turned into the native error.
                if (!TalvoDorSign_SignatureConfiguration_SetLocationW(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets or sets the reason for signing, as it should be stored in the signature. When <c>null</c>
        /// or if the value cannot be converted to a valid PDF string, no reason will be stored in the document.
        /// </summary>
        /// <value>The reason for signing, or <c>null</c>.</value>
        public string Reason
        {
            get
            {
                // Same two-call pattern: the first call reports the needed length, and the second
                // call fills a builder of that capacity.
                var size = TalvoDorSign_SignatureConfiguration_GetReasonW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                var result = new System.Text.StringBuilder((int)size.ToUInt32());
                TalvoDorSign_SignatureConfiguration_GetReasonW(Handle, result, size);
                return result.ToString();
            }
            set
            {
                // A false return from the native setter is turned into an exception carrying the
                // stored error.
                if (!TalvoDorSign_SignatureConfiguration_SetReasonW(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets or sets contact information for the signer,
        /// this is what should be used by the verifier to contact the signer.
        /// When <c>null</c> or if the value cannot be converted to a valid PDF string,
        /// no contact information will be stored in the document.
        /// </summary>
        /// <value>Contact information for the signer, or <c>null</c>.</value>
        public string ContactInfo
        {
            get
            {
                // Zero size means no contact information or an error, and only a recorded error
                // throws.
                var size = TalvoDorSign_SignatureConfiguration_GetContactInfoW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                var result = new System.Text.StringBuilder((int)size.ToUInt32());
                TalvoDorSign_SignatureConfiguration_GetContactInfoW(Handle, result, size);
                return result.ToString();
            }
            set
            {
                // Null clears the value; rejection by the native engine is raised as an exception.
                if (!TalvoDorSign_SignatureConfiguration_SetContactInfoW(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }
    }
}

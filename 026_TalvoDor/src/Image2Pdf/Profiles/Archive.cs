/*
 * Wraps a native archive profile, reached through a handle, and exposes its PDF/A conformance,
 * image alternate text and language as properties. Each get and set calls an exported TalvoDorSdk
 * function and checks the result (a zero handle, a zero value or false), passing any failure to
 * NativeBase.ThrowLastError. Zero from the conformance and language getters can also be a valid
 * result, so those calls pass returns0OnSuccess. Instances come from the public constructor, which
 * first creates a native object, or from CreateDynamicObject, which wraps an existing handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

using TalvoDor.Internal;
using TalvoDor.Pdf;

namespace TalvoDor.Image2Pdf.Profiles
{
    /// <summary>
    /// Provides information about which PDF/A conformance to use and how to archive the images in the output.
    /// </summary>
    public class Archive : Profile
    {
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern int TalvoDorImage2PdfProfiles_Archive_GetConformance(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2PdfProfiles_Archive_SetConformance(IntPtr handle, int conformance);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorImage2PdfProfiles_Archive_GetAlternateText(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall,CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2PdfProfiles_Archive_SetAlternateText(IntPtr handle, IntPtr alternateText);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr TalvoDorImage2PdfProfiles_Archive_GetLanguageW(IntPtr handle, StringBuilder languageBuffer, UIntPtr languageSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2PdfProfiles_Archive_SetLanguageW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string language);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorImage2PdfProfiles_Archive_New();

        internal Archive(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so
        /// NativeBase.Init has run before any SDK call through this type.
        /// </summary>
        static Archive()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Hides Profile.CreateDynamicObject and wraps the handle as an Archive without asking the
        /// native side for its type; Profile's version does that check.
        /// </summary>
        internal new static Archive CreateDynamicObject(IntPtr handle)
        {
            return new Archive(handle);
        }

        /// <summary>
        /// Gets or sets the PDF/A conformance which is used to create the result PDF.
        /// </summary>
        public Conformance Conformance
        {
            get
            {
                var value = TalvoDorImage2PdfProfiles_Archive_GetConformance(Handle);
                // Zero is read as a possible failure, but it is passed with returns0OnSuccess:
                // true because zero may also be a legitimate conformance value here.
                if (value == 0)
                {
                    NativeBase.ThrowLastError(returns0OnSuccess: true);
                }
                return new Conformance(value);
            }
            set
            {
                // Null is rejected before the native call, because value.Value would otherwise be
                // dereferenced.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                if (!TalvoDorImage2PdfProfiles_Archive_SetConformance(Handle, value.Value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the alternate text of the images added to the document.
        /// </summary>
        public StringList AlternateText
        {
            get
            {
                var handle = TalvoDorImage2PdfProfiles_Archive_GetAlternateText(Handle);
                if (handle == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError();
                }
                // The native string-list handle is wrapped in a StringList rather than copied into
                // managed strings here.
                return StringList.CreateDynamicObject(handle);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                // Only the list's native handle crosses to the SDK, not its managed contents.
                if (!TalvoDorImage2PdfProfiles_Archive_SetAlternateText(Handle, value.Handle))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the two character language code used for the alternate text of the images.
        /// </summary>
        public string Language
        {
            get
            {
                // First of two calls: with a null buffer and zero size, the SDK returns only the
                // buffer size the language needs.
                var requiredSize = TalvoDorImage2PdfProfiles_Archive_GetLanguageW(Handle, null, UIntPtr.Zero);
                if (requiredSize == UIntPtr.Zero)
                {
                    // A zero size may mean success with no language set; in that case, if
                    // ThrowLastError does not throw, the getter returns null.
                    NativeBase.ThrowLastError(returns0OnSuccess: true);
                    return null;
                }
                // Capacity equals the reported size. For example, a report of 3 gives a builder
                // with 3 slots, and the second call receives that same size and fills the builder.
                var sb = new StringBuilder((int)requiredSize.ToUInt32());
                TalvoDorImage2PdfProfiles_Archive_GetLanguageW(Handle, sb, requiredSize);
                return sb.ToString();
            }
            set
            {
                // There is no null check here, unlike the other setters; a null string is
                // marshalled as a null pointer and the native return value decides the outcome.
                if (!TalvoDorImage2PdfProfiles_Archive_SetLanguageW(Handle, value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Creates a new instance using default settings.
        /// </summary>
        public Archive() : this(NewHelper())
        {
        }

        /// <summary>
        /// Runs inside this(NewHelper()), so the zero-handle check happens before the base
        /// constructor receives the handle.
        /// </summary>
        static IntPtr NewHelper()
        {
            var result = TalvoDorImage2PdfProfiles_Archive_New();
            if (result == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return result;
        }
    }
}

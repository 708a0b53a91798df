/*
 * Serves as the common base of the image-to-PDF profiles, keeping the native handle through
 * NativeObject and exposing the image options each profile has. CreateDynamicObject reads the
 * profile's native type and builds the matching Default or Archive wrapper around the same handle.
 */
using System;
using System.Runtime.InteropServices;

using TalvoDor.Internal;

namespace TalvoDor.Image2Pdf.Profiles
{
    /// <summary>
    /// Provides information about how to convert images to PDF.
    /// </summary>
    public abstract class Profile : NativeObject
    {
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorImage2PdfProfiles_Profile_GetImageOptions(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern int TalvoDorImage2PdfProfiles_Profile_GetType(IntPtr handle);

        internal Profile(IntPtr handle) : base(handle)
        {
        }

        internal static Profile CreateDynamicObject(IntPtr handle)
        {
            // The int from the SDK is cast to PROFILE_TYPE, and that value chooses which subclass
            // wraps the handle.
            switch ((PROFILE_TYPE)TalvoDorImage2PdfProfiles_Profile_GetType(handle))
            {
                case PROFILE_TYPE.DEFAULT:
                    return new Default(handle);
                case PROFILE_TYPE.ARCHIVE:
                    return new Archive(handle);
                default:
                    // An unrecognized type gives null instead of an exception, so callers receive
                    // no profile for unknown kinds.
                    return null;
            }
        }

        /// <summary>
        /// Gets the image options. 
        /// </summary>
        public ImageOptions ImageOptions
        {
            get
            {
                var result = TalvoDorImage2PdfProfiles_Profile_GetImageOptions(Handle);
                // A zero handle counts as failure; any other handle is wrapped by
                // ImageOptions.CreateDynamicObject.
                if (result == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError();
                }
                return ImageOptions.CreateDynamicObject(result);
            }
        }
    }
}

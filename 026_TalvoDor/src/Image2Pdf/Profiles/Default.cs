/*
 * Wraps a native default image-to-PDF profile through its handle and exposes its PDF/A conformance
 * as a property. The property forwards each read and write to an SDK export and hands failures to
 * NativeBase.ThrowLastError. The object is created either by the public constructor, which asks
 * the SDK for a new native object, or by CreateDynamicObject, which wraps an existing handle.
 */
using System;
using System.Runtime.InteropServices;

using TalvoDor.Internal;
using TalvoDor.Pdf;

namespace TalvoDor.Image2Pdf.Profiles
{
    /// <summary>
    /// Provides the default settings for converting images to PDF.
    /// </summary>
    public class Default : Profile
    {
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern int TalvoDorImage2PdfProfiles_Default_GetConformance(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2PdfProfiles_Default_SetConformance(IntPtr handle, int conformance);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorImage2PdfProfiles_Default_New();

        internal Default(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Runs once before the first use of this type, so the native library is initialized before
        /// any call made through it.
        /// </summary>
        static Default()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Hides the base CreateDynamicObject and trusts that the handle really is a default
        /// profile; no type check is made.
        /// </summary>
        internal new static Default CreateDynamicObject(IntPtr handle)
        {
            return new Default(handle);
        }

        /// <summary>
        /// Gets or sets the PDF/A conformance which is used to create the result PDF.
        /// </summary>
        public Conformance Conformance
        {
            get
            {
                var value = TalvoDorImage2PdfProfiles_Default_GetConformance(Handle);
                // A zero result may be an error or a valid value, so ThrowLastError is told zero
                // can mean success.
                if (value == 0)
                {
                    NativeBase.ThrowLastError(returns0OnSuccess: true);
                }
                return new Conformance(value);
            }
            set
            {
                // Null is rejected here because value.Value is read for the native call.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                if (!TalvoDorImage2PdfProfiles_Default_SetConformance(Handle, value.Value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Creates a new instance using default settings.
        /// </summary>
        public Default() : this(NewHelper())
        {
        }

        /// <summary>
        /// Called through this(NewHelper()) so that a zero native handle is checked before the base
        /// constructor gets it.
        /// </summary>
        static IntPtr NewHelper()
        {
            var result = TalvoDorImage2PdfProfiles_Default_New();
            if (result == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return result;
        }
    }
}

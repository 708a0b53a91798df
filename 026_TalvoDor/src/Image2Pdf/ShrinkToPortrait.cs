using System;
using System.Runtime.InteropServices;

using TalvoDor.Geometry.Units;
using TalvoDor.Internal;

namespace TalvoDor.Image2Pdf
{
    /// <summary>
    /// Places an image on a page.
    /// If the image is too large to fit on a landscape page, it gets rotated to portait and resized to fit the page.
    /// </summary>
    [Obsolete("Deprecated in Version 1.1. Use 'ShrinkToFit' instead.")]
    public class ShrinkToPortrait : ImageMapping
    {
        /// <summary>
        /// Every native setter and getter here returns false on failure, after which ThrowLastError
        /// turns the recorded native error into an exception.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2Pdf_ShrinkToPortrait_GetPageSize(IntPtr handle, ref Size pageSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2Pdf_ShrinkToPortrait_SetPageSize(IntPtr handle, in Size pageSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2Pdf_ShrinkToPortrait_GetPageMargin(IntPtr handle, ref Margin pageMargin);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorImage2Pdf_ShrinkToPortrait_SetPageMargin(IntPtr handle, in Margin pageMargin);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern IntPtr TalvoDorImage2Pdf_ShrinkToPortrait_New();

        internal ShrinkToPortrait(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Runs before any P/Invoke in this class so the native library is loaded and initialised
        /// before the first handle is created or used.
        /// </summary>
        static ShrinkToPortrait()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Hides the base factory so code that already knows the native type gets a
        /// ShrinkToPortrait without a type lookup.
        /// </summary>
        internal new static ShrinkToPortrait CreateDynamicObject(IntPtr handle)
        {
            return new ShrinkToPortrait(handle);
        }

        /// <summary>
        /// Gets or sets the page size the image is placed on.
        /// </summary>
        public Size PageSize
        {
            get
            {
                // Size is a value type passed by reference, so the native side fills this zeroed
                // instance in place.
                var size = new Size();
                if (!TalvoDorImage2Pdf_ShrinkToPortrait_GetPageSize(Handle, ref size))
                {
                    NativeBase.ThrowLastError();
                }
                return size;
            }
            set
            {
                // The value is passed with "in", so the native side reads it by reference without
                // it being copied back.
                if (!TalvoDorImage2Pdf_ShrinkToPortrait_SetPageSize(Handle, value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the page margin the image is placed in.
        /// </summary>
        public Margin PageMargin
        {
            get
            {
                var margin = new Margin();
                if (!TalvoDorImage2Pdf_ShrinkToPortrait_GetPageMargin(Handle, ref margin))
                {
                    NativeBase.ThrowLastError();
                }
                return margin;
            }
            set
            {
                if (!TalvoDorImage2Pdf_ShrinkToPortrait_SetPageMargin(Handle, value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Creates a new instance using default settings.
        /// </summary>
        public ShrinkToPortrait() : this(NewHelper())
        {
        }

        /// <summary>
        /// Runs before the constructor chain reaches the base class, so a null handle throws here
        /// instead of being wrapped in a half-built object.
        /// </summary>
        static IntPtr NewHelper()
        {
            var result = TalvoDorImage2Pdf_ShrinkToPortrait_New();
            if (result == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return result;
        }
    }
}

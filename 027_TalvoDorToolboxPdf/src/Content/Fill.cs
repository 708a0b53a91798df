using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// A fill represents the used paint and inside rule for filling in the content generator.
    /// </summary>
    public class Fill : NativeObject
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_Fill_GetPaint(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Fill_SetPaint(IntPtr handle, IntPtr paint);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern InsideRule PtxPdfContent_Fill_GetInsideRule(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_Fill_SetInsideRule(IntPtr handle, InsideRule insideRule);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_Fill_New(global::System.IntPtr paint);

        internal Fill(IntPtr handle) :
            base(handle)
        {
        }

        /// <summary>
        /// The native library must be initialised before the externs of this type are used,
        /// including from the public constructor.
        /// </summary>
        static Fill()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// This method creates a <see cref="Fill" /> instance from a dynamic object.
        /// </summary>
        /// <remarks>
        /// This method is used internally by the <see cref="DynamicObject.Create"/> method.
        /// Usually you do not call this method manually.
        /// </remarks>
        /// <param name="handle">The native handle.</param>
        internal static Fill CreateDynamicObject(IntPtr handle)
        {
            return new Fill(handle);
        }

        /// <summary>
        /// Gets or sets the paint for filling.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The instance has already been disposed.</exception>
        public Paint Paint
        {
            get
            {
                var handle = PtxPdfContent_Fill_GetPaint(Handle);
                // A zero handle is treated as a failure, so this getter never returns null.
                if (handle == IntPtr.Zero)
                {
                    ThrowLastError();
                }

                // Each read wraps the native handle in a new Paint instance, so two reads give
                // different wrapper objects.
                return Paint.CreateDynamicObject(handle);
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));

                if (!PtxPdfContent_Fill_SetPaint(Handle, value.Handle))
                {
                    ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the inside rule for filling.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The provided value is not valid.</exception>
        /// <exception cref="ObjectDisposedException">The instance has already been disposed.</exception>
        public InsideRule InsideRule
        {
            get
            {
                var toret = PtxPdfContent_Fill_GetInsideRule(Handle);
                // Invalid is the native error sentinel; passing true makes ThrowLastError raise
                // InvalidOperationException for this failure.
                if (toret == InsideRule.Invalid)
                {
                    ThrowLastError(true);
                }

                return toret;
            }
            set
            {
                if (!PtxPdfContent_Fill_SetInsideRule(Handle, value))
                {
                    ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Create a fill usable for filling with the provided paint.
        /// </summary>
        /// <param name="paint">The paint to use.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="paint"/> is <c>null</c>.</exception>
        public Fill(Paint paint) 
            : this(NewHelper(paint))
        {
        }

        /// <summary>
        /// Checks the paint and creates the native fill before the chained constructor runs, so a
        /// failed creation throws and no Fill object is built.
        /// </summary>
        private static IntPtr NewHelper(Paint paint)
        {
            if (paint == null)
                throw new ArgumentNullException(nameof(paint));

            var handle = PtxPdfContent_Fill_New(paint.Handle);
            if (handle == IntPtr.Zero)
            {
                ThrowLastError();
            }

            return handle;
        }
    }
}

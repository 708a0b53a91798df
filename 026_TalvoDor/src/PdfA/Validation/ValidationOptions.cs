/*
 * Wraps a native PDF/A validation options object whose only exposed setting is the target
 * conformance level. Unlike the analysis options, the conformance getter receives its value
 * through a ref parameter alongside a separate success flag, and the setter accepts null.
 * Instances come from the public constructor via NewHelper or from CreateDynamicObject around an
 * existing handle.
 */
using TalvoDor.Pdf;
using System;
using TalvoDor.Internal;
using System.Runtime.InteropServices;

namespace TalvoDor.PdfA.Validation
{
    /// <summary>Options that define the behavior of PDF/A validation.</summary>
    public class ValidationOptions : Internal.NativeObject
    {
        /// <summary>
        /// The level is written into the ref int, and the bool return reports whether the call
        /// succeeded, so a code of 0 is not itself the failure signal.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_ValidationOptions_GetConformance(IntPtr handle, ref int conformance);

        /// <summary>
        /// The level is passed as an int array, not a plain int, which lets the setter forward a
        /// possibly null value.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_ValidationOptions_SetConformance(IntPtr handle, int[] conformance);

        internal ValidationOptions(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Ensures native setup runs before the first instance or static member of this type is
        /// used.
        /// </summary>
        static ValidationOptions()
        {
            NativeBase.Init();
        }

        internal static ValidationOptions CreateDynamicObject(IntPtr handle)
        {
            return new ValidationOptions(handle);
        }

        /// <summary>Target conformance levels.</summary>
        public Conformance Conformance
        {
            get
            {
                var value = 0;
                // The local starts at 0 and is overwritten by native code on success.
                if (!TalvoDorPdfAValidation_ValidationOptions_GetConformance(Handle, ref value))
                {
                    NativeBase.ThrowLastError(true);
                    // If ThrowLastError(true) returns without throwing, the getter yields null
                    // instead of wrapping the unset 0.
                    return null;
                }
                return new Conformance(value);
            }
            set
            {
                // A null Conformance is not rejected here: value?.Value gives a null int?, which
                // NullableToArray turns into the int[] argument passed to native code.
                if (!TalvoDorPdfAValidation_ValidationOptions_SetConformance(Handle, NullableToArray(value?.Value)))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        // Constructor

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorPdfAValidation_ValidationOptions_New();

        /// <summary>
        /// Initializes a new instance of the ValidationOptions class and allocates native resources.
        /// </summary>
        /// <exception cref="System.Exception">General failures.</exception>
        public ValidationOptions() : base(NewHelper()) { }

        /// <summary>
        /// Called as the base constructor argument; a zero handle is reported through
        /// ThrowLastError before the base receives it.
        /// </summary>
        private static IntPtr NewHelper()
        {
            var handle = TalvoDorPdfAValidation_ValidationOptions_New();
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return handle;
        }
    }
}

/*
 * Wraps a native PDF/A analysis options object behind a handle and exposes its conformance level
 * and strict mode as properties that call into the TalvoDorSdk library. Instances come either from
 * the public constructor, which allocates a new native object through NewHelper, or from
 * CreateDynamicObject, which wraps a handle that native code already produced. Each native call
 * that can signal failure through its return value is followed by a check that hands off to
 * NativeBase.ThrowLastError.
 */
using TalvoDor.Pdf;
using System;
using TalvoDor.Internal;
using System.Runtime.InteropServices;

namespace TalvoDor.PdfA.Validation
{
    /// <summary>Options that define the behavior of PDF/A analysis.</summary>
    public class AnalysisOptions : Internal.NativeObject
    {
        /// <summary>
        /// The getter returns the raw conformance code as an int, with 0 serving as the failure
        /// value that the Conformance property checks for.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int TalvoDorPdfAValidation_AnalysisOptions_GetConformance(IntPtr handle);

        /// <summary>
        /// The setters return false on failure, which makes the matching property setter raise the
        /// last native error.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_AnalysisOptions_SetConformance(IntPtr handle, int conformance);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_AnalysisOptions_GetStrictMode(IntPtr handle);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool TalvoDorPdfAValidation_AnalysisOptions_SetStrictMode(IntPtr handle, bool strictMode);

        internal AnalysisOptions(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Runs before the first instance is built or any static member is used, so native setup
        /// happens before any TalvoDorSdk call from this type.
        /// </summary>
        static AnalysisOptions()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Wraps an existing native handle without allocating a new object; used where native code
        /// hands back an options handle.
        /// </summary>
        internal static AnalysisOptions CreateDynamicObject(IntPtr handle)
        {
            return new AnalysisOptions(handle);
        }

        /// <summary>Conformance level.</summary>
        public Conformance Conformance
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisOptions_GetConformance(Handle);
                // A zero code is treated as a possible failure; if ThrowLastError(true) returns
                // without throwing, the zero is still wrapped in a Conformance.
                if (value == 0)
                {
                    NativeBase.ThrowLastError(true);
                }
                return new Conformance(value);
            }
            set
            {
                // Null is rejected before any native call, because the setter needs value.Value as
                // a plain int.
                if (value == null) throw new ArgumentNullException(nameof(value));
                if (!TalvoDorPdfAValidation_AnalysisOptions_SetConformance(Handle, value.Value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        /// <summary>Strict mode.</summary>
        public bool StrictMode
        {
            get
            {
                var value = TalvoDorPdfAValidation_AnalysisOptions_GetStrictMode(Handle);
                // A false result cannot be told apart from a failed call by the return alone, so
                // the error state is consulted; if no exception follows, false is returned.
                if (!value)
                {
                    NativeBase.ThrowLastError(true);
                }
                return value;
            }
            set
            {
                if (!TalvoDorPdfAValidation_AnalysisOptions_SetStrictMode(Handle, value))
                {
                    NativeBase.ThrowLastError();
                }
            }
        }

        // Constructor

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr TalvoDorPdfAValidation_AnalysisOptions_New();

        /// <summary>
        /// Initializes a new instance of the AnalysisOptions class and allocates native resources.
        /// </summary>
        /// <exception cref="System.Exception">General failures.</exception>
        public AnalysisOptions() : base(NewHelper()) { }

        /// <summary>
        /// Runs inside the base constructor argument, so a zero handle is reported through
        /// ThrowLastError before the base class receives it.
        /// </summary>
        private static IntPtr NewHelper()
        {
            var handle = TalvoDorPdfAValidation_AnalysisOptions_New();
            if (handle == IntPtr.Zero)
            {
                NativeBase.ThrowLastError();
            }
            return handle;
        }
    }
}

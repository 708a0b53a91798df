/*
 * Wraps a native validation result created by other code through `CreateDynamicObject`, with
 * read-only properties that query the native object by `Handle`. `Conformance` turns the native
 * integer into a `Pdf.Conformance` value and treats zero as failure.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable IDE1006 // Disable naming rule violation check

// ----------------------------------------------------
// TalvoDor.PdfA.Validation
// ----------------------------------------------------
namespace TalvoDor.PdfA.Validation {
  public class ValidationResult : TalvoDor.Internal.NativeObject {
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern int TalvoDorPdfAValidation_ValidationResult_GetConformance(IntPtr handle);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAValidation_ValidationResult_IsConforming(IntPtr handle);
    
    
		/// <summary>
		/// No public constructor exists; a result only wraps a handle returned by native
		/// validation.
		/// </summary>
		internal ValidationResult(IntPtr handle) : base(handle) {}
    internal static ValidationResult CreateDynamicObject(IntPtr handle) => new ValidationResult(handle);


    /// <summary>
    /// Gets the conformance.
    /// </summary>
    /// <value>The conformance.</value>
    public TalvoDor.Pdf.Conformance Conformance {
      get {
        // Zero is the failure sentinel; any other integer is wrapped in a new `Conformance` object
        // on each read.
        int __res = TalvoDorPdfAValidation_ValidationResult_GetConformance(Handle);
        if (__res == 0)
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
			  return new TalvoDor.Pdf.Conformance(__res);
      }
    }
    
		

    /// <summary>
    /// Gets a value indicating whether this <see cref="T:TalvoDor.PdfA.Validation.ValidationResult"/> is is conforming.
    /// </summary>
    /// <value><c>true</c> if is conforming; otherwise, <c>false</c>.</value>
    public bool IsConforming {
      get {
        bool __res = TalvoDorPdfAValidation_ValidationResult_IsConforming(Handle);
        if (!__res)
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
			  return __res;
      }
    }
    
		
	}
}

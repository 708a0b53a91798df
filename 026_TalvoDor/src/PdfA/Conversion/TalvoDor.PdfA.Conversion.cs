/*
 * Wraps a native set of PDF/A conversion options. The object is created through
 * `TalvoDorPdfAConversion_ConversionOptions_New` or from an existing handle, and each property
 * reads or writes one setting on the native object. Every accessor checks a failure signal (a
 * false flag or a -1.0 sentinel) and then calls `NativeBase.ThrowLastError`.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable IDE1006 // Disable naming rule violation check

// ----------------------------------------------------
// TalvoDor.PdfA.Conversion
// ----------------------------------------------------
namespace TalvoDor.PdfA.Conversion {
  public class ConversionOptions : TalvoDor.Internal.NativeObject {
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_ConversionOptions_GetConformance(IntPtr handle, ref int conformance);
    
    
    /// <summary>
    /// Conformance is written as an array, so one export can receive either a value or none.
    /// </summary>
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_ConversionOptions_SetConformance(IntPtr handle, int[] conformance);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_ConversionOptions_GetCopyMetadata(IntPtr handle);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_ConversionOptions_SetCopyMetadata(IntPtr handle, bool copyMetadata);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern double TalvoDorPdfAConversion_ConversionOptions_GetImageQuality(IntPtr handle);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_ConversionOptions_SetImageQuality(IntPtr handle, double imageQuality);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern IntPtr TalvoDorPdfAConversion_ConversionOptions_New();
    
    
		internal ConversionOptions(IntPtr handle) : base(handle) {}
    /// <summary>
    /// Ensures `NativeBase.Init` has run before any native call made through this type.
    /// </summary>
    static ConversionOptions() => TalvoDor.Internal.NativeBase.Init();
    internal static ConversionOptions CreateDynamicObject(IntPtr handle) => new ConversionOptions(handle);


    /// <summary>
    /// Gets or sets the conformance.
    /// </summary>
    /// <value>The conformance.</value>
    public TalvoDor.Pdf.Conformance Conformance {
      get {
        int __res = 0;
        // The native getter writes the value through `ref` and returns a success flag, so 0 here
        // is only the starting value, not a sentinel.
        if (!TalvoDorPdfAConversion_ConversionOptions_GetConformance(Handle, ref __res)) {
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
					// This `return null` runs only if `ThrowLastError` returns instead of
					// throwing.
					return null;
				}
			  return new TalvoDor.Pdf.Conformance(__res);
      }

      set {
        // Assigning null passes null through `value?.Value` to `NullableToArray`, so the native
        // side receives no conformance value.
        if (!TalvoDorPdfAConversion_ConversionOptions_SetConformance(this.Handle, NullableToArray(value?.Value)))
          TalvoDor.Internal.NativeBase.ThrowLastError(false);
      }
    }
    
		

    /// <summary>
    /// Gets or sets <c>true</c> to copy the metadata existing within the source PDF file.
    /// </summary>
    /// <value><c>true</c> if copy metadata; otherwise, <c>false</c>.</value>
    public bool CopyMetadata {
      get {
        bool __res = TalvoDorPdfAConversion_ConversionOptions_GetCopyMetadata(Handle);
        if (!__res)
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
			  return __res;
      }

      set {
        if (!TalvoDorPdfAConversion_ConversionOptions_SetCopyMetadata(Handle, value))
          TalvoDor.Internal.NativeBase.ThrowLastError(false);
      }
    }
    
		

    /// <summary>
    /// Gets or sets the image quality.
    /// </summary>
    /// <value>The image quality.</value>
    public double ImageQuality {
      get {
        double __res = TalvoDorPdfAConversion_ConversionOptions_GetImageQuality(Handle);
        // -1.0 is the failure sentinel for this getter, so a stored quality of exactly -1.0 cannot
        // be read back without triggering `ThrowLastError`.
        if (__res == -1.0)
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
			  return __res;
      }

      set {
        // The managed side does not check the range; the value goes straight to the native setter,
        // and only its false return is handled.
        if (!TalvoDorPdfAConversion_ConversionOptions_SetImageQuality(Handle, value))
          TalvoDor.Internal.NativeBase.ThrowLastError(false);
      }
    }
    
		

    /// <summary>
    /// Creates and initializes a new instance of a <see cref="T:TalvoDor.PdfA.Conversion.ConversionOptions"/>.
    /// </summary>
    public ConversionOptions() : this(NewHelper()) { }
    /// <summary>
    /// Performs the same zero-handle check as `Converter.NewHelper` before the handle is wrapped.
    /// </summary>
    private static IntPtr NewHelper() {
      IntPtr __res = TalvoDorPdfAConversion_ConversionOptions_New();
      if (__res == IntPtr.Zero)
        TalvoDor.Internal.NativeBase.ThrowLastError(false);
			return __res;
    }
    
		
	}
}

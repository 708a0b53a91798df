/*
 * Wraps a native content-options object whose handle comes from the base class. Each property
 * forwards one get or set to a P/Invoke export keyed by `Handle`. Each getter compares the
 * export's result with a failure value, and each setter checks the returned success flag; a
 * failure leads to `NativeBase.ThrowLastError`.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable IDE1006 // Disable naming rule violation check

// ----------------------------------------------------
// TalvoDor.Pdf2Image
// ----------------------------------------------------
namespace TalvoDor.Pdf2Image {
	public class ContentOptions : TalvoDor.Internal.NativeObject {
		[DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern TalvoDor.Pdf2Image.AnnotationOptions TalvoDorPdf2Image_ContentOptions_GetAnnotations(IntPtr handle);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdf2Image_ContentOptions_SetAnnotations(IntPtr handle, TalvoDor.Pdf2Image.AnnotationOptions annotations);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdf2Image_ContentOptions_GetRenderText(IntPtr handle);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdf2Image_ContentOptions_SetRenderText(IntPtr handle, bool renderText);
    
    
		/// <summary>
		/// Instances only wrap a handle the native library has already produced; there is no public
		/// constructor, so objects come from other code calling `CreateDynamicObject`.
		/// </summary>
		internal ContentOptions(IntPtr handle) : base(handle) {}
    internal static ContentOptions CreateDynamicObject(IntPtr handle) => new ContentOptions(handle);


    /// <summary>
    /// Gets or sets the annotations.
    /// </summary>
    /// <value>The annotations.</value>
    public TalvoDor.Pdf2Image.AnnotationOptions Annotations {
      get {
        // A zero result is read as the native failure value, so no enum member with value zero can
        // be returned from this getter.
        TalvoDor.Pdf2Image.AnnotationOptions __res = TalvoDorPdf2Image_ContentOptions_GetAnnotations(Handle);
        if (__res == 0)
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
			  return __res;
      }

      set {
        // The native setter reports success as a bool; false hands control to `ThrowLastError`,
        // and the managed side keeps no copy of the value.
        if (!TalvoDorPdf2Image_ContentOptions_SetAnnotations(Handle, value))
          TalvoDor.Internal.NativeBase.ThrowLastError(false);
      }
    }
    
		

    /// <summary>
    /// Gets or sets <c>true</c> render text.
    /// </summary>
    /// <value><c>true</c> if render text; otherwise, <c>false</c>.</value>
    public bool RenderText {
      get {
        bool __res = TalvoDorPdf2Image_ContentOptions_GetRenderText(Handle);
        if (!__res)
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
			  return __res;
      }

      set {
        if (!TalvoDorPdf2Image_ContentOptions_SetRenderText(Handle, value))
          TalvoDor.Internal.NativeBase.ThrowLastError(false);
      }
    }
    
		
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable IDE1006 // Disable naming rule violation check

// ----------------------------------------------------
// TalvoDor.PdfA.Validation
// ----------------------------------------------------
namespace TalvoDor.PdfA.Validation {
	/// <summary>
	/// Description of the current status.
	/// </summary>
	public class ValidatorErrorEventArgs : EventArgs {
		/// <summary>
		/// Part of the document that is processed.
		/// </summary>
		public string DataPart { get; private set; }
		/// <summary>
		/// Message indicating the status.
		/// </summary>
		public string Message { get; private set; }
		/// <summary>
		/// Gets the error category. Only valid when event was triggered by validation process.
		/// </summary>
		/// <value>The category.</value>
		public ErrorCategory Category { get; private set;}
		/// <summary>
		/// Error specific context information.
		/// </summary>
		public string Context { get; private set; }
		/// <summary>
		/// Page number where the error was detected. It is 0 if the actual page could not be determined.
		/// </summary>
		public int PageNo { get; private set; }
		/// <summary>
		/// Object number.
		/// </summary>
		public int ObjectNo { get; private set; }

		internal ValidatorErrorEventArgs(string dataPart, string message, ErrorCategory category, string context, int pageNo, int objectNo) {
			this.DataPart = dataPart;
			this.Message = message;
			this.Category = category;
			this.Context = context;
			this.PageNo = pageNo;
			this.ObjectNo = objectNo;
		}
	}


  /// <summary>
  /// Wraps a native validator; error events are relayed from native callbacks to managed handlers.
  /// </summary>
  public class Validator : TalvoDor.Internal.NativeObject {
    /// <summary>
    /// Adapts one managed handler to the native callback signature so the native side can invoke
    /// it.
    /// </summary>
    class ErrorNativeClass {
      readonly EventHandler<ValidatorErrorEventArgs> eventHandler;
      public ErrorNativeClass(EventHandler<ValidatorErrorEventArgs> eventHandler) {
        this.eventHandler = eventHandler;
      }
      
      internal void EventHandlerNative(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string dataPart, [MarshalAs(UnmanagedType.LPWStr)] string message, TalvoDor.PdfA.Validation.ErrorCategory category, [MarshalAs(UnmanagedType.LPWStr)] string context, int pageNo, int objectNo) {
				var args = new ValidatorErrorEventArgs(dataPart, message, category, context, pageNo, objectNo);
				// Exceptions from a handler are swallowed so they never unwind back through the
				// native caller.
				try {
					eventHandler(this, args);
				}
				catch (Exception) {
				}
      }
    }
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAValidation_Validator_AddErrorHandlerW(IntPtr handle, System.IntPtr ctx, [MarshalAs(UnmanagedType.FunctionPtr)] ErrorCallback func);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAValidation_Validator_RemoveErrorHandlerW(IntPtr handle, System.IntPtr ctx, [MarshalAs(UnmanagedType.FunctionPtr)] ErrorCallback func);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern IntPtr TalvoDorPdfAValidation_Validator_Validate(IntPtr handle, IntPtr document, IntPtr options);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern IntPtr TalvoDorPdfAValidation_Validator_Analyze(IntPtr handle, IntPtr document, IntPtr options);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern IntPtr TalvoDorPdfAValidation_Validator_New();
    
    
    /// <summary>
    /// Maps each handler to the delegate handed to native code plus a subscription count, so the
    /// same delegate can be passed back on removal.
    /// </summary>
    Dictionary<EventHandler<ValidatorErrorEventArgs>, Tuple<ErrorCallback, int>> ErrorDic = new Dictionary<EventHandler<ValidatorErrorEventArgs>, Tuple<ErrorCallback, int>>();
    /// <summary>
    /// Occurs when there is an error event.
    /// </summary>
    public event EventHandler<ValidatorErrorEventArgs> Error {
      add {
        // A delegate is built on the first add for a handler; later adds reuse the stored one,
        // which is also used for removal.
        var func = ErrorDic.TryGetValue(value, out Tuple<ErrorCallback, int> existing) ? existing.Item1 : new ErrorCallback(new ErrorNativeClass(value).EventHandlerNative);
        if (!TalvoDorPdfAValidation_Validator_AddErrorHandlerW(this.Handle, System.IntPtr.Zero, func))
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
        // The dictionary is updated only after native registration succeeds, so a failed add
        // leaves no entry.
        if (ErrorDic.TryGetValue(value, out Tuple<ErrorCallback, int> tuple))
          ErrorDic[value] = new Tuple<ErrorCallback, int>(tuple.Item1, tuple.Item2 + 1);
        else {
          tuple = new Tuple<ErrorCallback, int>(func, 1);
          ErrorDic.Add(value, tuple);
        }
      }
      remove {
        // Removing a handler that was never added does nothing.
        if(ErrorDic.TryGetValue(value, out Tuple<ErrorCallback, int> tuple)) {
          try {
            if (!TalvoDorPdfAValidation_Validator_RemoveErrorHandlerW(this.Handle, System.IntPtr.Zero, tuple.Item1))
              TalvoDor.Internal.NativeBase.ThrowLastError(true);
          } catch(NotFoundException) {
            ErrorDic.Remove(value);
          }
          
          // Example: a handler added twice has count 2; one removal leaves count 1 and keeps the
          // stored delegate.
          if (tuple.Item2 <= 1) ErrorDic.Remove(value);
          else ErrorDic[value] = new Tuple<ErrorCallback, int>(tuple.Item1, tuple.Item2 - 1);
        }
      }
    }
    
		internal Validator(IntPtr handle) : base(handle) {}
    /// <summary>
    /// Native library initialisation runs before any validator can be created.
    /// </summary>
    static Validator() => TalvoDor.Internal.NativeBase.Init();
    internal static Validator CreateDynamicObject(IntPtr handle) => new Validator(handle);


    /// <summary>
    /// Validates the specified document.
    /// </summary>
    /// <returns>The validate.</returns>
    /// <param name="document">Document.</param>
    /// <param name="options">Options.</param>
    public ValidationResult Validate(TalvoDor.Pdf.Document document, ValidationOptions options = null) {
      if (document == null)
        throw new ArgumentNullException(nameof(document));
      // Null options are passed as a zero handle so native defaults apply.
      IntPtr __res = TalvoDorPdfAValidation_Validator_Validate(Handle, document.Handle, options != null ? options.Handle : IntPtr.Zero);
      // A zero handle from the native call signals failure and is never wrapped.
      if (__res == IntPtr.Zero)
        TalvoDor.Internal.NativeBase.ThrowLastError(false);
			return ValidationResult.CreateDynamicObject(__res);
    }
    
		

    /// <summary>
    /// Analyzes the specified document and provide tha analysis result to the 
    /// Conversion.Converter to try and correct any issues.
    /// </summary>
    /// <returns>The analyze.</returns>
    /// <param name="document">Document.</param>
    /// <param name="options">Options.</param>
    public TalvoDor.PdfA.Validation.AnalysisResult Analyze(TalvoDor.Pdf.Document document, AnalysisOptions options = null) {
      if (document == null)
        throw new ArgumentNullException(nameof(document));
      // The returned analysis result is the input that Converter.Convert expects.
      IntPtr __res = TalvoDorPdfAValidation_Validator_Analyze(Handle, document.Handle, options != null ? options.Handle : IntPtr.Zero);
      if (__res == IntPtr.Zero)
        TalvoDor.Internal.NativeBase.ThrowLastError(false);
			return TalvoDor.PdfA.Validation.AnalysisResult.CreateDynamicObject(__res);
    }
    
		

    /// <summary>
    /// Creates and initializes a new instance of a <see cref="T:TalvoDor.PdfA.Validation.Validator"/>.
    /// </summary>
    public Validator() : this(NewHelper()) { }
    /// <summary>
    /// Creates the native handle before the constructor runs, throwing instead of wrapping a zero
    /// handle.
    /// </summary>
    private static IntPtr NewHelper() {
      IntPtr __res = TalvoDorPdfAValidation_Validator_New();
      if (__res == IntPtr.Zero)
        TalvoDor.Internal.NativeBase.ThrowLastError(false);
			return __res;
    }
    
		
    /// <summary>
    /// StdCall and LPWStr must match the native callback declaration or arguments are read
    /// incorrectly.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    delegate void ErrorCallback(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string dataPart, [MarshalAs(UnmanagedType.LPWStr)] string message, TalvoDor.PdfA.Validation.ErrorCategory category, [MarshalAs(UnmanagedType.LPWStr)] string context, int pageNo, int objectNo);
	}
}

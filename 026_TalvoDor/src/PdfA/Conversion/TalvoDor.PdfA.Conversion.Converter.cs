/*
 * Wraps a native PDF/A converter and bridges its status events to a .NET event. Subscribing builds
 * a stdcall callback per distinct handler and passes it to the native object; a dictionary keeps
 * that delegate and a subscription count so removal can pass the same delegate back.
 * `AddInvoiceXml` and `AddAssociatedFile` queue extra content on the native converter. `Convert`
 * then takes an analysis result, the source document and an output stream, and returns the
 * resulting document as a new wrapper. A failure result from any export leads to
 * `NativeBase.ThrowLastError`.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable IDE1006 // Disable naming rule violation check
#pragma warning disable CS0618 // Disable obsolete warning

// ----------------------------------------------------
// TalvoDor.PdfA.Conversion
// ----------------------------------------------------
namespace TalvoDor.PdfA.Conversion {
  /// <summary>
  /// Description of the current status.
  /// </summary>
  public class ConverterConversionEventEventArgs : EventArgs {
    /// <summary>
    /// Part of the document that is processed.
    /// </summary>
    public string DataPart { get; private set; }
    /// <summary>
    /// Message indicating the status.
    /// </summary>
    public string Message { get; private set; }
    /// <summary>
    /// The sevrity.
    /// </summary>
    public EventSeverity Severity { get; private set; }
    /// <summary>
    /// The category.
    /// </summary>
    public EventCategory Category { get; private set; }
    /// <summary>
    /// The code.
    /// </summary>
    public EventCode Code { get; private set; }
    /// <summary>
    /// Task specific context information.
    /// </summary>
    public string Context { get; private set; }
    /// <summary>
    /// Page number.
    /// </summary>
    public int PageNo { get; private set; }


    /// <summary>
    /// Only the native callback bridge in `Converter` builds these arguments; every property is set
    /// once here and has a private setter.
    /// </summary>
    internal ConverterConversionEventEventArgs(string dataPart, string message, EventSeverity severity, EventCategory category, EventCode code, string context, int pageNo) {
      DataPart = dataPart;
      Message = message;
      Severity = severity;
      Category = category;
      Code = code;
      Context = context;
      PageNo = pageNo;
    }
  }
  


  public class Converter : TalvoDor.Internal.NativeObject {
    /// <summary>
    /// Binds one managed handler to an instance method whose signature matches
    /// `ConversionEventCallback`, so native code can call it through a function pointer.
    /// </summary>
    class ConversionEventNativeClass {
      readonly EventHandler<ConverterConversionEventEventArgs> eventHandler;
      public ConversionEventNativeClass(EventHandler<ConverterConversionEventEventArgs> eventHandler) {
        this.eventHandler = eventHandler;
      }
      
      /// <summary>
      /// `ctx` is not used. Strings arrive as UTF-16 pointers marshalled to managed strings, and
      /// the sender passed to the handler is this bridge object, not the `Converter`.
      /// </summary>
      internal void EventHandlerNative(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string dataPart, [MarshalAs(UnmanagedType.LPWStr)] string message, TalvoDor.PdfA.Conversion.EventSeverity severity, TalvoDor.PdfA.Conversion.EventCategory category, TalvoDor.PdfA.Conversion.EventCode code, [MarshalAs(UnmanagedType.LPWStr)] string context, int pageNo) {
				var args = new ConverterConversionEventEventArgs(dataPart, message, severity, category, code, context, pageNo);
				// Every exception from the handler is caught and dropped, so none propagates back
				// into the native code that invoked the callback.
				try {
					eventHandler(this, args);
				}
				catch (Exception) {
				}
      }
    }
    /// <summary>
    /// The delegate is marshalled as a raw function pointer, and the context passed is always
    /// `IntPtr.Zero`.
    /// </summary>
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_Converter_AddConversionEventHandlerW(IntPtr handle, System.IntPtr ctx, [MarshalAs(UnmanagedType.FunctionPtr)] ConversionEventCallback func);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_Converter_RemoveConversionEventHandlerW(IntPtr handle, System.IntPtr ctx, [MarshalAs(UnmanagedType.FunctionPtr)] ConversionEventCallback func);
    
    
    /// <summary>
    /// The stream descriptor goes by reference with `in`. The optional relationship is typed as an
    /// array so the managed side can pass either no value or one value.
    /// </summary>
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_Converter_AddInvoiceXml(IntPtr handle, TalvoDor.PdfA.Conversion.InvoiceType invoiceType, in TalvoDor.Internal.NativeStreamDescriptor invoice, AFRelationship[] afRelationship);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern bool TalvoDorPdfAConversion_Converter_AddAssociatedFileW(IntPtr handle, in TalvoDor.Internal.NativeStreamDescriptor embeddedFile, [MarshalAs(UnmanagedType.LPWStr)] string name, int[] associate, AFRelationship[] afRelationship, [MarshalAs(UnmanagedType.LPWStr)] string mimeType, [MarshalAs(UnmanagedType.LPWStr)] string description, TalvoDor.Internal.DateNative modificationDate);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern IntPtr TalvoDorPdfAConversion_Converter_Convert(IntPtr handle, IntPtr analysis, IntPtr document, in TalvoDor.Internal.NativeStreamDescriptor outStream, IntPtr options, IntPtr outOptions);
    
    
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern IntPtr TalvoDorPdfAConversion_Converter_New();
    
    
    /// <summary>
    /// Maps each subscribed handler to its native callback delegate and a subscription count.
    /// Holding the delegate here keeps it reachable by the garbage collector while native code may
    /// still call its function pointer.
    /// </summary>
    Dictionary<EventHandler<ConverterConversionEventEventArgs>, Tuple<ConversionEventCallback, int>> ConversionEventDic = new Dictionary<EventHandler<ConverterConversionEventEventArgs>, Tuple<ConversionEventCallback, int>>();
    /// <summary>
    /// Occurs when there is an conversion event event.
    /// </summary>
    public event EventHandler<ConverterConversionEventEventArgs> ConversionEvent {
      add {
        // Each add registers a delegate natively; repeats of the same handler reuse the stored
        // delegate and only raise the count.
        var func = ConversionEventDic.TryGetValue(value, out Tuple<ConversionEventCallback, int> existing) ? existing.Item1 : new ConversionEventCallback(new ConversionEventNativeClass(value).EventHandlerNative);
        // Native registration happens before the count changes, so a failed registration leaves
        // the dictionary untouched.
        if (!TalvoDorPdfAConversion_Converter_AddConversionEventHandlerW(this.Handle, System.IntPtr.Zero, func))
          TalvoDor.Internal.NativeBase.ThrowLastError(true);
        // Example: adding handler `h` twice stores (`d`, 1), then (`d`, 2), and both native
        // registrations use the same delegate `d`.
        if (ConversionEventDic.TryGetValue(value, out Tuple<ConversionEventCallback, int> tuple))
          ConversionEventDic[value] = new Tuple<ConversionEventCallback, int>(tuple.Item1, tuple.Item2 + 1);
        else {
          tuple = new Tuple<ConversionEventCallback, int>(func, 1);
          ConversionEventDic.Add(value, tuple);
        }
      }
      remove {
        // Removing a handler that was never added is silently ignored, with no native call.
        if(ConversionEventDic.TryGetValue(value, out Tuple<ConversionEventCallback, int> tuple)) {
          try {
            if (!TalvoDorPdfAConversion_Converter_RemoveConversionEventHandlerW(this.Handle, System.IntPtr.Zero, tuple.Item1))
              TalvoDor.Internal.NativeBase.ThrowLastError(true);
          } catch(NotFoundException) {
            ConversionEventDic.Remove(value);
          }
          
          // Example: with (`d`, 2) stored, one removal leaves (`d`, 1); the next removal drops the
          // entry.
          if (tuple.Item2 <= 1) ConversionEventDic.Remove(value);
          else ConversionEventDic[value] = new Tuple<ConversionEventCallback, int>(tuple.Item1, tuple.Item2 - 1);
        }
      }
    }
    
		internal Converter(IntPtr handle) : base(handle) {}
    /// <summary>
    /// The static constructor runs `NativeBase.Init` before the first instance is created or any
    /// static member is used.
    /// </summary>
    static Converter() => TalvoDor.Internal.NativeBase.Init();
    internal static Converter CreateDynamicObject(IntPtr handle) => new Converter(handle);


    /// <summary>
    /// If the XML invocie file is embedded within the PDF no association is necessary.
    /// </summary>
    /// <param name="invoiceType">Type of the invoice.</param>
    /// <param name="invoice">Stream to the invoice.</param>
    /// <param name="afRelationship">Optional AFRelationship relationship.</param>
    public void AddInvoiceXml(InvoiceType invoiceType, System.IO.Stream invoice, AFRelationship? afRelationship = null) {
      // A null stream is rejected before any native call; invoice type and relationship are passed
      // through unchecked.
      if (invoice == null)
        throw new ArgumentNullException(nameof(invoice));
			var invoice__dsc = new TalvoDor.Internal.NativeStreamDescriptor(invoice);
      // A null `afRelationship` and a supplied value go through `NullableToArray`, matching the
      // array-typed parameter of the export.
      if (!TalvoDorPdfAConversion_Converter_AddInvoiceXml(Handle, invoiceType, in invoice__dsc, NullableToArray(afRelationship)))
        TalvoDor.Internal.NativeBase.ThrowLastError(false);
    }
    

    /// <summary>
    /// Creates a dictionary containing the specified file reference and sets Type to Filespec.
    /// </summary>
    /// <param name="embeddedFile">E.</param>
    /// <param name="name">Name.</param>
    /// <param name="associate">Associate.</param>
    /// <param name="afRelationship">Af relationship.</param>
    /// <param name="mimeType">Mime type.</param>
    /// <param name="description">Description.</param>
    /// <param name="modificationDate">Modification date.</param>
    public void AddAssociatedFile(System.IO.Stream embeddedFile, string name, int? associate = null, AFRelationship? afRelationship = null, string mimeType = null, string description = null, DateTimeOffset? modificationDate = null) {
      // Only the stream and the name are required. A null mime type or description is marshalled
      // as a null string pointer, and `modificationDate` is converted by `DateNative.FromManaged`
      // even when it is null.
      if (embeddedFile == null)
        throw new ArgumentNullException(nameof(embeddedFile));
      if (name == null)
        throw new ArgumentNullException(nameof(name));
			var embeddedFile__dsc = new TalvoDor.Internal.NativeStreamDescriptor(embeddedFile);
      // `associate` and `afRelationship` are each converted from nullables to arrays for the
      // export.
      if (!TalvoDorPdfAConversion_Converter_AddAssociatedFileW(Handle, in embeddedFile__dsc, name, NullableToArray(associate), NullableToArray(afRelationship), mimeType, description, TalvoDor.Internal.DateNative.FromManaged(modificationDate)))
        TalvoDor.Internal.NativeBase.ThrowLastError(false);
    }
    
		

    /// <summary>
    /// Converts the specified document based on the data given in the analysis result.
    /// </summary>
    /// <returns>The convert.</returns>
    /// <param name="analysis">Analysis.</param>
    /// <param name="document">Document.</param>
    /// <param name="outStream">Out stream.</param>
    /// <param name="options">Options.</param>
    /// <param name="outOptions">Out options.</param>
    public TalvoDor.Pdf.Document Convert(TalvoDor.PdfA.Validation.AnalysisResult analysis, TalvoDor.Pdf.Document document, System.IO.Stream outStream, ConversionOptions options = null, TalvoDor.Pdf.OutputOptions outOptions = null) {
      // Analysis, document and stream are required; omitted options and output options reach the
      // native call as `IntPtr.Zero`.
      if (analysis == null)
        throw new ArgumentNullException(nameof(analysis));
      if (document == null)
        throw new ArgumentNullException(nameof(document));
      if (outStream == null)
        throw new ArgumentNullException(nameof(outStream));
			var outStream__dsc = new TalvoDor.Internal.NativeStreamDescriptor(outStream);
      IntPtr __res = TalvoDorPdfAConversion_Converter_Convert(Handle, analysis.Handle, document.Handle, in outStream__dsc, options != null ? options.Handle : IntPtr.Zero, outOptions != null ? outOptions.Handle : IntPtr.Zero);
      // A zero handle signals failure; otherwise the native result is wrapped in a new `Document`
      // object, separate from the input document.
      if (__res == IntPtr.Zero)
        TalvoDor.Internal.NativeBase.ThrowLastError(false);
			return TalvoDor.Pdf.Document.CreateDynamicObject(__res);
    }
    
		

    /// <summary>
    /// Creates and initializes a new instance of a <see cref="T:TalvoDor.PdfA.Conversion.Converter"/>.
    /// </summary>
    public Converter() : this(NewHelper()) { }
    /// <summary>
    /// Runs before the base constructor, so a zero handle from native creation reaches
    /// `ThrowLastError` before any object wraps it.
    /// </summary>
    private static IntPtr NewHelper() {
      IntPtr __res = TalvoDorPdfAConversion_Converter_New();
      if (__res == IntPtr.Zero)
        TalvoDor.Internal.NativeBase.ThrowLastError(false);
			return __res;
    }
    
		
    /// <summary>
    /// The stdcall convention here matches the one in the `DllImport` declarations that receive
    /// this delegate as a function pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    delegate void ConversionEventCallback(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string dataPart, [MarshalAs(UnmanagedType.LPWStr)] string message, TalvoDor.PdfA.Conversion.EventSeverity severity, TalvoDor.PdfA.Conversion.EventCategory category, TalvoDor.PdfA.Conversion.EventCode code, [MarshalAs(UnmanagedType.LPWStr)] string context, int pageNo);
	}
}

/*
 * Wraps a native output-options handle and exposes its encryption and metadata settings as managed
 * objects. Every property reads or writes straight through the handle. Nothing is cached on the
 * managed side, so each get builds a fresh wrapper around whatever handle the native side returns.
 * CreateDynamicObject chooses the managed class from a native type code, which lets signing output
 * options surface through this base type.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;
using TalvoDor.Sign;

namespace TalvoDor.Pdf
{
#pragma warning disable CA1062

  /// <summary>
  /// Options controlling opening PDF document outputs.
  /// </summary>
  public class OutputOptions : NativeObject
  {
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr TalvoDorPdf_OutputOptions_GetEncryption(IntPtr handle);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_OutputOptions_SetEncryption(IntPtr handle, IntPtr encryption);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr TalvoDorPdf_OutputOptions_GetMetadataSettings(IntPtr handle);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_OutputOptions_SetMetadataSettings(IntPtr handle, IntPtr metadataSettings);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr TalvoDorPdf_OutputOptions_New();

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int TalvoDorPdf_OutputOptions_GetType(IntPtr handle);


    internal OutputOptions(IntPtr handle) : base(handle)
    {
    }

    /// <summary>
    /// Runs NativeBase.Init before the first instance or static member of this type is used, so the
    /// native calls below reach an initialized library.
    /// </summary>
    static OutputOptions()
    {
      NativeBase.Init();
    }

    /// <summary>
    /// Asks the native side for the handle's type code. Code 0 yields this class and code 1 yields
    /// the signing subclass in TalvoDor.Sign. Any other code returns null rather than throwing, so
    /// callers must handle a null result.
    /// </summary>
    internal static OutputOptions CreateDynamicObject(IntPtr handle)
    {
      switch (TalvoDorPdf_OutputOptions_GetType(handle))
      {
        case 0:
          return new OutputOptions(handle);

        case 1:
          return new global::TalvoDor.Sign.OutputOptions(handle);

        default:
          return null;
      }
    }


    /// <summary>
    /// Gets or sets the document encryption settings.
    /// 
    /// If set to <see langword="null" />, the document will not be encrypted.
    /// </summary>
    public global::TalvoDor.Pdf.Encryption Encryption
    {
      get
      {
        // A zero handle means no encryption is set or the call failed. ThrowLastError(true) gets
        // the chance to raise, and if it returns, the getter yields null.
        IntPtr result = TalvoDorPdf_OutputOptions_GetEncryption(this.Handle);
        if (result.Equals(IntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
        }

        return (!result.Equals(IntPtr.Zero)) ? global::TalvoDor.Pdf.Encryption.CreateDynamicObject(result) : null;
      }

      set
      {
        // A null value is sent as IntPtr.Zero, the same zero handle that the getter reads back as
        // null.
        bool success = TalvoDorPdf_OutputOptions_SetEncryption(this.Handle, value != null ? value.Handle : IntPtr.Zero);
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Gets or sets the document metadata.
    /// 
    /// Setting to <see langword="null"/> makes the output document have no metadata.
    /// </summary>
    public MetadataSettings MetadataSettings
    {
      get
      {
        IntPtr result = TalvoDorPdf_OutputOptions_GetMetadataSettings(this.Handle);
        if (result.Equals(IntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
        }

        // Each read wraps the returned handle in a new MetadataSettings, so two reads give two
        // distinct managed objects.
        return (!result.Equals(IntPtr.Zero)) ? MetadataSettings.CreateDynamicObject(result) : null;
      }

      set
      {
        // A null value becomes IntPtr.Zero, which maps to the documented case of no metadata in
        // the output.
        bool success = TalvoDorPdf_OutputOptions_SetMetadataSettings(this.Handle, value != null ? value.Handle : IntPtr.Zero);
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Constructs default output options.
    /// </summary>
    public OutputOptions() : this(NewHelper())
    {
    }

    /// <summary>
    /// Runs inside the public constructor's initializer, so the native object exists before
    /// base(handle) stores it. A zero handle signals a failed creation and is reported through
    /// ThrowLastError.
    /// </summary>
    private static IntPtr NewHelper()
    {
      IntPtr result = TalvoDorPdf_OutputOptions_New();
      if (result.Equals(IntPtr.Zero))
      {
        NativeBase.ThrowLastError();
      }

      return result;
    }
  }
}

using System;
using System.IO;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
#pragma warning disable CA1062

  /// <summary>
  /// A view of a revision in a PDF document.
  /// </summary>
  public class Revision : NativeObject
  {
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_Revision_IsLatest(IntPtr handle);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_Revision_GetHasNonSigningUpdates(IntPtr handle);

    /// <summary>
    /// The descriptor is passed by readonly reference, so the native side receives its address
    /// without copying it.
    /// </summary>
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_Revision_Write(IntPtr handle, in NativeStreamDescriptor stream);


    internal Revision(IntPtr handle) : base(handle)
    {
    }

    internal static Revision CreateDynamicObject(IntPtr handle)
    {
      return new Revision(handle);
    }


    /// <summary>
    /// Is this the latest revision.
    /// 
    /// Throws an <see cref="OperationFailedException"/> on failure.
    /// </summary>
    /// <remarks>
    /// A revision is the latest if it comprises the entire contents of the document.
    /// If a document has been signed but updates has been made since, the signed version will not be the latest.
    /// </remarks>
    public bool IsLatest
    {
      get
      {
        // False is also a legitimate answer, so the error check is conditional. A false result
        // without a recorded error returns false.
        bool result = TalvoDorPdf_Revision_IsLatest(this.Handle);
        if (!result)
        {
          NativeBase.ThrowLastError(true);
        }

        return result;
      }
    }

    /// <summary>
    /// Tests whether there are updates in the revision beyond what could printed in a signature.
    /// 
    /// Throws <see cref="OperationFailedException"/> on failure.
    /// </summary>
    public bool HasNonSigningUpdates
    {
      get
      {
        // As with IsLatest, false is returned unless the native side recorded an error.
        bool result = TalvoDorPdf_Revision_GetHasNonSigningUpdates(this.Handle);
        if (!result)
        {
          NativeBase.ThrowLastError(true);
        }

        return result;
      }
    }

    /// <summary>
    /// Write the revision to a stream.
    /// </summary>
    /// <param name="stream">A stream to write the revision to. Must be both writable and seekable</param>
    public void Write(Stream stream)
    {
      if (stream == null)
      {
        throw new ArgumentNullException(nameof(stream));
      }

      // Wraps the managed stream so the native side can call back into it. The stream must allow
      // both writing and seeking.
      var nativeStream = new NativeStreamDescriptor(stream);

      // On failure, the stream may already hold partial output.
      bool result = TalvoDorPdf_Revision_Write(this.Handle, nativeStream);
      if (!result)
      {
        NativeBase.ThrowLastError();
      }
    }
  }
}

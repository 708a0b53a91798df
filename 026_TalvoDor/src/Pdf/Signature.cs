/*
 * Provides the signer-entered location, reason and contact text shared by fields that carry a
 * signature, reading each value from the native library through the object's handle.
 * CreateDynamicObject turns a raw handle into the concrete subclass chosen by a native type code.
 * Each string getter uses two calls: the first asks only for the needed buffer length, and the
 * second fills a buffer of that capacity.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Geometry.Units;
using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
#pragma warning disable CA1062

  /// <summary>
  /// Interface for all signature types
  /// </summary>
  public abstract class Signature : SignedSignatureField
  {
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_Signature_GetLocationW(IntPtr handle, StringBuilder locationBuffer, UIntPtr locationSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_Signature_GetReasonW(IntPtr handle, StringBuilder reasonBuffer, UIntPtr reasonSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_Signature_GetContactInfoW(IntPtr handle, StringBuilder contactInfoBuffer, UIntPtr contactInfoSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int TalvoDorPdf_Signature_GetType(IntPtr handle);


    internal Signature(IntPtr handle) : base(handle)
    {
    }

    /// <summary>
    /// The native Signature type codes map 1 to DocumentSignature and 2 to CertificationSignature.
    /// Any other value returns null instead of throwing. These codes differ from the ones
    /// SignatureField.CreateDynamicObject uses for the same classes (4 and 5), so the two maps must
    /// not be mixed.
    /// </summary>
    internal static Signature CreateDynamicObject(IntPtr handle)
    {
      var result = TalvoDorPdf_Signature_GetType(handle);
      switch (result)
      {
        case 1:
          return new DocumentSignature(handle);

        case 2:
          return new CertificationSignature(handle);

        default:
          return null;
      }
    }


    /// <summary>
    /// Location of the signing as entered by the signer.
    /// 
    /// Throws <see cref="OperationFailedException"/> on failure.
    /// </summary>
    public string Location
    {
      get
      {
        // Passing a null buffer with size zero makes the native side return only the length it
        // needs. A zero length means the text is absent or the call failed, which
        // ThrowLastError(true) may raise; otherwise the getter returns null.
        UIntPtr result = TalvoDorPdf_Signature_GetLocationW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        // The reported length sets the buffer capacity. For example, a reported 12 gives a
        // 12-character buffer, and that same 12 is passed as the size on the second call that
        // fills it.
        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_Signature_GetLocationW(this.Handle, builder, result);
        return builder.ToString();
      }
    }

    /// <summary>
    /// Reason for the signing as entered by the signer.
    /// 
    /// Throws <see cref="OperationFailedException"/> on failure.
    /// </summary>
    public string Reason
    {
      get
      {
        // Uses the same size-then-fill sequence as Location: a zero length leads to
        // ThrowLastError(true) and then null.
        UIntPtr result = TalvoDorPdf_Signature_GetReasonW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_Signature_GetReasonW(this.Handle, builder, result);
        return builder.ToString();
      }
    }

    /// <summary>
    /// Contact information as entered by the signer.
    /// 
    /// Throws <see cref="OperationFailedException"/> on failure.
    /// </summary>
    public string ContactInfo
    {
      get
      {
        // Uses the same two-call sequence, so an absent contact entry yields null unless
        // ThrowLastError raises.
        UIntPtr result = TalvoDorPdf_Signature_GetContactInfoW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_Signature_GetContactInfoW(this.Handle, builder, result);
        return builder.ToString();
      }
    }
  }
}

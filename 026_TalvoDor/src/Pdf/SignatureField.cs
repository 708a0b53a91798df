using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Geometry.Units;
using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
#pragma warning disable CA1062

  /// <summary>
  /// Interface for signature fields
  /// </summary>
  public abstract class SignatureField : NativeObject
  {
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_SignatureField_GetFieldNameW(IntPtr handle, StringBuilder fieldNameBuffer, UIntPtr fieldNameSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int TalvoDorPdf_SignatureField_GetPageNumber(IntPtr handle);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_SignatureField_GetBoundingBox(IntPtr handle, ref Rectangle boundingBox);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int TalvoDorPdf_SignatureField_GetType(IntPtr handle);


    internal SignatureField(IntPtr handle) : base(handle)
    {
    }

    /// <summary>
    /// Codes 2 and 3 have no managed class in this switch and, like any other unknown code, produce
    /// null.
    /// </summary>
    internal static SignatureField CreateDynamicObject(IntPtr handle)
    {
      var result = TalvoDorPdf_SignatureField_GetType(handle);
      switch (result)
      {
        case 1:
          return new UnsignedSignatureField(handle);

        case 4:
          return new DocumentSignature(handle);

        case 5:
          return new CertificationSignature(handle);

        case 6:
          return new DocumentTimestamp(handle);

        default:
          return null;
      }
    }


    /// <summary>
    /// The name of the form field that the signature is anchored in.
    /// </summary>
    public string FieldName
    {
      get
      {
        // The field name is read with a size query followed by a fill call, and zero is treated as
        // absent unless an error was recorded.
        UIntPtr result = TalvoDorPdf_SignatureField_GetFieldNameW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_SignatureField_GetFieldNameW(this.Handle, builder, result);
        return builder.ToString();
      }
    }

    /// <summary>
    /// The page the signature field is anchored in. Pages are one-indexed.
    /// 
    /// Throws <see cref="OperationFailedException"/> on failure.
    /// </summary>
    public int PageNumber
    {
      get
      {
        // Page numbers are one-based, so 0 is the failure sentinel. If no error was recorded, 0 is
        // still returned to the caller.
        int result = TalvoDorPdf_SignatureField_GetPageNumber(this.Handle);
        if (result == 0)
        {
          NativeBase.ThrowLastError(true);
        }

        return result;
      }
    }

    /// <summary>
    /// The area the form field is anchored into. If the bounding box is all zeroes (0, 0, 0, 0), the signature field has no associated widget
    /// annotation, or the area is otherwise not defined. If the entire document is signed, the bounding box will not be associated with a particular page.
    /// </summary>
    public Rectangle? BoundingBox
    {
      get
      {
        // The rectangle is passed by reference and is filled in place by the native side.
        var boundingBox = new Rectangle();
        bool result = TalvoDorPdf_SignatureField_GetBoundingBox(this.Handle, ref boundingBox);
        // A false result returns null when no error was recorded. A defined but empty area comes
        // back instead as an all-zero rectangle.
        if (!result)
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        return boundingBox;
      }
    }
  }
}

using System;
using TalvoDor.Toolbox.Internal;
using TalvoDor.Toolbox.Pdf;
using TalvoDor.Toolbox.Pdf.Forms;

namespace TalvoDor.Toolbox.Pdf.Forms
{
  /// <summary>
  /// Push button field with no members of its own beyond construction from a native handle.
  /// </summary>
  public class PushButton : Field
  {
    internal PushButton(IntPtr handle) : base(handle)
    {
    }

    /// <summary>Implement abstract method CreateDynamicObject. Used when constructing a wrapper object from an unsafe handle.</summary>
    internal static PushButton CreateDynamicObject(IntPtr handle)
    {
      return new PushButton(handle);
    }
  }
}

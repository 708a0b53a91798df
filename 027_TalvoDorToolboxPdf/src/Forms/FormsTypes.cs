using System;
using TalvoDor.Toolbox.Internal;

// Form types the sources use that are nowhere in the first commit: only what the callers use.
namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>Base of the list box and combo box fields.</summary>
    public abstract class ChoiceField : Field
    {
        internal ChoiceField(IntPtr handle) : base(handle) { }
    }

    /// <summary>A check box field.</summary>
    public class CheckBox : Field
    {
        internal CheckBox(IntPtr handle) : base(handle) { }
    }

    /// <summary>An item of a list box or combo box.</summary>
    public class ChoiceItem : NativeObject
    {
        internal ChoiceItem(IntPtr handle) : base(handle) { }

        internal static ChoiceItem CreateDynamicObject(IntPtr handle) => new ChoiceItem(handle);
    }

    /// <summary>Alignment of a text field, with the values the native library gives.</summary>
    public enum HorizontalAlignment
    {
    }
}

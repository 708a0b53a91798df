using System;
using TalvoDor.Toolbox.Internal;

// Content types the sources use that are nowhere in the first commit: only what the callers use.
namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>Which groups ContentExtractor flattens into their elements; 0 is the native failure value.</summary>
    public enum UngroupingSelection
    {
        SafelyUngroupable = 1,
        All = 2,
    }

    /// <summary>A path (lines and curves) of a content.</summary>
    public class PathElement : ContentElement
    {
        internal PathElement(IntPtr handle) : base(handle) { }
    }

    /// <summary>A shading (smooth colour gradient) of a content.</summary>
    public class ShadingElement : ContentElement
    {
        internal ShadingElement(IntPtr handle) : base(handle) { }
    }

    /// <summary>A separation colour space.</summary>
    public class SeparationColorSpace : ColorSpace
    {
        internal SeparationColorSpace(IntPtr handle) : base(handle) { }
    }

    /// <summary>The colour and transparency used to paint a fill or a stroke.</summary>
    public class Paint : NativeObject
    {
        internal Paint(IntPtr handle) : base(handle) { }

        internal static Paint CreateDynamicObject(IntPtr handle) => new Paint(handle);
    }

    /// <summary>How the outline of a path or of text is stroked.</summary>
    public class Stroke : NativeObject
    {
        internal Stroke(IntPtr handle) : base(handle) { }

        internal static Stroke CreateDynamicObject(IntPtr handle) => new Stroke(handle);
    }

    /// <summary>Rule deciding the inside of a filled path; Invalid is the native failure value.</summary>
    public enum InsideRule
    {
        Invalid = 0,
    }

    /// <summary>Writing direction of a text fragment; UNKNOWN is the native failure value.</summary>
    public enum WritingMode
    {
        UNKNOWN = 0,
    }

    /// <summary>Font weight, with the values the native library gives.</summary>
    public enum FontWeight
    {
    }

    /// <summary>Encoded image format, with the values the native library gives.</summary>
    public enum ImageType
    {
    }

    /// <summary>Process colour space kind, with the values the native library gives.</summary>
    public enum ProcessColorSpaceType
    {
    }
}

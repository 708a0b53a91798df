using System;
using TalvoDor.Toolbox.Internal;

// Navigation types the sources use that are nowhere in the first commit: only what the callers use.
namespace TalvoDor.Toolbox.Pdf.Navigation
{
    /// <summary>The outline (bookmarks) of a document.</summary>
    public class OutlineItemList : NativeObject
    {
        internal OutlineItemList(IntPtr handle) : base(handle) { }

        internal static OutlineItemList CreateDynamicObject(IntPtr handle) => new OutlineItemList(handle);
    }

    /// <summary>How a viewer shows a document when it opens it.</summary>
    public class ViewerSettings : NativeObject
    {
        internal ViewerSettings(IntPtr handle) : base(handle) { }

        internal static ViewerSettings CreateDynamicObject(IntPtr handle) => new ViewerSettings(handle);
    }

    /// <summary>A destination given by name in the document's name tree.</summary>
    public class NamedDestination : Destination
    {
        internal NamedDestination(IntPtr handle) : base(handle) { }
    }

    /// <summary>A destination at a location of a page with a zoom factor.</summary>
    public class LocationZoomDestination : DirectDestination
    {
        internal LocationZoomDestination(IntPtr handle) : base(handle) { }
    }

    /// <summary>A link to a web address.</summary>
    public class WebLink : Link
    {
        internal WebLink(IntPtr handle) : base(handle) { }
    }

    /// <summary>The links of a page.</summary>
    public class LinkList : NativeObject
    {
        internal LinkList(IntPtr handle) : base(handle) { }

        internal static LinkList CreateDynamicObject(IntPtr handle) => new LinkList(handle);
    }
}

namespace TalvoDor.Toolbox.Pdf.Annotations
{
    /// <summary>The annotations of a page.</summary>
    public class AnnotationList : NativeObject
    {
        internal AnnotationList(IntPtr handle) : base(handle) { }

        internal static AnnotationList CreateDynamicObject(IntPtr handle) => new AnnotationList(handle);
    }
}

namespace TalvoDor.Toolbox.Pdf
{
    /// <summary>Visibility state of an optional content group, with the values the native library gives.</summary>
    public enum OcgState
    {
    }
}

namespace TalvoDor.Toolbox.Geometry.Real
{
    /// <summary>The quadrilaterals of a link's or markup's active area.</summary>
    public class QuadrilateralList : NativeObject
    {
        internal QuadrilateralList(IntPtr handle) : base(handle) { }

        internal static QuadrilateralList CreateDynamicObject(IntPtr handle) => new QuadrilateralList(handle);
    }
}

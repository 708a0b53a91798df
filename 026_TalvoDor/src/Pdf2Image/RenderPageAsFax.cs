using System;

using TalvoDor.Geometry.Integer;
using TalvoDor.Geometry.Units;

namespace TalvoDor.Pdf2Image
{
    /// <summary>
    /// This <see cref="TalvoDor.Pdf2Image.ImageSectionMapping" /> defines a 'fax' image,
    /// with a vertical resolution derived from the <see cref="TalvoDor.Pdf2Image.FaxImageOptions" />.
    /// </summary>
    public class RenderPageAsFax : ImageSectionMapping
    {
        /// <summary>
        /// This mapping has no settings of its own. Its vertical resolution comes from the
        /// FaxImageOptions in the same profile.
        /// </summary>
        internal RenderPageAsFax(IntPtr handle) : base(handle) { }

        internal static new RenderPageAsFax CreateDynamicObject(IntPtr handle)
        {
            return new RenderPageAsFax(handle);
        }
    }
}

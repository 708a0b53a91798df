using System;
using TalvoDor.Internal;

namespace TalvoDor.Image2Pdf
{
    /// <summary>
    /// How an image is placed on its page (ShrinkToPage, ShrinkToPortrait).
    /// </summary>
    public abstract class ImageMapping : NativeObject
    {
        internal ImageMapping(IntPtr handle) : base(handle)
        {
        }
    }
}

using System;

namespace TalvoDor.Optimization
{
    /// <summary>
    /// The font settings of an optimization profile (Profile.FontOptions).
    /// </summary>
    public class FontOptions : TalvoDor.Internal.NativeObject
    {
        internal FontOptions(IntPtr handle) : base(handle)
        {
        }

        internal static FontOptions CreateDynamicObject(IntPtr handle)
        {
            return new FontOptions(handle);
        }
    }
}

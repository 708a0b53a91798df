using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// A text element of a content (ContentExtractor): its text made of fragments.
    /// </summary>
    public class TextElement : ContentElement
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_TextElement_GetText(IntPtr handle);

        internal TextElement(IntPtr handle) : base(handle)
        {
        }

        public Text Text
        {
            get
            {
                // Each read makes a new Text wrapper, so keep one when iterating rather than
                // reading the property for every fragment.
                IntPtr ret = PtxPdfContent_TextElement_GetText(Handle);
                // Zero always means failure here, so ThrowLastError with default flags always
                // throws.
                if (ret == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                return new Text(ret);
            }
        }
    }

    /// <summary>
    /// The text fragments of a text element, in content order.
    /// </summary>
    public class Text : NativeObject
    {
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int PtxPdfContent_Text_GetCount(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_Text_Get(IntPtr handle, int index);

        internal Text(IntPtr handle) : base(handle)
        {
        }

        public int Count
        {
            get
            {
                int count = PtxPdfContent_Text_GetCount(Handle);
                // -1 is the native error marker. 0 is returned as a valid empty text.
                if (count == -1)
                    NativeBase.ThrowLastError();
                return count;
            }
        }

        public TextFragment this[int index]
        {
            get
            {
                // Valid indices run from 0 to Count - 1, in content order.
                IntPtr ret = PtxPdfContent_Text_Get(Handle, index);
                if (ret == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                return TextFragment.CreateDynamicObject(ret);
            }
        }
    }
}

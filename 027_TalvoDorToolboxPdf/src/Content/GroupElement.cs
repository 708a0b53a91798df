using System;
using System.Runtime.InteropServices;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Group element which serves as a container for a group graphical group. In contrast to the other content elements a group element separates its containing graphical object from the content stream.
    /// </summary>
    /// <remarks>
    /// Using group elements is considered as a long term strategy to define clippings and transparency behavior within PDF. Therefore it is currently not recommended to use group elements for the interactive content editing within applications.
    /// </remarks>
    public class GroupElement : ContentElement
    {
        internal GroupElement(System.IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Used when a native call returns a handle known to be a group element, so the wrapper
        /// type matches the native object.
        /// </summary>
        internal static GroupElement CreateDynamicObject(System.IntPtr handle)
        {
            return new GroupElement(handle);
        }

        /******************** Native functions ********************/

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_GroupElement_GetGroup", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_GroupElement_GetGroup(System.IntPtr handle);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_GroupElement_CopyWithoutContent", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_GroupElement_CopyWithoutContent(System.IntPtr targetDocument, System.IntPtr groupElement);

        /// <summary>
        /// Gets the group containing the content of the form.
        /// </summary>
        public Group Group
        {
            get
            {
                var result = PtxPdfContent_GroupElement_GetGroup(Handle);
                if (result == System.IntPtr.Zero)
                {
                    ThrowLastError();
                }
                // The fully qualified name is needed because the property named Group hides the
                // Group type inside this class.
                return TalvoDor.Toolbox.Pdf.Content.Group.CreateDynamicObject(result);
            }
        }

        /// <summary>
        /// Performs a derived copy operation by copying all resources of the group element to the document but it does not copy the referred content.
        /// </summary>
        /// <param name="targetDocument">The destination document to which the resources are copied.</param>
        /// <param name="groupElement">The group element to copy.</param>
        public static GroupElement CopyWithoutContent(Document targetDocument, GroupElement groupElement)
        {
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            if (groupElement == null)
                throw new ArgumentNullException(nameof(groupElement));

            Init();
            // Only resources are copied; the returned element's group content still has to be
            // filled by the caller.
            var handle = PtxPdfContent_GroupElement_CopyWithoutContent(targetDocument.Handle,  groupElement.Handle);
            if (handle == System.IntPtr.Zero)
                ThrowLastError();
            return CreateDynamicObject(handle);
        }
    }
}

using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>
    /// Represents a sub form node in the document structure.
    /// </summary>
    public class SubForm : FieldNode
    {
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_SubForm_GetChildren(
            IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PtxPdfForms_SubForm_Create(
            IntPtr targetDocument);

        /// <summary>
        ///  Creates an object of this type wrapping the specified native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        internal SubForm(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// This method creates objects such that the actual runtime type of the
        /// returned type is based on the native object handle.
        /// </summary>
        /// <param name="handle">Native object handle.</param>
        /// <returns>The wrapped object.</returns>
        internal static SubForm CreateDynamicObject(IntPtr handle)
        {
            return new SubForm(handle);
        }

        /// <summary>
        /// Gets the sub form's children.
        /// </summary>
        public FieldNodeMap Children
        {
            get
            {
                // A zero handle here is always treated as an error, never as an empty map.
                IntPtr unmanagedResult = PtxPdfForms_SubForm_GetChildren(Handle);
                if (unmanagedResult == IntPtr.Zero)
                {
                    NativeBase.ThrowLastError(false);
                }

                return FieldNodeMap.CreateDynamicObject(unmanagedResult);
            }
        }

        /// <summary>
        /// Create a sub form node without children in the given target document.
        /// </summary>
        /// <param name="targetDocument">The target document.</param>
        /// <returns>A sub form node without children</returns>
        public static SubForm Create(Document targetDocument)
        {
            if(targetDocument == null)
            {
                throw new ArgumentNullException(nameof(targetDocument));
            }
            // The native library must be initialized before the first static native call, since no
            // existing object guarantees it here.
            NativeBase.Init();
            // The new node has no children and is created within the target document.
            IntPtr unmanagedResult = PtxPdfForms_SubForm_Create(targetDocument.Handle);

            if (unmanagedResult == IntPtr.Zero)
            {
                NativeBase.ThrowLastError(false);
            }

            return CreateDynamicObject(unmanagedResult);
        }
    }
}

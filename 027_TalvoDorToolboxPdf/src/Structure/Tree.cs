using TalvoDor.Toolbox.Internal;
using System;

namespace TalvoDor.Toolbox.Pdf.Structure
{
    /// <summary>
    /// A structure tree in the logical structure of the document.
    /// </summary>
    public class Tree : NativeObject
    {
        /// <summary>
        /// Wraps a handle already obtained from the native library; the public constructor below
        /// goes through NewHelper instead.
        /// </summary>
        internal Tree(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Tree has no subclasses, so unlike the link and destination factories no type query is
        /// made.
        /// </summary>
        internal static new Tree CreateDynamicObject(IntPtr handle)
        {
            return new Tree(handle);
        }

        #region Native methods
        /// <summary>
        /// The root node of the structure tree.
        /// </summary>
        public Node DocumentNode
        {
            get
            {
                var retHandle = PtxPdfStructure_Tree_GetDocumentNode(this.Handle);
                // A zero handle means the native call failed; ThrowLastError(false) raises the
                // recorded error rather than returning null.
                if (retHandle == IntPtr.Zero)
                    Toolbox.Internal.NativeBase.ThrowLastError(false);

                return Node.CreateDynamicObject(retHandle);
            }
        }

        /// <summary>
        /// The role map dictionary in the logical structure of the document.
        /// </summary>
        /// <remarks>
        /// Changes to the role map will be applied to the document immediately and doesn't require calling <see cref="Document.Save"/> to take immediate effect.
        /// </remarks>
        public RoleMap RoleMap
        {
            get
            {
                var retHandle = PtxPdfStructure_Tree_GetRoleMap(this.Handle);
                if (retHandle == IntPtr.Zero)
                    Toolbox.Internal.NativeBase.ThrowLastError(false);

                return RoleMap.CreateDynamicObject(retHandle);
            }
        }

        /// <summary>Create a new instance of Tree.</summary>
        /// <param name="document">The document containing the structure tree.</param>
        public Tree(Document document) : this(NewHelper(document))
        {
        }
        /// <summary>
        /// Runs before the chained constructor so a null document fails with ArgumentNullException
        /// instead of passing a zero handle to native code.
        /// </summary>
        private static System.IntPtr NewHelper(Document document)
        {
            if (document == null) throw new ArgumentNullException("document");

            var retHandle = PtxPdfStructure_Tree_New(document.Handle);
            if (retHandle == IntPtr.Zero)
                Toolbox.Internal.NativeBase.ThrowLastError(false);

            return retHandle;
        }
        #endregion

        #region Native methods declaration

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfStructure_Tree_GetDocumentNode(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfStructure_Tree_GetRoleMap(System.IntPtr handle);

        [System.Runtime.InteropServices.DllImport("TalvoDor_Toolbox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfStructure_Tree_New(System.IntPtr document);
        #endregion
        /// <summary>
        /// Ensures the native library is initialised before any P/Invoke in this class runs.
        /// </summary>
        static Tree()
        {
            Toolbox.Internal.NativeBase.Init();
        }
    }
}

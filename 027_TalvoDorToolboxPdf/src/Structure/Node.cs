using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Internal;
using TalvoDor.Toolbox.Geometry.Real;

namespace TalvoDor.Toolbox.Pdf.Structure
{
    /// <summary>
    /// A node in the logical structure tree.
    /// </summary>
    public class Node : NativeObject
    {
        /// <summary>
        /// The handle is only read here. A zero return means either no parent or a native
        /// failure.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr PtxPdfStructure_Node_GetParent(IntPtr handle);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr PtxPdfStructure_Node_GetChildren(IntPtr handle);

        /// <summary>
        /// Two-call protocol: with a null buffer and size zero, it returns the buffer size it
        /// needs. A zero return means failure.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr PtxPdfStructure_Node_GetTagW(IntPtr handle, StringBuilder tagBuffer, UIntPtr tagSize);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool PtxPdfStructure_Node_SetTagW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string tag);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr PtxPdfStructure_Node_GetPage(IntPtr handle);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool PtxPdfStructure_Node_SetPage(IntPtr handle, IntPtr page);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern UIntPtr PtxPdfStructure_Node_GetAlternateTextW(IntPtr handle, StringBuilder alternateTextBuffer, UIntPtr alternateTextSize);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool PtxPdfStructure_Node_SetAlternateTextW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string alternateText);

        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool PtxPdfStructure_Node_GetBoundingBox(IntPtr handle, ref Rectangle boundingBox);

        /// <summary>
        /// Takes an array so that an absent rectangle can be passed as an empty or null array, as
        /// NullableToArray produces from a nullable value.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern bool PtxPdfStructure_Node_SetBoundingBox(IntPtr handle, Rectangle[] boundingBox);

        /// <summary>
        /// The page handle may be zero, which creates a node that is bound to no page.
        /// </summary>
        [DllImport(NativeBase.DotnetToolboxLib, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr PtxPdfStructure_Node_NewW([MarshalAs(UnmanagedType.LPWStr)] string tag, IntPtr document, IntPtr page);

        internal Node(IntPtr handle)
            :
            base(handle)
        { }

        /// <summary>
        /// Makes sure the native library is initialised before any P/Invoke in this class can run.
        /// </summary>
        static Node()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// Wraps an existing native handle without checking it. Callers must reject a zero handle
        /// first.
        /// </summary>
        internal static Node CreateDynamicObject(IntPtr handle)
        {
            return new Node(handle);
        }

        /// <summary>
        /// Gets the parent <see cref="Node"/> or null for a root <see cref="Node"/>.
        /// </summary>
        public Node Parent
        {
            get
            {
                // The lenient flag lets a root node's zero handle fall through to the null return
                // below, instead of always throwing.
                IntPtr nativeParent = PtxPdfStructure_Node_GetParent(Handle);

                if (nativeParent == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);

                return nativeParent == IntPtr.Zero ? null : CreateDynamicObject(nativeParent);
            }
        }

        /// <summary>
        /// Gets the list of children <see cref="Node"/> objects.
        /// </summary>
        public NodeList Children
        {
            get
            {
                IntPtr nativeChildren = PtxPdfStructure_Node_GetChildren(Handle);

                if (nativeChildren == IntPtr.Zero)
                    NativeBase.ThrowLastError();

                return NodeList.CreateDynamicObject(nativeChildren);
            }
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        public string Tag
        {
            get
            {
                // The first call only measures. The StringBuilder capacity below comes from this
                // size, so the second call writes into a buffer of exactly the reported length.
                var size = PtxPdfStructure_Node_GetTagW(Handle, null, UIntPtr.Zero);
                if (size == UIntPtr.Zero)
                    NativeBase.ThrowLastError();

                // The cast goes through UInt32 and then int, so a size above int.MaxValue would
                // not fit.
                var sb = new StringBuilder((int)size.ToUInt32());
                // The return value of the filling call is ignored. A failure here yields whatever
                // the builder holds.
                PtxPdfStructure_Node_GetTagW(Handle, sb, size);
                return sb.ToString();
            }
            set
            {
                // Null is rejected on the managed side because the native setter receives the
                // string as LPWStr.
                if (value == null)
                    throw new ArgumentNullException(nameof(value));

                if (!PtxPdfStructure_Node_SetTagW(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets and sets the PDF <see cref="Page"/>.
        /// </summary>
        /// <remarks>
        /// Returns null and throws no exception if the page is null.
        /// </remarks>
        public Page Page
        {
            get
            {
                IntPtr p = PtxPdfStructure_Node_GetPage(Handle);
                // The lenient flag lets an absent page fall through to the null return below,
                // instead of always throwing.
                if (p == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);

                return p == IntPtr.Zero ? null : Page.CreateDynamicObject(p);
            }
            set
            {
                // A null page is sent as a zero handle, so assigning null goes to the native
                // setter as "no page".
                if (!PtxPdfStructure_Node_SetPage(Handle, value != null ? value.Handle : IntPtr.Zero))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets and sets the alternate text.
        /// </summary>
        /// <remarks>
        /// Returns null and throws no exception if the alternate text is null.
        /// </remarks>
        public string AlternateText
        {
            get
            {
                var size = PtxPdfStructure_Node_GetAlternateTextW(Handle, null, UIntPtr.Zero);
                // A zero size means either no alternate text or an error. The lenient throw
                // decides which; if it returns, the text is treated as absent.
                if (size == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                    
                
                var sb = new StringBuilder((int)size.ToUInt32());
                PtxPdfStructure_Node_GetAlternateTextW(Handle, sb, size);
                return sb.ToString();
            }
            set
            {
                // Null is not checked here, unlike Tag. It reaches the native setter as a null
                // LPWStr.
                if (!PtxPdfStructure_Node_SetAlternateTextW(Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Gets and sets the bounding box.
        /// </summary>
        /// <remarks>
        /// Returns null and throws no exception if the bounding box is null.
        /// </remarks>
        public Rectangle? BoundingBox
        {
            get
            {
                // The native call fills this struct through ref. Its contents matter only when the
                // call succeeds.
                Rectangle box = new Rectangle();

                if (!PtxPdfStructure_Node_GetBoundingBox(Handle, ref box))
                {
                    // A false result with no hard error means the node has no bounding box, so
                    // null is returned.
                    NativeBase.ThrowLastError(true);
                    return null;
                }

                return box;
            }

            set
            {
                // A null value becomes the array form that the native setter reads as "remove the
                // box".
                if (!PtxPdfStructure_Node_SetBoundingBox(Handle, NullableToArray(value)))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// Creates a new <see cref="Node"/> object and adds it to the <see cref="Document"/> and <see cref="Page"/> (optional).
        /// </summary>
        /// <param name="tag">Tag of the element which will be added with the <see cref="Node"/> to the document tags.</param>
        /// <param name="document"><see cref="Document"/> where the <see cref="Node"/> is added.</param>
        /// <param name="page">(Optional) <see cref="Page"/> this <see cref="Node"/> belongs to.</param>
        public Node(string tag, Document document, Page page = null)
            :
            this(NewHelper(tag, document, page))
        {
        }

        /// <summary>
        /// Runs before the base constructor through this(...), so argument checks must throw here,
        /// before any handle exists.
        /// </summary>
        private static IntPtr NewHelper(string tag, Document document, Page page = null)
        {
            if (tag == null)
                throw new ArgumentNullException("tag");

            if (document == null)
                throw new ArgumentNullException("document");

            // The page is optional; without one, a zero handle goes to the native constructor.
            IntPtr nativeResult = PtxPdfStructure_Node_NewW(tag, document.Handle, page != null ? page.Handle : IntPtr.Zero);

            // A zero result throws, so the constructor never wraps a null handle.
            if (nativeResult == IntPtr.Zero)
                NativeBase.ThrowLastError();

            return nativeResult;
        }
    }
}

/*
 * Wraps a native PDF content group in a managed object. Each member passes the object's Handle to
 * a function of the native library and turns failure signals into exceptions through
 * ThrowLastError. A group comes from Create, which makes an empty group of a given size for a
 * target document, or from CopyFromPage, which builds one from a page. Both factories run Init,
 * call the native factory and wrap the returned handle with CreateDynamicObject. Size and Content
 * are read-only, while Isolated and Knockout can be read and written. Handle-returning functions
 * signal failure with a zero handle, and bool-returning ones with false.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;
using static TalvoDor.Toolbox.Internal.NativeBase;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// Groups visual elements to form a more complex graphical object.
    /// </summary>
    public class Group : NativeObject
    {
        /******************** Native functions ********************/
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Group_GetSize", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_Group_GetSize(System.IntPtr handle, ref Size size);

        /// <summary>
        /// Returns a handle to the group's content, and a zero handle when the call fails.
        /// </summary>
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Group_GetContent", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_Group_GetContent(System.IntPtr handle);

        /// <summary>
        /// The one-byte boolean carries the flag value itself, so false here can mean either a
        /// cleared flag or a failure.
        /// </summary>
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Group_GetIsolated", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_Group_GetIsolated(System.IntPtr handle);

        /// <summary>
        /// The returned one-byte boolean reports success of the set, not the new flag value.
        /// </summary>
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Group_SetIsolated", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_Group_SetIsolated(System.IntPtr handle, [MarshalAsAttribute(UnmanagedType.U1)] bool isolated);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Group_GetKnockout", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_Group_GetKnockout(System.IntPtr handle);

        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Group_SetKnockout", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private static extern bool PtxPdfContent_Group_SetKnockout(System.IntPtr handle, [MarshalAsAttribute(UnmanagedType.U1)] bool knockout);

        /// <summary>
        /// size is passed as a read-only reference to the native side rather than by value.
        /// </summary>
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Group_Create", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_Group_Create(System.IntPtr targetDocument, in Size size);

        /// <summary>
        /// options may be a zero handle; the managed wrapper sends zero when no copy options are
        /// given.
        /// </summary>
        [DllImportAttribute(NativeLib, EntryPoint = "PtxPdfContent_Group_CopyFromPage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr PtxPdfContent_Group_CopyFromPage(System.IntPtr targetDocument, System.IntPtr page, System.IntPtr options);

        /******************** Constructor ********************/

        internal Group(System.IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Wraps the handle without checking it; each caller in this file tests for a zero handle
        /// before calling this.
        /// </summary>
        internal static Group CreateDynamicObject(System.IntPtr handle)
        {
            return new Group(handle);
        }

        /******************** Properties ********************/

        /// <summary>
        /// Gets the allocated size of the content in units of 1/72 inch.
        /// </summary>
        public Size Size
        {
            get
            {
                // Starts zeroed and is filled by the native call through ref; on a false return
                // ThrowLastError is called before the struct would be returned.
                var result = new Size();
                if (!PtxPdfContent_Group_GetSize(Handle, ref result))
                {
                    ThrowLastError();
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the content of the group.
        /// </summary>
        public Content Content
        {
            get
            {
                // A zero handle marks failure; any other handle is wrapped by the Content type's
                // own factory.
                var handle = PtxPdfContent_Group_GetContent(Handle);
                if (handle == System.IntPtr.Zero)
                {
                   ThrowLastError();
                }
                return Content.CreateDynamicObject(handle);
            }
        }

        /// <summary>
        /// Gets or sets isolation flag. If set to true the group will be constructed without outside knowledge before being composited against the backdrop. If set to false the group will be constructed using the backdrop as an initial state.
        /// </summary>
        public bool Isolated
        {
            get
            {
                var result = PtxPdfContent_Group_GetIsolated(Handle);
                // False is both a legal flag value and the failure signal, so it goes to
                // ThrowLastError(true) and is returned only if that call returns; true is returned
                // directly.
                if (!result)
                {
                    ThrowLastError(true);
                }
                return result;
            }
            set
            {
                // A false result here means the set failed, and it goes to ThrowLastError without
                // the true argument that the getter uses.
                if (!PtxPdfContent_Group_SetIsolated(Handle, value))
                {
                    ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Gets or sets the groups knockout flag. If set to true subsequent objects within the group are composited with reference to the initial backdrop.
        /// </summary>
        public bool Knockout
        {
            get
            {
                var result = PtxPdfContent_Group_GetKnockout(Handle);
                // Same ambiguity as Isolated: false is passed to ThrowLastError(true) and returned
                // only if that call returns.
                if (!result)
                {
                    ThrowLastError(true);
                }
                return result;
            }
            set
            {
                if (!PtxPdfContent_Group_SetKnockout(Handle, value))
                {
                    ThrowLastError();
                }
            }
        }

        /// <summary>
        /// Returns a new group to be filled with contents.
        /// </summary>
        public static Group Create(Document targetDocument, Size size)
        {
            // Arguments are checked in managed code before Init and the native call, so a null
            // document throws ArgumentNullException without reaching the native library.
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));

            Init();
            // The new group is created for targetDocument, and size is passed by read-only
            // reference.
            var handle = PtxPdfContent_Group_Create(targetDocument.Handle, in size);
            if (handle == System.IntPtr.Zero)
                ThrowLastError();
            return CreateDynamicObject(handle);
        }

        /// <summary>
        /// Creates a group from the specified page.
        /// </summary>
        public static Group CopyFromPage(Document targetDocument, Page page, PageCopyOptions options)
        {
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            if (page == null)
                throw new ArgumentNullException(nameof(page));

            Init();
            // options is optional: null is sent as a zero handle, whereas targetDocument and page
            // were required to be non-null above.
            var handle = PtxPdfContent_Group_CopyFromPage(targetDocument.Handle, page.Handle, options != null ? options.Handle : System.IntPtr.Zero);
            if (handle == System.IntPtr.Zero)
                ThrowLastError();
            return CreateDynamicObject(handle);
        }
    }
}

#pragma warning disable 0105
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Geometry;
using TalvoDor.Toolbox.Internal;
using TalvoDor.Toolbox.Pdf.Content;
using TalvoDor.Toolbox.Pdf.Forms;
using TalvoDor.Toolbox.Pdf.Navigation;
#pragma warning restore 0105
using System.Text;
using TalvoDor.Toolbox.Pdf.Annotations;
using TalvoDor.Toolbox.Geometry.Real;


namespace TalvoDor.Toolbox.Pdf
{
    public partial class Page
    {
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern Rotation PtxPdf_Page_GetRotation(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern bool PtxPdf_Page_GetSize(IntPtr handle, ref Size size);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern bool PtxPdf_Page_GetMediaBox(IntPtr handle, ref Rectangle mediaBox);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern bool PtxPdf_Page_GetBleedBox(IntPtr handle, ref Rectangle bleedBox);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern bool PtxPdf_Page_GetTrimBox(IntPtr handle, ref Rectangle trimBox);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern bool PtxPdf_Page_GetArtBox(IntPtr handle, ref Rectangle artBox);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern IntPtr PtxPdf_Page_GetContent(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern IntPtr PtxPdf_Page_GetAnnotations(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern IntPtr PtxPdf_Page_GetLinks(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern IntPtr PtxPdf_Page_GetWidgets(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern IntPtr PtxPdf_Page_GetMetadata(IntPtr handle);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern bool PtxPdf_Page_SetMetadata(IntPtr handle, IntPtr metadata);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern UIntPtr PtxPdf_Page_GetPageLabelW(IntPtr handle, StringBuilder pageLabelBuffer,
            UIntPtr pageLabelSize);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern IntPtr PtxPdf_Page_Create(IntPtr targetDocument, in Size size);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern IntPtr PtxPdf_Page_Copy(IntPtr targetDocument, IntPtr page, IntPtr options);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern bool PtxPdf_Page_UpdateSize(IntPtr handle, in Rectangle rectangle);
        [DllImport("TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode,
            SetLastError = false)]
        static extern bool PtxPdf_Page_Rotate(IntPtr handle, Rotation rotate);
    }
    public partial class Page : NativeObject
    {
        internal Page(IntPtr handle) : base(handle)
        {
        }

        internal static Page CreateDynamicObject(IntPtr handle)
        {
            return new Page(handle);
        }
        
        /// <summary>
        /// Gets the rotation of the page.
        /// </summary>
        public Rotation Rotation
        {
            get
            {
                var _return = PtxPdf_Page_GetRotation(Handle);
                // Zero is not a valid rotation value, so it is read as a failure; ThrowLastError
                // gets true here.
                if (_return == 0)
                    NativeBase.ThrowLastError(true);
                return _return;
            }
        }

        /// <summary>
        /// Gets the size of the page.
        /// </summary>
        public Size Size
        {
            get
            {
                // The native call fills this struct through the ref argument and returns false on
                // failure.
                Size size = new Size();
                if (!PtxPdf_Page_GetSize(Handle, ref size))
                    NativeBase.ThrowLastError();
                return size;
            }
        }
        /// <summary>
        /// Gets the media box of the page.
        /// Use <see cref="Page.UpdateSize"/> to change the size of the page.
        /// </summary>
        public Rectangle MediaBox
        {
            get
            {
                Rectangle mediaBox = new Rectangle();
                if (!PtxPdf_Page_GetMediaBox(Handle, ref mediaBox))
                    NativeBase.ThrowLastError();
                return mediaBox;
            }
        }
        /// <summary>
        /// Gets the region to which the content of the page shall be clipped when output in a production
        /// environment, or null if the page has none.
        /// </summary>
        public Rectangle? BleedBox
        {
            get
            {
                Rectangle bleedBox = new Rectangle();
                // False here covers both a page without a bleed box and an error.
                // ThrowLastError(true) is expected to throw only for a real error; otherwise null
                // is returned.
                if (!PtxPdf_Page_GetBleedBox(Handle, ref bleedBox))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                return bleedBox;
            }
        }
        /// <summary>
        /// Gets the intended dimensions of the finished page after trimming, or null if the page has none.
        /// </summary>
        public Rectangle? TrimBox
        {
            get
            {
                Rectangle trimBox = new Rectangle();
                // As with the bleed box, false is either a missing trim box, which gives null, or
                // an error, which ThrowLastError(true) reports.
                if (!PtxPdf_Page_GetTrimBox(Handle, ref trimBox))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                return trimBox;
            }
        }
        /// <summary>
        /// Describes the extent of the page's meaningful content (including potential white space) as intended by the
        /// page's creator, or null if the page has none.
        /// </summary>
        public Rectangle? ArtBox
        {
            get
            {
                Rectangle artBox = new Rectangle();
                // As with the other optional boxes, false gives null unless ThrowLastError(true)
                // reports an error.
                if (!PtxPdf_Page_GetArtBox(Handle, ref artBox))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                return artBox;
            }
        }
        /// <summary>
        /// Gets the content of the page.
        /// </summary>
        public Pdf.Content.Content Content
        {
            get
            {
                var _return = PtxPdf_Page_GetContent(Handle);
                if (_return == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                return Pdf.Content.Content.CreateDynamicObject(_return);
            }
        }
        /// <summary>
        /// Gets the <see cref="AnnotationList"/> of the current page.
        /// </summary>
        /// <returns><see cref="AnnotationList"/> Returns the Pages <see cref="AnnotationList"/></returns>
        public AnnotationList Annotations
        {
            get
            {
                var _return = PtxPdf_Page_GetAnnotations(Handle);
                if (_return == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                return AnnotationList.CreateDynamicObject(_return);
            }
        }

        /// <summary>
        /// Gets the <see cref="LinkList"/> of the current page.
        /// </summary>
        /// <returns><see cref="LinkList"/> Returns the List of Links that is on the current page</returns>
        public LinkList Links
        {
            get
            {
                var _return = PtxPdf_Page_GetLinks(Handle);
                if (_return == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                return LinkList.CreateDynamicObject(_return);
            }
        }

        /// <summary>
        /// Gets the <see cref="WidgetList" /> of the  page.
        /// </summary>
        /// <returns> <see cref="WidgetList"/> Returns the list of widgets (form fields) that the current page has</returns>
        public WidgetList Widgets
        {
            get
            {
                var _return = PtxPdf_Page_GetWidgets(Handle);
                if (_return == IntPtr.Zero)
                    NativeBase.ThrowLastError();
                return WidgetList.CreateDynamicObject(_return);
            }
        }
        
        /// <summary>
        /// Gets or sets the metadata of this page. The getter returns null if the page has no metadata.
        /// </summary>
        public Metadata Metadata
        {
            get
            {
                var _return = PtxPdf_Page_GetMetadata(Handle);
                // A zero pointer can mean the page has no metadata; ThrowLastError(true) decides
                // whether it is an error, and a zero that gets past it is returned as null.
                if (_return == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);
                return _return == IntPtr.Zero ? null : Metadata.CreateDynamicObject(_return);
            }
            set
            {
                // A null value is passed on as a zero handle.
                if (!PtxPdf_Page_SetMetadata(this.Handle, value != null ? value.Handle : IntPtr.Zero))
                    NativeBase.ThrowLastError();
            }
        }
        /// <summary>
        /// Gets the page's label. The page label is used only for display purposes, for example as a 
        /// replacement for the physical page number. 
        /// </summary>
        public string PageLabel
        {
            get
            {
                // The first call passes no buffer and asks only for the size needed; zero from it
                // is treated as a failure, not as an empty label.
                var sizeNeeded = PtxPdf_Page_GetPageLabelW(Handle, null, UIntPtr.Zero);
                if (sizeNeeded == UIntPtr.Zero)
                    NativeBase.ThrowLastError();

                // The buffer gets exactly the reported size, and the second call fills it without
                // a check of its return value.
                var sb = new StringBuilder((int)sizeNeeded.ToUInt32());
                PtxPdf_Page_GetPageLabelW(Handle, sb, sizeNeeded);
                return sb.ToString();
            }
        }


        /// <summary>
        /// Creates a new page of the given size in the target document.
        /// </summary>
        /// <param name="targetDocument">
        /// The document in which the page is created.
        /// </param>
        /// <param name="size">
        /// The size of the new page.
        /// </param>
        /// <returns>
        /// The newly created page.
        /// </returns>
        public static Page Create(Document targetDocument, Size size)
        {
            // Checked before Init, so a null document never reaches the native library.
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            
            // Init runs before the first native call here, since a static method can run before
            // any wrapper object has been created.
            NativeBase.Init();

            // The size is passed by readonly reference, so the native side gets a pointer to the
            // caller's copy.
            var _return = PtxPdf_Page_Create(targetDocument.Handle, in size);
            if (_return == IntPtr.Zero)
                NativeBase.ThrowLastError();
            return CreateDynamicObject(_return);
        }

        /// <summary>
        /// Copies a page to the target document and returns the new copy.
        /// </summary>
        /// <param name="targetDocument">
        /// The document into which the page should be copied. Page and targetDocument might belong to the same
        /// document.
        /// </param>
        /// <param name="page">
        /// The page to copy to the target document.
        /// </param>
        /// <param name="options">
        /// The copy options, or null.
        /// </param>
        /// <returns>
        /// The copied page.
        /// </returns>
        public static Page Copy(Document targetDocument, Page page, PageCopyOptions options)
        {
            if (targetDocument == null)
                throw new ArgumentNullException(nameof(targetDocument));
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            // Init runs after the argument checks, so null arguments fail without touching the
            // native library.
            NativeBase.Init();

            // Null options become a zero handle. The target and the source page may belong to the
            // same document.
            var _return = PtxPdf_Page_Copy(targetDocument.Handle, page.Handle, options != null ? options.Handle : IntPtr.Zero);
            if (_return == IntPtr.Zero)
                NativeBase.ThrowLastError();
            return CreateDynamicObject(_return);
        }
        /// <summary>
        /// Sets the size of the page.
        /// </summary>
        /// <param name="rectangle">
        /// The new size, in default user space.
        /// </param>
        public void UpdateSize(Rectangle rectangle)
        {
            // The rectangle is passed by readonly reference and uses default user space units, the
            // same units as MediaBox.
            if (!PtxPdf_Page_UpdateSize(Handle, in rectangle))
                NativeBase.ThrowLastError();
        }
        /// <summary>
        /// Rotates the given page.
        /// </summary>
        /// <param name="rotate">
        /// The rotation to apply to the given page.
        /// </param>
        public void Rotate(Rotation rotate)
        {
            // A false result from the native side means the rotation could not be applied and
            // becomes an exception.
            if (!PtxPdf_Page_Rotate(Handle, rotate))
                NativeBase.ThrowLastError();
        }
        
        
    }
}

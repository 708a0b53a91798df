using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
using FormFieldCopyStrategy = TalvoDor.Toolbox.Pdf.Forms.FormFieldCopyStrategy;
using TalvoDor.Toolbox.Pdf.Forms;
using NamedDestinationCopyStrategy = TalvoDor.DocumentAssembly.NamedDestinationCopyStrategy;
using CopyStrategy = TalvoDor.DocumentAssembly.CopyStrategy;
using NameConflictResolution = TalvoDor.DocumentAssembly.NameConflictResolution;
using RemovalStrategy = TalvoDor.DocumentAssembly.RemovalStrategy;
using TalvoDor.Toolbox.Pdf.Navigation; 

namespace TalvoDor.Toolbox.Pdf
{
    /// <summary>
    /// Provides options and settings for copy and move operations.
    /// </summary>
    public class PageCopyOptions: NativeObject
    {
        /// <summary>
        ///  The strategy for dealing with links when copying or moving pages.
        /// </summary>
        ///
        public CopyStrategy Links
        {
            // The native getter returns Undefined only when the call failed, so Undefined is
            // treated as the error signal rather than as a value a caller could see. The same
            // pattern is used by every enum-typed getter in this class.
            get
            {                
                // Every property reads and writes straight through to the native object. Nothing
                // is cached here, so a value set through another wrapper of the same handle is
                // visible at once.
                var ret = PtxPdf_PageCopyOptions_GetLinks(base.Handle);
                // ThrowLastError is passed true only on getter paths. Setter and constructor
                // failures call it with no argument.
                if (ret == CopyStrategy.Undefined)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                // The native setter reports failure by returning false. The exception is then
                // built from the engine's last-error state, so no other native call may run
                // between the two.
                if (!PtxPdf_PageCopyOptions_SetLinks(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        ///  The strategy for dealing with form fields when copying or moving pages.
        /// </summary>
        ///
        public FormFieldCopyStrategy FormFields
        {
            // Uses the same Undefined-means-failure rule as Links, but with the form-field enum.
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetFormFields(base.Handle);
                if (ret == FormFieldCopyStrategy.Undefined )
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetFormFields(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        ///  The strategy for dealing with digitally signed signatures when
        /// copying pages that contain a digitally signed signature.
        /// </summary>
        public RemovalStrategy SignedSignatures
        {
            // This getter returns a RemovalStrategy, not a CopyStrategy, so its Undefined sentinel
            // comes from that enum.
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetSignedSignatures(base.Handle);
                if (ret == RemovalStrategy.Undefined)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetSignedSignatures(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// The strategy for dealing with unsigned signatures (form fields of type sigflag)
        /// when copying or moving pages.
        /// </summary>
        public CopyStrategy UnsignedSignatures
        {
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetUnsignedSignatures(base.Handle);
                if (ret == CopyStrategy.Undefined)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetUnsignedSignatures(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        ///  The strategy for dealing with annotations when copying or moving pages.
        /// </summary>        
        public CopyStrategy Annotations
        {
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetAnnotations(base.Handle);                
                if (ret == CopyStrategy.Undefined)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetAnnotations(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// A value indicating whether to copy outline items from the source document, i.e. if they are referenced
        /// from any of the pages to be copied.
        /// </summary>
        /// <remarks>Set this property to false in order to remove or suppress outline items from the output document
        /// if it is desired for any reason. Note that the output document will not have an Outlines entry in the
        /// document catalog in that case and no outline items will be present. Also, and only if the target document
        /// contains no pages yet, the viewer application determines whether the outlines panel should be shown when
        /// the initially opened page is displayed (see <see cref="ViewerOptions.PageMode"/> ).</remarks>
        public bool CopyOutlineItems
        {
            // For the bool options, a false result from the native getter is routed to
            // ThrowLastError(true). The value is returned only if that call does not throw.
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetCopyOutlineItems(base.Handle);
                if (!ret)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetCopyOutlineItems(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        ///  A value indicating whether to copy associated files from the source document.
        /// </summary>
        /// <remarks>File specifications are removed when no longer in use; for instance, when document parts that
        /// contained them are removed or copied without those file specifications.</remarks>
        public bool CopyAssociatedFiles
        {
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetCopyAssociatedFiles(base.Handle);
                if (!ret)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetCopyAssociatedFiles(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// A value indicating whether to copy the logical structure of
        /// the pages being copied.
        /// </summary>
        /// <remarks>
        /// This option applies to Tagged PDF documents only.
        /// </remarks>
        public bool CopyLogicalStructure
        {
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetCopyLogicalStructure(base.Handle);
                if (!ret)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetCopyLogicalStructure(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// The strategy for resolving name conflicts when copying and moving pages to a document that already
        /// has form fields with the same name.
        /// </summary>
        public NameConflictResolution FormFieldConflictResolution
        {
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetFormFieldConflictResolution(base.Handle);
                if (ret == NameConflictResolution.Undefined)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetFormFieldConflictResolution(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// The strategy for resolving name conflicts when copying and moving pages to a document that already
        /// has OCC entries with the same name.
        /// </summary>
        [Obsolete("Deprecated in Version 1.0. Setting this property has no effect. When copying pages from " +
                  "multiple documents, layers (optional content groups, OCG) are always merged. ")]
        public NameConflictResolution OcgConflictResolution
        {
            // The property is marked obsolete, but its getter and setter still call the native
            // engine and keep the usual error checks.
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetOcgConflictResolution(base.Handle);
                if (ret == NameConflictResolution.Undefined)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetOcgConflictResolution(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// The strategy for dealing with named destinations when copying or moving pages.
        /// </summary>
        public NamedDestinationCopyStrategy NamedDestinations
        {
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetNamedDestinations(base.Handle);
                if (ret == NamedDestinationCopyStrategy.Undefined)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetNamedDestinations(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// A value indicating whether resources of the source document should be optimized when copying or moving pages.
        /// </summary>
        public bool OptimizeResources
        {
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetOptimizeResources(base.Handle);
                if (!ret)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetOptimizeResources(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        /// A value indicating whether page content should not be copied (linearization only).
        /// </summary>
        /// <remarks>This option should only be use for the \"linearize part of document\" use case.</remarks>
        public bool DoNotCopyContent
        {
            get
            {
                var ret = PtxPdf_PageCopyOptions_GetDoNotCopyContent(base.Handle);
                if (!ret)
                    NativeBase.ThrowLastError(true);
                return ret;
            }
            set
            {
                if (!PtxPdf_PageCopyOptions_SetDoNotCopyContent(base.Handle, value))
                    NativeBase.ThrowLastError();
            }
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="PageCopyOptions"/> class.
        /// </summary>
        public PageCopyOptions()
            : this(NewHelper())
        {
        }

        /// <summary>
        /// This runs before the base constructor, so a zero handle from the engine throws here.
        /// Without this check, a wrapper around an invalid handle would be built.
        /// </summary>
        private static IntPtr NewHelper()
        {
            // The native constructor returns IntPtr.Zero when it fails.
            var ret = PtxPdf_PageCopyOptions_New();
            if (ret == IntPtr.Zero)
                NativeBase.ThrowLastError();
            return ret;
        }

        /// <summary>
        /// This wraps an existing native handle as it stands. It does no zero check, so callers
        /// must validate the handle first.
        /// </summary>
        internal PageCopyOptions(IntPtr handle)
            : base(handle)
        {            
        }
        
        /// <summary>
        /// The static constructor runs before any member of this type is first used. This makes
        /// sure the native library is initialized before the first P/Invoke from this class.
        /// </summary>
        static PageCopyOptions()
        {
            NativeBase.Init();
        }
                
        /// <summary>
        /// Wraps a handle returned by the engine. Callers in this code check it against IntPtr.Zero
        /// before calling this.
        /// </summary>
        internal static PageCopyOptions CreateDynamicObject(IntPtr  handle)
        {
            return new PageCopyOptions(handle);
        }

        /// <summary>
        /// Every import names the same native library and uses StdCall. Strings would marshal as
        /// UTF-16, and bool return values and parameters use the default 4-byte BOOL marshalling.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern CopyStrategy PtxPdf_PageCopyOptions_GetLinks(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetLinks(IntPtr handle, CopyStrategy links);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern FormFieldCopyStrategy PtxPdf_PageCopyOptions_GetFormFields(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetFormFields(IntPtr handle, FormFieldCopyStrategy formFields);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern RemovalStrategy PtxPdf_PageCopyOptions_GetSignedSignatures(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetSignedSignatures(IntPtr handle, RemovalStrategy signedSignatures);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern CopyStrategy PtxPdf_PageCopyOptions_GetUnsignedSignatures(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetUnsignedSignatures(IntPtr handle, CopyStrategy unsignedSignatures);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern CopyStrategy PtxPdf_PageCopyOptions_GetAnnotations(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetAnnotations(IntPtr handle, CopyStrategy annotations);

        /// <summary>
        /// Here a false return value means either "option off" or "failure", and the getter above
        /// cannot tell the two apart.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_GetCopyOutlineItems(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetCopyOutlineItems(IntPtr handle, bool copyOutlineItems);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_GetCopyAssociatedFiles(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetCopyAssociatedFiles(IntPtr handle, bool copyAssociatedFiles);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_GetCopyLogicalStructure(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetCopyLogicalStructure(IntPtr handle, bool copyLogicalStructure);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern NameConflictResolution PtxPdf_PageCopyOptions_GetFormFieldConflictResolution(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetFormFieldConflictResolution(IntPtr handle, NameConflictResolution formFieldConflictResolution);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern NameConflictResolution PtxPdf_PageCopyOptions_GetOcgConflictResolution(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetOcgConflictResolution(IntPtr handle, NameConflictResolution ocgConflictResolution);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern NamedDestinationCopyStrategy PtxPdf_PageCopyOptions_GetNamedDestinations(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetNamedDestinations(IntPtr handle, NamedDestinationCopyStrategy namedDestinations);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_GetOptimizeResources(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetOptimizeResources(IntPtr handle, bool optimizeResources);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_GetDoNotCopyContent(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern bool PtxPdf_PageCopyOptions_SetDoNotCopyContent(IntPtr handle, bool doNotCopyContent);

        /// <summary>
        /// Returns IntPtr.Zero on failure; NewHelper checks for this.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        static extern IntPtr PtxPdf_PageCopyOptions_New();
    }
}

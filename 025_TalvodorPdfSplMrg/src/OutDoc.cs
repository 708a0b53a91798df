/*
 * Wraps a native output-document object from the PdfSplMrgAPI library through P/Invoke, keeping
 * the native pointer in handle and forwarding it to every instance call. The static constructor
 * initializes the library once per AppDomain. If that first call throws, it adds a
 * pointer-size-specific subfolder to the process DLL search path and tries again. Instances own
 * their native object: the public constructor creates it, and Dispose or the finalizer destroys it
 * and zeroes handle. Members that take an InDoc pass its handle alongside this one. Native strings
 * come back as UTF-16 pointers, and a zero pointer becomes a null string.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace Talvodor.PdfSplMrg
{
    public class OutDoc : IDisposable
    {
        /// <summary>
        /// Native object pointer passed as the first argument of every instance call; zero means
        /// this instance holds no object, and internalDispose relies on that to skip destruction.
        /// </summary>
        internal IntPtr handle;

        /// <summary>
        /// Win32 AddDllDirectory; returns a nonzero cookie on success, which AddUnmanagedDllDir
        /// does not keep.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int AddDllDirectory(string newDir);

        /// <summary>
        /// Win32 SetDefaultDllDirectories; with LOAD_LIBRARY_SEARCH_DEFAULT_DIRS the default search
        /// covers the application folder, System32 and folders added through AddDllDirectory, for
        /// the whole process.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool SetDefaultDllDirectories(uint dirFlags);

        /// <summary>
        /// Matches the Win32 flag value of the same name.
        /// </summary>
        private const uint LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000;


        #region Import

        /// <summary>
        /// All imports below use StdCall and UTF-16 strings. The first call into PdfSplMrgAPI makes
        /// the runtime load the DLL, and a load failure throws, which the static constructor relies
        /// on.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgInitialize();

        /// <summary>
        /// Returned pointer becomes the handle of a new OutDoc.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgOutputCreateObject();

        /// <summary>
        /// Called only from internalDispose, and only with a nonzero handle.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputDestroyObject(IntPtr handle);

        /// <summary>
        /// Library-wide setting with no handle, so it is wrapped as a static method.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern Boolean PdfSplMrgSetLicenseKeyW(string licenseKey);

        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern Boolean PdfSplMrgGetLicenseIsValid();


        /// <summary>
        /// Returns a pointer to a UTF-16 string that ProductVersion copies without releasing it.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgGetProductVersionW();


        /// <summary>
        /// Entry points returning bool are marshalled as a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCreateInMemory(IntPtr handle);

        /// <summary>
        /// keyLength is int here, while the public wrapper takes Int16 and widens it.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCreateInMemory2W(IntPtr handle, string userPwd, string ownerPwd, Talvodor.Pdf.PDFPermission permissionFlags, int keyLength, string strF, string stmF);

        /// <summary>
        /// Returns a pointer to a PDFByteArray structure, or zero, which GetPdf checks before
        /// reading.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgOutputGetPdf(IntPtr handle);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCreateW(IntPtr handle, string fileName, string userPwd, string ownerPwd, Talvodor.Pdf.PDFPermission permissionFlags);

        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCreate2W(IntPtr handle, string fileName, string userPwd, string ownerPwd, Talvodor.Pdf.PDFPermission permissionFlags, int keyLength, string strF, string stmF);

        /// <summary>
        /// Descriptor passed by ref, so the native side receives the address of the caller's local
        /// struct.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCreateAsStreamW(IntPtr handle, ref Talvodor.Pdf.TPDFStreamDescriptor sdOutputStream, string userPwd, string ownerPwd, Talvodor.Pdf.PDFPermission permissionFlags);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputClose(IntPtr handle);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int PdfSplMrgOutputGetRotate(IntPtr handle);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetRotate(IntPtr handle, int rotate);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgOutputGetTitleW(IntPtr handle);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetTitleW(IntPtr handle, string title);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgOutputGetAuthorW(IntPtr handle);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetAuthorW(IntPtr handle, string author);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgOutputGetSubjectW(IntPtr handle);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetSubjectW(IntPtr handle, string subject);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgOutputGetKeywordsW(IntPtr handle);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetKeywordsW(IntPtr handle, string keywords);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgOutputGetInfoEntryW(IntPtr handle, string key);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetInfoEntryW(IntPtr handle, string key, string value);


        /// <summary>
        /// Takes both handles: this output document and the source InDoc.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyPages(IntPtr handle, IntPtr input, int firstPage, int lastPage);
        /// <summary>
        /// Same as PdfSplMrgOutputCopyPages, plus a PDFCopyOptions argument.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyPages2(IntPtr handle, IntPtr input, int firstPage, int lastPage, Talvodor.Pdf.PDFCopyOptions copyOption);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyMetadata(IntPtr handle, IntPtr input);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputSetXMPMetadataW(IntPtr handle, string fileName);
        /// <summary>
        /// Memory variant: a raw pointer plus byte count, filled by SetXMPMetadataMem from a pinned
        /// array.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputSetXMPMetadataMem(IntPtr handle, IntPtr ptr, UIntPtr length);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyViewerProperties(IntPtr handle, IntPtr input);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyOutputIntent(IntPtr handle, IntPtr input);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputAddOutlineItemW(IntPtr handle, string text, int pageNo,
                       float left, float bottom, float right, float top, float zoom, Talvodor.Pdf.PDFDestMode mode);
        /// <summary>
        /// Extends the 1W form with an outline level and an open flag.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputAddOutlineItem2W(IntPtr handle, string text, int pageNo,
                       float left, float bottom, float right, float top, float zoom, Talvodor.Pdf.PDFDestMode mode, int level, bool open);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyOutlineItems(IntPtr handle, IntPtr input, int firstPage, int lastPage, int level);
        /// <summary>
        /// Same as PdfSplMrgOutputCopyOutlineItems, plus a PDFCopyOptions argument.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyOutlineItems2(IntPtr handle, IntPtr input, int firstPage, int lastPage, int level, Talvodor.Pdf.PDFCopyOptions copyOption);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetOutputIntentW(IntPtr handle, string outputIntent);


        /// <summary>
        /// Getter/setter pairs below back the boolean properties, which hold no managed copy of the
        /// value.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetCopyOutlines(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetCopyOutlines(IntPtr handle, bool copyOutlines);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetCopyForms(IntPtr handle);

        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetCopyForms(IntPtr handle, bool copyForms);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetCopyLogicalStructure(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetCopyLogicalStructure(IntPtr handle, bool copyLogicalStructure);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetOptimizeResources(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetOptimizeResources(IntPtr handle, bool optimizeResources);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetFlattenAnnotations(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetFlattenAnnotations(IntPtr handle, bool flattenAnnotations);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetFlattenFormFields(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetFlattenFormFields(IntPtr handle, bool flattenFormFields);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetFlattenSigAppearances(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetFlattenSigAppearances(IntPtr handle, bool flattenSigAppearances);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetLinearize(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetLinearize(IntPtr handle, bool linearize);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetAutoLinearize(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetAutoLinearize(IntPtr handle, bool autoLinearize);

        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetRemoveNamedDests(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetRemoveNamedDests(IntPtr handle, bool removeNamedDests);

        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetMergeOptionalContent(IntPtr handle);

        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetMergeOptionalContent(IntPtr handle, bool mergeOptionalContent);


        /// <summary>
        /// Error state is read per handle, so each OutDoc reports its own last error.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern Talvodor.Pdf.PDFErrorCode PdfSplMrgOutputGetErrorCode(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern IntPtr PdfSplMrgOutputGetErrorMessageW(IntPtr handle);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyAttributes(IntPtr handle, IntPtr input);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetPageLayout(IntPtr handle, Talvodor.Pdf.PDFPageLayout pageLayout);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetPageMode(IntPtr handle, Talvodor.Pdf.PDFPageMode pageMode);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputSetOpenAction(IntPtr handle, int pageNo,
                       float left, float bottom, float right, float top, float zoom, Talvodor.Pdf.PDFDestMode mode);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetViewerPreferenceW(IntPtr handle, string key, string value);


        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyEmbeddedFiles(IntPtr handle, IntPtr input, bool all);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputGetCopyAssociatedFiles(IntPtr handle);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern void PdfSplMrgOutputSetCopyAssociatedFiles(IntPtr handle, bool copyAssociatedFiles);
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputAddEmbeddedFileW(IntPtr handle, string fileName, string name);
        /// <summary>
        /// modDate travels as a pointer to a PDFDate marshalled into unmanaged memory by
        /// AddAssociatedFile.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputAddAssociatedFileW(IntPtr handle, string fileName, string name,
                       int associate, string aFRelationship, string mimeType, string description, IntPtr modDate);


        /// <summary>
        /// Text argument is passed through unchanged from CopyOptionalContent.
        /// </summary>
        [DllImport("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern bool PdfSplMrgOutputCopyOptionalContentW(IntPtr handle, IntPtr input, string text);


        #endregion

        #region Constructor, Destructor
        /// <summary>
        /// Runs once before the first use of OutDoc. If the retry also throws, the exception
        /// escapes as a TypeInitializationException and OutDoc stays unusable for the rest of the
        /// AppDomain.
        /// </summary>
        static OutDoc()
        {
            // First attempt relies on the default DLL search order, for example the DLL sitting
            // next to the application.
            try
            {
                PdfSplMrgInitialize();
            }
            catch (System.Exception)
            {
                // Reached when the library could not be loaded or called. Extends the search path
                // to the platform subfolder before retrying.
                AddUnmanagedDllDir();

                // Retry is not guarded, so a second failure propagates out of the type
                // initializer.
                PdfSplMrgInitialize();
            }
        }
        /// <summary>
        /// Builds the expected path of PdfSplMrgAPI.dll in a win-x64 or win-x86 folder beside this
        /// assembly. Changes the process search path only if that file exists.
        /// </summary>
        private static void AddUnmanagedDllDir()
        {
            // Location gives the full path of this assembly file, and GetDirectoryName strips the
            // file name to leave its folder.
            string codeBaseDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Always replaced by one of the two branches below.
            string unmanagedPath = "";

            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. For an assembly in
            // folder D, a 64-bit process gives D\win-x64\PdfSplMrgAPI.dll.
            if (IntPtr.Size == 8)
            {
                // Assembly is 64bit, add unmanaged 64bit dll directory
                unmanagedPath = System.IO.Path.Combine(codeBaseDir, System.IO.Path.Combine("win-x64", "PdfSplMrgAPI.dll"));
            }
            else
            {
                // Assembly is 32bit, add unmanaged 32bit dll directory
                unmanagedPath = System.IO.Path.Combine(codeBaseDir, System.IO.Path.Combine("win-x86", "PdfSplMrgAPI.dll"));
            }
            // When the file is missing, the search path is left unchanged and the retry in the
            // static constructor fails as before.
            if (File.Exists(unmanagedPath))
            {
                // Must come before AddDllDirectory so that added folders join the default search.
                // It also switches the whole process to the restricted default search set.
                SetDefaultDllDirectories(LOAD_LIBRARY_SEARCH_DEFAULT_DIRS);
                // Adds the folder, not the DLL path, since the search list holds directories.
                AddDllDirectory(Path.GetDirectoryName(unmanagedPath));
            }
        }

        /// <summary>
        /// The new instance owns the created native object and should be disposed to destroy it.
        /// </summary>
        public OutDoc()
        {
            handle = PdfSplMrgOutputCreateObject();
        }

        /// <summary>
        /// Wraps a pointer created elsewhere in the assembly; this instance then destroys it on
        /// dispose, so the pointer must not be destroyed again by its creator.
        /// </summary>
        internal OutDoc(IntPtr paramHandle)
        {
            this.handle = paramHandle;
        }

        /// <summary>
        /// Safety net when Dispose was not called; runs on the finalizer thread and destroys the
        /// native object there.
        /// </summary>
        ~OutDoc()
        {
            internalDispose();
        }

        /// <summary>
        /// Safe to call more than once, because the first call zeroes handle and later calls skip
        /// destruction.
        /// </summary>
        public void Dispose()
        {
            internalDispose();
            // The native object is already gone, so the finalizer would have nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared by Dispose and the finalizer: destroys only a nonzero handle, then zeroes it.
        /// </summary>
        private void internalDispose()
        {
            if (handle != (IntPtr)0)
                PdfSplMrgOutputDestroyObject(handle);

            // Zeroing prevents a double destroy. Any member used after disposal passes a zero
            // handle to the native call.
            handle = (IntPtr)0;
        }
        #endregion

        #region Static Functions, Properties

        /// <summary>
        /// Static, so the key applies to the loaded library rather than to one document; the native
        /// result is returned unchanged.
        /// </summary>
        public static bool SetLicenseKey(string licenseKey)
        {
            return PdfSplMrgSetLicenseKeyW(licenseKey);
        }


        /// <summary>
        /// Queried from the native library on each read, with no caching.
        /// </summary>
        public static bool LicenseIsValid
        {
            get
            {
                return PdfSplMrgGetLicenseIsValid();
            }
        }

        /// <summary>
        /// Same native call as LicenseIsValid, kept as a method for older callers.
        /// </summary>
        [Obsolete("Use property LicenseIsValid.")]
        public static bool GetLicenseIsValid()
        {
            return PdfSplMrgGetLicenseIsValid();
        }

        /// <summary>
        /// Zero pointer maps to null. Otherwise PtrToStringUni copies the UTF-16 text up to its
        /// terminating null into a new managed string.
        /// </summary>
        public static string ProductVersion
        {
            get
            {
                IntPtr ptr = PdfSplMrgGetProductVersionW();
                if (ptr == (IntPtr)0)
                    return (String)null;

                return Marshal.PtrToStringUni(ptr);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the native success flag unchanged; there is no exception on failure.
        /// </summary>
        public bool CreateInMemory()
        {
            return PdfSplMrgOutputCreateInMemory(handle);
        }
        /// <summary>
        /// Int16 keyLength widens to int for the native call, so 128 arrives as 128. The two
        /// passwords and strF and stmF pass through as given.
        /// </summary>
        public bool CreateInMemory2(string userPwd, string ownerPwd, Talvodor.Pdf.PDFPermission permissionFlags, Int16 keyLength, string strF, string stmF)
        {
            return PdfSplMrgOutputCreateInMemory2W(handle, userPwd, ownerPwd, permissionFlags, keyLength, strF, stmF);
        }

        /// <summary>
        /// Copies the native PDF buffer into a new managed array. Returns null when there is no
        /// buffer, and never an empty array.
        /// </summary>
        public byte[] GetPdf()
        {
            IntPtr ptr = PdfSplMrgOutputGetPdf(handle);
            if (ptr == (IntPtr)0)
                return (byte[])null;

            // Reads a PDFByteArray (a data pointer and a size) from the returned pointer.
            Talvodor.Pdf.PDFByteArray array = (Talvodor.Pdf.PDFByteArray)Marshal.PtrToStructure(ptr, typeof(Talvodor.Pdf.PDFByteArray));
            // A missing data pointer and a zero size both give null, so callers must test for null
            // rather than for length 0.
            if ((array.data == (IntPtr)0) || (array.size == 0))
                return (byte[])null;

            // Array length comes from size, and size is cast to int for Marshal.Copy. For size
            // 2048, 2048 bytes are copied into a 2048-element array.
            byte[] arrayOut = new byte[array.size];
            Marshal.Copy(array.data, arrayOut, 0, (int)array.size);

            // Result is a managed copy and does not depend on the native buffer afterwards.
            return arrayOut;
        }

        /// <summary>
        /// Writes to a named file with the given passwords and permission flags; the result is the
        /// native success flag.
        /// </summary>
        public bool Create(string fileName, string userPwd, string ownerPwd, Talvodor.Pdf.PDFPermission permissionFlags)
        {
            return PdfSplMrgOutputCreateW(handle, fileName, userPwd, ownerPwd, permissionFlags);
        }
        /// <summary>
        /// Like Create, plus key length (widened from Int16) and the strF and stmF strings.
        /// </summary>
        public bool Create2(string fileName, string userPwd, string ownerPwd, Talvodor.Pdf.PDFPermission permissionFlags, Int16 keyLength, string strF, string stmF)
        {
            return PdfSplMrgOutputCreate2W(handle, fileName, userPwd, ownerPwd, permissionFlags, keyLength, strF, stmF);
        }
        public bool CreateAsStream(System.IO.Stream outputStream, string userPwd, string ownerPwd, Talvodor.Pdf.PDFPermission permissionFlags)
        {
            // Wraps the .NET stream in a descriptor structure the native side can use for output.
            Talvodor.Pdf.TPDFStreamDescriptor stmDscOutput = new Talvodor.Pdf.TPDFStreamDescriptor(outputStream);
            // Descriptor lives in this method's frame and is passed by reference for the duration
            // of the call.
            return PdfSplMrgOutputCreateAsStreamW(handle, ref stmDscOutput, userPwd, ownerPwd, permissionFlags);
        }

        public bool Close()
        {
            // Returns the native success flag; the native object stays alive until Dispose.
            return PdfSplMrgOutputClose(handle);
        }

        /// <summary>
        /// Native int narrowed to Int16 on read and widened back on write; values such as 90 or 270
        /// fit either way.
        /// </summary>
        public Int16 Rotate
        {
            get
            {
                return (Int16)PdfSplMrgOutputGetRotate(handle);
            }
            set
            {
                PdfSplMrgOutputSetRotate(handle, value);
            }
        }
        /// <summary>
        /// Getter turns a zero pointer into null and copies the UTF-16 text otherwise; setter
        /// passes the managed string as UTF-16. Author, Subject and Keywords below follow the same
        /// pattern.
        /// </summary>
        public string Title
        {
            get
            {
                IntPtr ptr = PdfSplMrgOutputGetTitleW(handle);
                if (ptr == (IntPtr)0)
                    return (String)null;

                return Marshal.PtrToStringUni(ptr);
            }
            set
            {
                PdfSplMrgOutputSetTitleW(handle, value);
            }
        }

        public string Author
        {
            get
            {
                IntPtr ptr = PdfSplMrgOutputGetAuthorW(handle);
                if (ptr == (IntPtr)0)
                    return (String)null;

                return Marshal.PtrToStringUni(ptr);
            }
            set
            {
                PdfSplMrgOutputSetAuthorW(handle, value);
            }
        }
        public string Subject
        {
            get
            {
                IntPtr ptr = PdfSplMrgOutputGetSubjectW(handle);
                if (ptr == (IntPtr)0)
                    return (String)null;

                return Marshal.PtrToStringUni(ptr);
            }
            set
            {
                PdfSplMrgOutputSetSubjectW(handle, value);
            }
        }
        public string Keywords
        {
            get
            {
                IntPtr ptr = PdfSplMrgOutputGetKeywordsW(handle);
                if (ptr == (IntPtr)0)
                    return (String)null;

                return Marshal.PtrToStringUni(ptr);
            }
            set
            {
                PdfSplMrgOutputSetKeywordsW(handle, value);
            }
        }

        /// <summary>
        /// Same null-pointer-to-null conversion as Title, but keyed by an arbitrary info entry
        /// name.
        /// </summary>
        public string GetInfoEntry(string key)
        {
            IntPtr ptr = PdfSplMrgOutputGetInfoEntryW(handle, key);
            if (ptr == (IntPtr)0)
                return (String)null;

            return Marshal.PtrToStringUni(ptr);
        }
        /// <summary>
        /// Key and value are both passed straight through as UTF-16 strings.
        /// </summary>
        public void SetInfoEntry(string key, string value)
        {
            PdfSplMrgOutputSetInfoEntryW(handle, key, value);
        }

        /// <summary>
        /// Kept for older callers; CopyPages2 adds a copy-options argument.
        /// </summary>
        [Obsolete("Deprecated in Version 4.7, replaced by CopyPages2().")]
        public bool CopyPages(Talvodor.PdfSplMrg.InDoc input, int firstPage, int lastPage)
        {
            // A null input throws NullReferenceException while reading input.handle, before any
            // native call.
            return PdfSplMrgOutputCopyPages(handle, input.handle, firstPage, lastPage);
        }

        /// <summary>
        /// firstPage, lastPage and copyOption go to the native side as given, with no range check
        /// here.
        /// </summary>
        public bool CopyPages2(Talvodor.PdfSplMrg.InDoc input, int firstPage, int lastPage, Talvodor.Pdf.PDFCopyOptions copyOption)
        {
            return PdfSplMrgOutputCopyPages2(handle, input.handle, firstPage, lastPage, copyOption);
        }

        /// <summary>
        /// Passes both handles; the native result is returned as is.
        /// </summary>
        public bool CopyMetadata(Talvodor.PdfSplMrg.InDoc input)
        {
            return PdfSplMrgOutputCopyMetadata(handle, input.handle);
        }


        /// <summary>
        /// Takes a file name; SetXMPMetadataMem takes the bytes directly.
        /// </summary>
        public bool SetXMPMetadata(string fileName)
        {
            return PdfSplMrgOutputSetXMPMetadataW(handle, fileName);
        }
        /// <summary>
        /// Pins the array so the GC cannot move it while the native call reads it through a raw
        /// pointer.
        /// </summary>
        public bool SetXMPMetadataMem(byte[] varMetadata)
        {
            // Byte count taken from the array, so a 3000-byte array passes length 3000; a null
            // array throws here, before pinning.
            UIntPtr length = new UIntPtr((uint)varMetadata.Length);

            GCHandle pinnedArray = GCHandle.Alloc(varMetadata, GCHandleType.Pinned);
            bool ret = PdfSplMrgOutputSetXMPMetadataMem(handle, pinnedArray.AddrOfPinnedObject(), length);
            // Unpinned right after the call, so the address is valid only while the native call
            // runs.
            pinnedArray.Free();

            return ret;
        }

        /// <summary>
        /// Copies viewer settings from the input document into this one.
        /// </summary>
        public bool CopyViewerProperties(Talvodor.PdfSplMrg.InDoc input)
        {
            return PdfSplMrgOutputCopyViewerProperties(handle, input.handle);
        }
        /// <summary>
        /// Copies the output intent of the input document into this one.
        /// </summary>
        public bool CopyOutputIntent(Talvodor.PdfSplMrg.InDoc input)
        {
            return PdfSplMrgOutputCopyOutputIntent(handle, input.handle);
        }


        /// <summary>
        /// Destination given by page number, a rectangle, zoom and mode, passed unchanged.
        /// </summary>
        public bool AddOutlineItem(string text, int pageNo,
                                    float left, float bottom, float right, float top, float zoom, Talvodor.Pdf.PDFDestMode mode)
        {
            return PdfSplMrgOutputAddOutlineItemW(handle, text, pageNo, left, bottom, right, top, zoom, mode);
        }
        /// <summary>
        /// Adds a nesting level (Int16 widened to int) and whether the item is shown open.
        /// </summary>
        public bool AddOutlineItem2(string text, int pageNo,
                       float left, float bottom, float right, float top, float zoom, Talvodor.Pdf.PDFDestMode mode, Int16 level, bool open)
        {
            return PdfSplMrgOutputAddOutlineItem2W(handle, text, pageNo, left, bottom, right, top, zoom, mode, level, open);
        }

        /// <summary>
        /// Kept for older callers; CopyOutlineItems2 adds copy options.
        /// </summary>
        [Obsolete("Deprecated in Version 4.7, replaced by CopyOutlineItems2().")]
        public bool CopyOutlineItems(Talvodor.PdfSplMrg.InDoc input, int firstPage, int lastPage, Int16 level)
        {
            // Int16 level widens to int for the native call.
            return PdfSplMrgOutputCopyOutlineItems(handle, input.handle, firstPage, lastPage, level);
        }
        /// <summary>
        /// Same as CopyOutlineItems, with an added PDFCopyOptions argument.
        /// </summary>
        public bool CopyOutlineItems2(Talvodor.PdfSplMrg.InDoc input, int firstPage, int lastPage, Int16 level, Talvodor.Pdf.PDFCopyOptions copyOption)
        {
            return PdfSplMrgOutputCopyOutlineItems2(handle, input.handle, firstPage, lastPage, level, copyOption);
        }


        /// <summary>
        /// Write-only: there is no native getter declared for the output intent.
        /// </summary>
        public string OutputIntent
        {
            set
            {
                PdfSplMrgOutputSetOutputIntentW(handle, value);
            }
        }

        /// <summary>
        /// Reads and writes the native flag directly; the attribute points callers to CopyPages2.
        /// </summary>
        [Obsolete("Deprecated in Version 4.7, replaced by CopyPages2().")]
        public bool CopyOutlines
        {
            get
            {
                return PdfSplMrgOutputGetCopyOutlines(handle);
            }
            set
            {
                PdfSplMrgOutputSetCopyOutlines(handle, value);
            }
        }

        /// <summary>
        /// Each boolean property here reads or writes the native setting on every access, so values
        /// set on one OutDoc do not affect another.
        /// </summary>
        public bool CopyForms
        {
            get
            {
                return PdfSplMrgOutputGetCopyForms(handle);
            }
            set
            {
                PdfSplMrgOutputSetCopyForms(handle, value);
            }
        }


        /// <summary>
        /// Forwards to the native logical-structure copy flag on this handle.
        /// </summary>
        public bool CopyLogicalStructure
        {
            get
            {
                return PdfSplMrgOutputGetCopyLogicalStructure(handle);
            }
            set
            {
                PdfSplMrgOutputSetCopyLogicalStructure(handle, value);
            }
        }

        /// <summary>
        /// Forwards to the native resource-optimization flag.
        /// </summary>
        public bool OptimizeResources
        {
            get
            {
                return PdfSplMrgOutputGetOptimizeResources(handle);
            }
            set
            {
                PdfSplMrgOutputSetOptimizeResources(handle, value);
            }
        }

        /// <summary>
        /// Forwards to the native annotation-flattening flag.
        /// </summary>
        public bool FlattenAnnotations
        {
            get
            {
                return PdfSplMrgOutputGetFlattenAnnotations(handle);
            }
            set
            {
                PdfSplMrgOutputSetFlattenAnnotations(handle, value);
            }
        }


        /// <summary>
        /// Forwards to the native form-field-flattening flag.
        /// </summary>
        public bool FlattenFormFields
        {
            get
            {
                return PdfSplMrgOutputGetFlattenFormFields(handle);
            }
            set
            {
                PdfSplMrgOutputSetFlattenFormFields(handle, value);
            }
        }


        /// <summary>
        /// Forwards to the native signature-appearance-flattening flag.
        /// </summary>
        public bool FlattenSigAppearances
        {
            get
            {
                return PdfSplMrgOutputGetFlattenSigAppearances(handle);
            }
            set
            {
                PdfSplMrgOutputSetFlattenSigAppearances(handle, value);
            }
        }


        /// <summary>
        /// Forwards to the native linearize flag; AutoLinearize below is a separate native setting.
        /// </summary>
        public bool Linearize
        {
            get
            {
                return PdfSplMrgOutputGetLinearize(handle);
            }
            set
            {
                PdfSplMrgOutputSetLinearize(handle, value);
            }
        }


        /// <summary>
        /// Stored separately from Linearize on the native side.
        /// </summary>
        public bool AutoLinearize
        {
            get
            {
                return PdfSplMrgOutputGetAutoLinearize(handle);
            }
            set
            {
                PdfSplMrgOutputSetAutoLinearize(handle, value);
            }
        }

        /// <summary>
        /// Forwards to the native named-destination removal flag.
        /// </summary>
        public bool RemoveNamedDests
        {
            get
            {
                return PdfSplMrgOutputGetRemoveNamedDests(handle);
            }
            set
            {
                PdfSplMrgOutputSetRemoveNamedDests(handle, value);
            }
        }

        /// <summary>
        /// Forwards to the native optional-content merge flag.
        /// </summary>
        public bool MergeOptionalContent
        {
            get
            {
                return PdfSplMrgOutputGetMergeOptionalContent(handle);
            }
            set
            {
                PdfSplMrgOutputSetMergeOptionalContent(handle, value);
            }
        }


        /// <summary>
        /// Read straight from the native object; it reflects whatever the native side last recorded
        /// for this handle.
        /// </summary>
        public Talvodor.Pdf.PDFErrorCode ErrorCode
        {
            get
            {
                return PdfSplMrgOutputGetErrorCode(handle);
            }
        }
        /// <summary>
        /// Zero pointer maps to null, so a missing message is null rather than an empty string.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                IntPtr ptr = PdfSplMrgOutputGetErrorMessageW(handle);
                if (ptr == (IntPtr)0)
                    return (String)null;

                return Marshal.PtrToStringUni(ptr);
            }
        }


        /// <summary>
        /// Copies attributes from the input document; a null input throws before the native call.
        /// </summary>
        public bool CopyAttributes(Talvodor.PdfSplMrg.InDoc input)
        {
            return PdfSplMrgOutputCopyAttributes(handle, input.handle);
        }


        /// <summary>
        /// Write-only, like PageMode, since no native getters are declared for either.
        /// </summary>
        public Talvodor.Pdf.PDFPageLayout PageLayout
        {
            set
            {
                PdfSplMrgOutputSetPageLayout(handle, value);
            }
        }
        public Talvodor.Pdf.PDFPageMode PageMode
        {
            set
            {
                PdfSplMrgOutputSetPageMode(handle, value);
            }
        }
        /// <summary>
        /// Destination parameters match AddOutlineItem, without outline text.
        /// </summary>
        public bool SetOpenAction(int pageNo, float left, float bottom, float right, float top, float zoom, Talvodor.Pdf.PDFDestMode mode)
        {
            return PdfSplMrgOutputSetOpenAction(handle, pageNo, left, bottom, right, top, zoom, mode);
        }
        /// <summary>
        /// Key and value pass straight through as strings.
        /// </summary>
        public void SetViewerPreference(string key, string value)
        {
            PdfSplMrgOutputSetViewerPreferenceW(handle, key, value);
        }


        /// <summary>
        /// all is forwarded unchanged to choose which embedded files the native side copies.
        /// </summary>
        public bool CopyEmbeddedFiles(Talvodor.PdfSplMrg.InDoc input, bool all)
        {
            return PdfSplMrgOutputCopyEmbeddedFiles(handle, input.handle, all);
        }
        /// <summary>
        /// Forwards to the native associated-file copy flag.
        /// </summary>
        public bool CopyAssociatedFiles
        {
            get
            {
                return PdfSplMrgOutputGetCopyAssociatedFiles(handle);
            }
            set
            {
                PdfSplMrgOutputSetCopyAssociatedFiles(handle, value);
            }
        }

        /// <summary>
        /// Embeds the named file under the given name; returns the native result.
        /// </summary>
        public bool AddEmbeddedFile(string fileName, string name)
        {
            return PdfSplMrgOutputAddEmbeddedFileW(handle, fileName, name);
        }
        /// <summary>
        /// Marshals modDate into a newly allocated unmanaged block, passes its address, then frees
        /// it.
        /// </summary>
        public bool AddAssociatedFile(string fileName, string name,
                       int associate, string aFRelationship, string mimeType, string description, Talvodor.Pdf.PDFDate modDate)
        {
            // Block size comes from Marshal.SizeOf of the PDFDate value, so it matches the
            // marshalled layout.
            IntPtr modDateMarshalled = Marshal.AllocHGlobal(Marshal.SizeOf(modDate));
            // false because the block is fresh and holds no earlier structure to release.
            Marshal.StructureToPtr(modDate, modDateMarshalled, false);
            bool ret = PdfSplMrgOutputAddAssociatedFileW(handle, fileName, name, associate, aFRelationship, mimeType, description, modDateMarshalled);
            // Freed after the call, so the pointer is valid only during the native call.
            Marshal.FreeHGlobal(modDateMarshalled);
            return ret;
        }


        /// <summary>
        /// Forwards both handles and the text to the native call; a null input throws first.
        /// </summary>
        public bool CopyOptionalContent(Talvodor.PdfSplMrg.InDoc input, string text)
        {
            return PdfSplMrgOutputCopyOptionalContentW(handle, input.handle, text);
        }

        #endregion

    }
}

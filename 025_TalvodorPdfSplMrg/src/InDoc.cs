using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using Talvodor.Pdf;

namespace Talvodor.PdfSplMrg {

/// <summary>
/// <para>Represents a single document input file.</para>
/// </summary>
public class InDoc : IDisposable
{
  internal IntPtr handle;

  const uint LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 4096u;

  [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
  private static extern int AddDllDirectory(string newDir);

  [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
  [return: MarshalAs(UnmanagedType.Bool)]
  [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
  private static extern bool SetDefaultDllDirectories(uint dirFlags);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern void PdfSplMrgInitialize();

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern IntPtr PdfSplMrgInputCreateObject();

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern void PdfSplMrgInputDestroyObject(IntPtr handle);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern bool PdfSplMrgInputOpenW(IntPtr handle, string fileName, string password);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern bool PdfSplMrgInputOpenMemW(IntPtr handle, IntPtr ptr, UIntPtr length, string password);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern bool PdfSplMrgInputOpenStreamW(IntPtr handle, ref TPDFStreamDescriptor sdInputStream, string password);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern bool PdfSplMrgInputClose(IntPtr handle);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern int PdfSplMrgInputGetPageCount(IntPtr handle);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern int PdfSplMrgInputGetPageNo(IntPtr handle);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern void PdfSplMrgInputSetPageNo(IntPtr handle, int pageNo);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern int PdfSplMrgInputGetRotate(IntPtr handle);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern int PdfSplMrgInputGetCropBox2(IntPtr handle, ref PDFRect CropBox);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern int PdfSplMrgInputGetMediaBox2(IntPtr handle, ref PDFRect MediaBox);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern PDFErrorCode PdfSplMrgInputGetErrorCode(IntPtr handle);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern IntPtr PdfSplMrgInputGetErrorMessageW(IntPtr handle);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern IntPtr PdfSplMrgInputGetInfoEntryW(IntPtr handle, string key);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern bool PdfSplMrgInputGetXMPMetadataW(IntPtr handle,
    string fileName);

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [DllImport ("PdfSplMrgAPI", CallingConvention = CallingConvention.StdCall,
              CharSet = CharSet.Unicode)]
  private static extern IntPtr PdfSplMrgInputGetXMPMetadataMem(IntPtr handle);


  /// <summary>
  /// The first call into the native library triggers its load; if it cannot be found on the default
  /// search path the call throws, so the static constructor registers the architecture-specific
  /// folder and retries once. A second failure propagates as a type initialization error and the
  /// class stays unusable.
  /// </summary>
  static InDoc()
  {
    try
    {
      PdfSplMrgInitialize();
    }
    catch(Exception)
    {
      AddUnmanagedDllDir();
      PdfSplMrgInitialize();
    }
  }


  /// <summary>
  /// Picks win-x64 or win-x86 next to this assembly by pointer size, so a 64-bit process never
  /// loads the 32-bit engine. The search path is only changed when that file exists.
  /// </summary>
  private static void AddUnmanagedDllDir() {
    string executingDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    string dllPath = "";
    if(8 == IntPtr.Size) {
      dllPath = Path.Combine(executingDir, Path.Combine("win-x64", "PdfSplMrgAPI.dll"));
    } else {
      dllPath = Path.Combine(executingDir, Path.Combine("win-x86", "PdfSplMrgAPI.dll"));
    }
    if(File.Exists(dllPath)) {
      // AddDllDirectory only affects loads that honour the default search directories, so the
      // default must be switched first; reversing these two calls leaves the new folder ignored.
      SetDefaultDllDirectories(LOAD_LIBRARY_SEARCH_DEFAULT_DIRS);
      AddDllDirectory(Path.GetDirectoryName(dllPath));
    }
  }


  public InDoc()
  {
    handle = PdfSplMrgInputCreateObject();
  }


  /// <summary>
  /// Wraps a handle created elsewhere; this instance then owns it and destroys it on dispose.
  /// </summary>
  internal InDoc(IntPtr paramHandle)
  {
    handle = paramHandle;
  }


  ~InDoc()
  {
    internalDispose();
  }


  public void Dispose()
  {
    internalDispose();
    // The native object is already gone, so the finalizer must not run again.
    GC.SuppressFinalize(this);
  }


  /// <summary>
  /// Shared by Dispose and the finalizer. Zeroing the handle makes a second call a no-op, so the
  /// native object is destroyed at most once.
  /// </summary>
  private void internalDispose() {
    if(handle != IntPtr.Zero)
    {
      PdfSplMrgInputDestroyObject(handle);
    }
    handle = IntPtr.Zero;
  }


  /// <summary>
  /// This opens a file.
  /// </summary>
  /// <param name="fileName">File name.</param>
  /// <param name="password">Password for the document or null if
  /// document is not password protected.</param>
  public bool Open(string fileName, string password)
  {
    return PdfSplMrgInputOpenW(handle, fileName, password);
  }


  /// <summary>
  /// This opens an in memory PDF file.
  /// </summary>
  /// <param name="varMem">The content of the file to process.</param>
  /// <param name="password">Password for the document or null if
  /// document is not password protected.</param>
  public bool OpenMem(byte[] varMem, string password)
  {
    // The length passes through uint, so on 64-bit it cannot express more than 4 GB; a managed
    // byte array stays below that, so the value is exact.
    UIntPtr memSizeVarMem = new UIntPtr((uint)((long)varMem.Length));
    // Pinning keeps the garbage collector from moving the array while the engine reads it. The
    // handle is freed right after the call, so the engine must not keep the pointer once it
    // returns; a throw in the call would leave the array pinned.
    GCHandle pinnedGCVarMem = GCHandle.Alloc(varMem, GCHandleType.Pinned);
    bool result = PdfSplMrgInputOpenMemW(handle, pinnedGCVarMem.AddrOfPinnedObject(), memSizeVarMem, password);
    pinnedGCVarMem.Free();
    return result;
  }


  /// <summary>
  /// This opens a stream of PDF data.
  /// </summary>
  /// <param name="inputStream">PDF data.</param>
  /// <param name="password">Password for the document or null if
  /// document is not password protected.</param>
  public bool OpenStream(Stream inputStream, string password)
  {
    // The descriptor wraps the managed stream for the engine; the stream should stay open and
    // readable while the document is in use.
    TPDFStreamDescriptor sdInputStream;
    sdInputStream = new TPDFStreamDescriptor(inputStream);
    return PdfSplMrgInputOpenStreamW(handle, ref sdInputStream, password);
  }


  /// <summary>
  /// This closes the document. You only need to call this function to
  /// close a document prematurely.
  /// </summary>
  public bool Close()
  {
    return PdfSplMrgInputClose(handle);
  }

  /// <summary>
  /// This retrieves the count of pages in the document.
  /// </summary>
  /// <value>The number of pages in the document.</value>
  public int PageCount {
    get {
      return PdfSplMrgInputGetPageCount(handle);
    }
  }


  /// <summary>
  /// This returns the current page number for the document.
  /// On opening a document the current page number will be
  /// set to 1.
  /// </summary>
  /// <value>The current page number for the document.</value>
  public int PageNo {
    get {
      return PdfSplMrgInputGetPageNo(handle);
    }
    set {
      // The value is passed unchecked; range handling is up to the engine, and CropBox, MediaBox
      // and Rotate then read this page.
      PdfSplMrgInputSetPageNo(handle, value);
    }
  }


  /// <summary>
  /// This retrieves the current page's rotation value in degrees.
  ///
  /// The return value is a multiple of 90 (e.g., 0, 90, 180, 270).
  /// </summary>
  /// <value>The current page's rotation value in degrees.</value>
  public short Rotate {
    get {
      // The engine returns an int; narrowing to short keeps multiples of 90 unchanged.
      return (short)PdfSplMrgInputGetRotate(handle);
    }
  }


  /// <summary>
  /// This retrieves the CropBox of the current page.
  /// </summary>
  /// <value>The CropBox of the current page.</value>
  public PDFRect CropBox {
    get {
      PDFRect CropBox;
      // The rectangle starts zeroed, so if the engine fills nothing the caller receives an
      // all-zero box; the int result of the call is not checked.
      CropBox = new PDFRect();
      PdfSplMrgInputGetCropBox2(handle, ref CropBox);
      return CropBox;
    }
  }


  /// <summary>
  /// This retrieves the MediaBox of the current page
  /// </summary>
  /// <value>The MediaBox of the current page.</value>
  public PDFRect MediaBox {
    get {
      PDFRect MediaBox;
      MediaBox = new PDFRect();
      PdfSplMrgInputGetMediaBox2(handle, ref MediaBox);
      return MediaBox;
    }
  }


  /// <summary>
  /// This retrieves the error code.
  /// </summary>
  /// <value>The error code of the document or 0 for no error.</value>
  public PDFErrorCode ErrorCode {
    get {
      return PdfSplMrgInputGetErrorCode(handle);
    }
  }


  /// <summary>
  /// This retrieves the error message.
  /// </summary>
  /// <value>The error message for the document or null for no error.</value>
  public string ErrorMessage {
    get {
      IntPtr hString;
      // The returned pointer belongs to the engine, so the text is copied into a managed string
      // and the pointer is never freed here.
      hString = PdfSplMrgInputGetErrorMessageW(handle);
      if (hString == IntPtr.Zero)
        return null;
      return Marshal.PtrToStringUni(hString);
    }
  }


  /// <summary>
  /// This retrieves an info entry.
  /// </summary>
  /// <value>The entry of the document info dictionary
  /// with the given key or null if not available.</value>
  public string GetInfoEntry(string key)
  {
    IntPtr hString;
    // As with the error message, the engine keeps ownership of the string; a zero pointer means
    // the key is not present.
    hString = PdfSplMrgInputGetInfoEntryW(handle, key);
    if (hString == IntPtr.Zero)
      return null;
    return Marshal.PtrToStringUni(hString);
  }


  /// <summary>
  /// This writes the XMP metadata stream to a file.
  /// </summary>
  /// <param name="fileName">The file to write the data.</param>
  /// <value>The result of the operation (true for success).</value>
  public bool GetXMPMetadata(string fileName)
  {
    return PdfSplMrgInputGetXMPMetadataW(handle, fileName);
  }


  /// <summary>
  /// This reads the XMP metadata stream to an array.
  /// </summary>
  /// <value>The XMP metadata stream or null if not available.</value>
  public byte[] GetXMPMetadataMem()
  {
    // The engine owns the returned structure and its buffer; the bytes are copied out so the
    // result stays valid after later calls.
    IntPtr pByteArray = PdfSplMrgInputGetXMPMetadataMem(handle);
    if (pByteArray == IntPtr.Zero)
      return null;
    PDFByteArray byteArray = (PDFByteArray)Marshal.PtrToStructure(
      pByteArray, typeof(PDFByteArray));
    // An empty or absent buffer is reported as null, the same as no metadata at all.
    if (byteArray.data == IntPtr.Zero || byteArray.size == 0)
      return null;
    byte[] result = new byte[byteArray.size];
    // size is cast to int for Marshal.Copy; the array allocation above already requires it to fit.
    Marshal.Copy(byteArray.data, result, 0, (int)byteArray.size);
    return result;
  }
}

}

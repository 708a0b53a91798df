namespace TalvoDor.Toolbox.Pdf
{
  using TalvoDor.Toolbox.Internal;
  using System;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Text;
  using Permission = TalvoDor.Pdf.Permission;
  using Conformance = TalvoDor.Pdf.Conformance;

  /// <summary>
  /// A class representing a PDF document.
  /// </summary>
  public class Document :
         NativeObject,
         IDisposable
  {
    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetLanguageW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern UIntPtr PtxPdf_Document_GetLanguageW(IntPtr handle, StringBuilder languageBuffer, UIntPtr languageSize);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_SetLanguageW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Document_SetLanguageW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string language);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetOptionalContentGroups", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetOptionalContentGroups(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetConformance", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern int PtxPdf_Document_GetConformance(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetMetadata", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetMetadata(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_SetMetadata", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Document_SetMetadata(IntPtr handle, IntPtr metadata);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetPages", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetPages(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetOutputIntent", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetOutputIntent(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_SetOutputIntent", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Document_SetOutputIntent(IntPtr handle, IntPtr outputIntent);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetFormFields", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetFormFields(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetSignatureFields", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetSignatureFields(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetPlainEmbeddedFiles", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetPlainEmbeddedFiles(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetAssociatedFiles", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetAssociatedFiles(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetAllEmbeddedFiles", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetAllEmbeddedFiles(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetOutline", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetOutline(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetOpenDestination", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetOpenDestination(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_SetOpenDestination", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Document_SetOpenDestination(IntPtr handle, IntPtr openDestination);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetPermissions", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Document_GetPermissions(IntPtr handle, ref Permission retNullable);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_GetViewerSettings", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_GetViewerSettings(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_SetViewerSettings", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Document_SetViewerSettings(IntPtr handle, IntPtr viewerSettings);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_IsLinearized", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Document_IsLinearized(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_OpenW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_OpenW(in NativeStreamDescriptor stream, [MarshalAs(UnmanagedType.LPWStr)] string password);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_OpenWithFdfW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_OpenWithFdfW(in NativeStreamDescriptor pdfStream, in NativeStreamDescriptor fdfStream, [MarshalAs(UnmanagedType.LPWStr)] string password);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_Create", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_Create(in NativeStreamDescriptor stream, int[] conformance, IntPtr encryption);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_CreateWithFdf", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Document_CreateWithFdf(in NativeStreamDescriptor pdfStream, in NativeStreamDescriptor fdfStream, int[] conformance, IntPtr encryption);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Document_Close", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Document_Close(IntPtr handle);

    internal Document(IntPtr handle)
      : base(handle)
    {
    }

    // A non-virtual helper method which is called by dynamic object creators. It
    // can be used to construct an instance of the most-derived class even in the
    // constructor of a base class, which may be needed by factory methods.
    internal static Document CreateDynamicObject(IntPtr handle)
    {
      return new Document(handle);
    }

    /// <summary>
    /// Gets or sets the document language using RFC 3066 language identifiers. A valid value must be set in
    /// order for the document to be valid.
    /// </summary>
    public string Language
    {
      get
      {
        // Calling with a null buffer and zero size only asks for the required buffer length, so
        // the string is fetched in two native calls.
        var size = PtxPdf_Document_GetLanguageW(Handle, null, UIntPtr.Zero);

        // A zero size means either an error or no language set; ThrowLastError(true) is expected
        // to throw only for a real error, and the getter returns null otherwise.
        if (size == UIntPtr.Zero)
        {
          NativeBase.ThrowLastError(true);

          return null;
        }

        // The StringBuilder capacity comes from the size the first call reported, so the second
        // call can fill it. A size above int.MaxValue would wrap when cast, though the call first
        // converts through ToUInt32.
        var langBuffer = new StringBuilder((int)size.ToUInt32());

        // The buffer is sized from the earlier call; if the language changed between the two
        // calls, the second result could be cut short to that capacity.
        PtxPdf_Document_GetLanguageW(Handle, langBuffer, size);

        return langBuffer.ToString();
      }
      set
      {
        // A null value is passed straight through to the native setter, which decides whether null
        // clears the language or counts as an error.
        if (!PtxPdf_Document_SetLanguageW(Handle, value))
        {
          NativeBase.ThrowLastError(false);
        }
      }
    }

    /// <summary>
    /// Gets the dictionary of optional content groups declared in the document.
    /// </summary>
    public OptionalContentGroupList OptionalContentGroups
    {
      get
      {
        var ret = PtxPdf_Document_GetOptionalContentGroups(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return OptionalContentGroupList.CreateDynamicObject(ret);
      }
    }

    /// <summary>
    /// Gets the conformance levels of the document.
    /// </summary>
    public Conformance Conformance
    {
      get
      {
        // The conformance travels as the int code of TalvoDor.Pdf.Conformance.
        var ret = PtxPdf_Document_GetConformance(Handle);

        // 0 (no conformance) is the native failure signal here, so a document reporting 0 throws
        // only if an error is actually pending.
        if (ret == 0)
        {
          NativeBase.ThrowLastError(true);
        }

        return new Conformance(ret);
      }
    }

    /// <summary>
    /// Gets or sets the metadata of the document.
    /// </summary>
    /// <remarks>
    /// If a document is password-protected, getting and setting its metadata requires the user
    /// password and the .<!---->
    /// <see cref="Permission"/>.<!---->
    /// <see cref="Permission.ExtractContent"/>
    /// user permission.
    /// </remarks>
    public Metadata Metadata
    {
      get
      {
        var ret = PtxPdf_Document_GetMetadata(Handle);
        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return Metadata.CreateDynamicObject(ret);
      }
      set
      {
        // Unlike OutputIntent and OpenDestination, metadata cannot be cleared, so null is rejected
        // before any native call.
        if (value == null)
        {
          throw new ArgumentNullException(nameof(value));
        }

        if (!PtxPdf_Document_SetMetadata(Handle, value.Handle))
        {
          NativeBase.ThrowLastError(false);
        }
      }
    }

    /// <summary>
    /// Gets the pages of the document.
    /// </summary>
    public PageList Pages
    {
      get
      {
        var ret = PtxPdf_Document_GetPages(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return PageList.CreateDynamicObject(ret);
      }
    }

    /// <summary>
    /// Gets or sets the output intent specifying the output rendering color space. It is
    /// recommended if not required to create and output an .<!---->
    /// <see cref="Content.IccBasedColorSpace"/>.
    /// </summary>
    public Content.IccBasedColorSpace OutputIntent
    {
      get
      {
        var ret = PtxPdf_Document_GetOutputIntent(Handle);

        if (ret == IntPtr.Zero)
        {
          // A zero handle can mean either that no output intent is set or that the call failed.
          // ThrowLastError(true) throws only for a real error; otherwise the code falls through
          // and returns null.
          NativeBase.ThrowLastError(true);
        }

        if (ret != IntPtr.Zero)
        {
          return Content.IccBasedColorSpace.CreateDynamicObject(ret);
        }
        else
        {
          return null;
        }
      }
      set
      {
        // Passing IntPtr.Zero for a null value lets the native side remove the output intent
        // rather than rejecting the call.
        if (!PtxPdf_Document_SetOutputIntent(Handle, value != null
            ? value.Handle
            : IntPtr.Zero))
        {
          NativeBase.ThrowLastError(false);
        }
      }
    }

    /// <summary>
    /// Gets the field nodes for the document AcroForm.
    /// </summary>
    public Forms.FieldNodeMap FormFields
    {
      get
      {
        var ret = PtxPdf_Document_GetFormFields(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return Forms.FieldNodeMap.CreateDynamicObject(ret);
      }
    }

    /// <summary>
    /// Gets the signature fields for the document AcroForm.
    /// </summary>
    public Forms.SignatureFieldList SignatureFields
    {
      get
      {
        var ret = PtxPdf_Document_GetSignatureFields(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return Forms.SignatureFieldList.CreateDynamicObject(ret);
      }
    }

    /// <summary>
    /// Gets the plain embedded files of a document.
    /// </summary>
    /// <remarks>
    /// Accessing embedded files requires the user password and the .<!---->
    /// <see cref="Permission"/>.<!---->
    /// <see cref="Permission.ExtractContent"/>
    /// user permission for password-protected documents.
    /// </remarks>
    public FileReferenceList PlainEmbeddedFiles
    {
      get
      {
        var ret = PtxPdf_Document_GetPlainEmbeddedFiles(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return FileReferenceList.CreateDynamicObject(ret);
      }
    }

    /// <summary>
    /// Gets the associated files of a document.
    /// </summary>
    /// <remarks>
    /// Accessing embedded files requires the user password and the .<!---->
    /// <see cref="Permission"/>.<!---->
    /// <see cref="Permission.ExtractContent"/>
    /// user permission for password-protected documents.
    /// </remarks>
    public FileReferenceList AssociatedFiles
    {
      get
      {
        var ret = PtxPdf_Document_GetAssociatedFiles(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return FileReferenceList.CreateDynamicObject(ret);
      }
    }

    /// <summary>
    /// Gets all embedded files from a document, both plain embedded files and associated files with file
    /// system relationship defined.
    /// </summary>
    /// <remarks>
    /// Accessing embedded files requires the user password and the .<!---->
    /// <see cref="Permission"/>.<!---->
    /// <see cref="Permission.ExtractContent"/>
    /// user permission for password-protected documents.
    /// </remarks>
    public FileReferenceList AllEmbeddedFiles
    {
      get
      {
        var ret = PtxPdf_Document_GetAllEmbeddedFiles(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return FileReferenceList.CreateDynamicObject(ret);
      }
    }

    /// <summary>
    /// Gets the outline structure of a document.
    /// </summary>
    public Navigation.OutlineItemList Outline
    {
      get
      {
        var ret = PtxPdf_Document_GetOutline(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return Navigation.OutlineItemList.CreateDynamicObject(ret);
      }
    }

    /// <summary>
    /// Gets or sets the open destination of the document, which is the destination navigated to when the document
    /// is opened. If no open destination is defined, <c>null</c> is returned.
    /// </summary>
    public Navigation.Destination OpenDestination
    {
      get
      {
        var ret = PtxPdf_Document_GetOpenDestination(Handle);

        if (ret == IntPtr.Zero)
        {
          // A zero handle here can mean either no open destination or a failure; only a pending
          // error throws, matching the documented null result.
          NativeBase.ThrowLastError(true);
        }

        if (ret != IntPtr.Zero)
        {
          return Navigation.Destination.CreateDynamicObject(ret);
        }
        else
        {
          return null;
        }
      }
      set
      {
        // A null destination is passed as IntPtr.Zero so the open destination can be cleared.
        if (!PtxPdf_Document_SetOpenDestination(Handle, value != null
            ? value.Handle
            : IntPtr.Zero))
        {
          NativeBase.ThrowLastError(false);
        }
      }
    }

    /// <summary>
    /// Gets the user access permissions of the document.
    /// </summary>
    public Permission? Permissions
    {
      get
      {
        // The native call fills perms only on success; a false return with no pending error means
        // the document has no permissions, which is reported as null rather than None.
        var perms = Permission.None;
        if (!PtxPdf_Document_GetPermissions(Handle, ref perms))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }
        return perms;
      }
    }

    /// <summary>
    /// Gets or sets the viewer preferences of the document.
    /// </summary>
    public Navigation.ViewerSettings ViewerSettings
    {
      get
      {
        var ret = PtxPdf_Document_GetViewerSettings(Handle);

        if (ret == IntPtr.Zero)
        {
          NativeBase.ThrowLastError(false);
        }

        return Navigation.ViewerSettings.CreateDynamicObject(ret);
      }
      set
      {
        // Viewer settings cannot be cleared, so null is rejected here instead of being forwarded
        // as a zero handle.
        if (value == null)
        {
          throw new ArgumentNullException(nameof(value));
        }

        if (!PtxPdf_Document_SetViewerSettings(Handle, value.Handle))
        {
          NativeBase.ThrowLastError(false);
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether the document is linearized for fast web view. Once a document is
    /// linearized, it remains linearized regardless of how it is manipulated.
    /// </summary>
    public bool IsLinearized
    {
      get
      {
        var ret = PtxPdf_Document_IsLinearized(Handle);
        // A false result is also the native failure signal, so the last error is checked; a plain
        // non-linearized document is expected to have no pending error and just returns false.
        if (!ret)
        {
          NativeBase.ThrowLastError(true);
        }
        return ret;
      }
    }

    /// <summary>
    /// Opens a PDF document.
    /// </summary>
    public static Document Open(Stream stream,
                                string password)
    {
      if (stream == null)
      {
        throw new ArgumentNullException(nameof(stream));
      }

      // Init must run before the first native call, because Open may be the first use of the
      // library in the process.
      NativeBase.Init();

      // The descriptor wraps the managed stream for native reads, so the stream has to stay open
      // and usable while the returned Document uses it.
      var nativeStream = new NativeStreamDescriptor(stream);
      // A null password is forwarded as a null pointer.
      var ret = PtxPdf_Document_OpenW(in nativeStream,
                                      password);

      if (ret == IntPtr.Zero)
      {
        NativeBase.ThrowLastError(false);
      }

      return CreateDynamicObject(ret);
    }

    /// <summary>
    /// Opens a PDF document with a given FDF stream.
    /// </summary>
    public static Document OpenWithFdf(Stream pdfStream,
                                       Stream fdfStream,
                                       string password)
    {
      if (pdfStream == null)
      {
        throw new ArgumentNullException(nameof(pdfStream));
      }

      if (fdfStream == null)
      {
        throw new ArgumentNullException(nameof(fdfStream));
      }

      NativeBase.Init();

      // Both descriptors wrap streams the native document may keep reading, so neither stream
      // should be disposed before the Document.
      var nativePdfStream = new NativeStreamDescriptor(pdfStream);
      var nativeFdfStream = new NativeStreamDescriptor(fdfStream);
      var ret = PtxPdf_Document_OpenWithFdfW(in nativePdfStream,
                                             in nativeFdfStream,
                                             password);

      if (ret == IntPtr.Zero)
      {
        NativeBase.ThrowLastError(false);
      }

      return CreateDynamicObject(ret);
    }

    /// <summary>
    /// Creates a new PDF document from scratch.
    /// </summary>
    public static Document Create(Stream stream,
                                  Conformance? conformance,
                                  Encryption encryption)
    {
      if (stream == null)
      {
        throw new ArgumentNullException(nameof(stream));
      }

      NativeBase.Init();

      var nativeStream = new NativeStreamDescriptor(stream);

      // NullableToArray turns a null conformance into a form the native side reads as "not
      // specified". A null encryption is passed as IntPtr.Zero, which creates an unencrypted
      // document.
      var ret = PtxPdf_Document_Create(in nativeStream,
                                       NativeObject.NullableToArray(conformance?.Value),
                                       encryption?.Handle ?? IntPtr.Zero);

      if (ret == IntPtr.Zero)
      {
        NativeBase.ThrowLastError(false);
      }

      return CreateDynamicObject(ret);
    }

    /// <summary>
    /// Creates a new PDF document from scratch with a given FDF stream.
    /// </summary>
    public static Document CreateWithFdf(Stream pdfStream,
                                         Stream fdfStream,
                                         Conformance? conformance,
                                         Encryption encryption)
    {
      if (pdfStream == null)
      {
        throw new ArgumentNullException(nameof(pdfStream));
      }

      if (fdfStream == null)
      {
        throw new ArgumentNullException(nameof(fdfStream));
      }

      NativeBase.Init();

      var nativePdfStream = new NativeStreamDescriptor(pdfStream);
      var nativeFdfStream = new NativeStreamDescriptor(fdfStream);
      // The conformance and encryption arguments follow the same null rules as in Create.
      var ret = PtxPdf_Document_CreateWithFdf(in nativePdfStream,
                                              in nativeFdfStream,
                                              NativeObject.NullableToArray(conformance?.Value),
                                              encryption?.Handle ?? IntPtr.Zero);

      if (ret == IntPtr.Zero)
      {
        NativeBase.ThrowLastError(false);
      }

      return CreateDynamicObject(ret);
    }

    /// <summary>
    /// Dispose the instance.
    /// </summary>
    public void Dispose()
    {
      try
      {
        // A false result may come from an already-closed handle; ThrowLastError(true) throws only
        // if an error is actually pending.
        if (!PtxPdf_Document_Close(Handle))
        {
          NativeBase.ThrowLastError(true);
        }
      }
      finally
      {
        // The finally block runs even if closing throws, so the handle is always zeroed and a
        // failed close is never retried by a finalizer or a second Dispose.
        GC.SuppressFinalize(this);
        Handle = IntPtr.Zero;
      }
    }
  }
}

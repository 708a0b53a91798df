namespace TalvoDor.Toolbox.Pdf
{
  using TalvoDor.Toolbox.Internal;
  using System;
  using System.Runtime.InteropServices;
  using System.Text;
  using Permission = TalvoDor.Pdf.Permission;

  /// <summary>
  /// A class representing password-based encryption used to restrict access to the document.
  /// </summary>
  public class Encryption :
         NativeObject
  {
    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Encryption_GetUserPasswordW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern UIntPtr PtxPdf_Encryption_GetUserPasswordW(IntPtr handle, StringBuilder userPasswordBuffer, UIntPtr userPasswordSize);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Encryption_SetUserPasswordW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Encryption_SetUserPasswordW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string userPassword);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Encryption_GetOwnerPasswordW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern UIntPtr PtxPdf_Encryption_GetOwnerPasswordW(IntPtr handle, StringBuilder ownerPasswordBuffer, UIntPtr ownerPasswordSize);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Encryption_SetOwnerPasswordW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Encryption_SetOwnerPasswordW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string ownerPassword);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Encryption_GetPermissions", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern Permission PtxPdf_Encryption_GetPermissions(IntPtr handle);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Encryption_SetPermissions", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern bool PtxPdf_Encryption_SetPermissions(IntPtr handle, Permission permissions);

    [DllImport("TalvoDor_Toolbox", EntryPoint = "PtxPdf_Encryption_NewW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr PtxPdf_Encryption_NewW([MarshalAs(UnmanagedType.LPWStr)] string userPassword, [MarshalAs(UnmanagedType.LPWStr)] string ownerPassword, Permission permissions);

    /// <summary>
    /// The static constructor loads the native library before any Encryption is built, because the
    /// public constructor calls native code directly through NewHelper.
    /// </summary>
    static Encryption()
    {
      NativeBase.Init();
    }

    internal Encryption(IntPtr handle)
      : base(handle)
    {
    }

    // A non-virtual helper method which is called by dynamic object creators. It
    // can be used to construct an instance of the most-derived class even in the
    // constructor of a base class, which may be needed by factory methods.
    internal static Encryption CreateDynamicObject(IntPtr handle)
    {
      return new Encryption(handle);
    }

    /// <summary>
    /// Gets or sets the user password for the encrypted document. The user password prevents opening the document
    /// without a password. If this is <c>null</c> or the user password is empty, the document can be opened without a
    /// password. The default value is <c>null</c>.
    /// </summary>
    public string UserPassword
    {
      get
      {
        // A null buffer with size zero asks only for the required length; the password is then
        // read in a second call.
        var bufferSize = PtxPdf_Encryption_GetUserPasswordW(Handle, null, UIntPtr.Zero);

        // A zero size is returned both for a null password and on failure, so only a pending error
        // throws and the getter otherwise returns the documented default of null.
        if (bufferSize == UIntPtr.Zero)
        {
          NativeBase.ThrowLastError(true);

          return null;
        }

        // The buffer uses the length from the first call, so the second call fills it without
        // truncation.
        var userPasswordBuffer = new StringBuilder((int)bufferSize.ToUInt32());
        PtxPdf_Encryption_GetUserPasswordW(Handle, userPasswordBuffer, bufferSize);

        return userPasswordBuffer.ToString();
      }
      set
      {
        if (!PtxPdf_Encryption_SetUserPasswordW(Handle, value))
        {
          NativeBase.ThrowLastError(false);
        }
      }
    }

    /// <summary>
    /// Gets or sets the owner password for the encrypted document. The owner password prevents changing the
    /// permissions. The default value is <c>null</c>.
    /// </summary>
    public string OwnerPassword
    {
      get
      {
        // This uses the same two-step length query as UserPassword; a zero size with no pending
        // error means no owner password, returned as null.
        var bufferSize = PtxPdf_Encryption_GetOwnerPasswordW(Handle, null, UIntPtr.Zero);

        if (bufferSize == UIntPtr.Zero)
        {
          NativeBase.ThrowLastError(true);

          return null;
        }

        var ownerPasswordBuffer = new StringBuilder((int)bufferSize.ToUInt32());
        PtxPdf_Encryption_GetOwnerPasswordW(Handle, ownerPasswordBuffer, bufferSize);

        return ownerPasswordBuffer.ToString();
      }
      set
      {
        if (!PtxPdf_Encryption_SetOwnerPasswordW(Handle, value))
        {
          NativeBase.ThrowLastError(false);
        }
      }
    }

    /// <summary>
    /// Gets or sets the user access permissions for the encrypted document.
    /// </summary>
    public Permission Permissions
    {
      get
      {
        var ret = PtxPdf_Encryption_GetPermissions(Handle);

        // Permission.None is also the failure value, so an encryption really set to no permissions
        // only throws if an error is pending.
        if (ret == Permission.None)
        {
          NativeBase.ThrowLastError(true);
        }

        return ret;
      }
      set
      {
        if (!PtxPdf_Encryption_SetPermissions(Handle, value))
        {
          NativeBase.ThrowLastError(false);
        }
      }
    }

    /// <summary>
    /// Creates a new encryption instance.
    /// </summary>
    public Encryption(string userPassword,
                      string ownerPassword,
                      Permission permissions)
      : this(NewHelper(
        userPassword,
        ownerPassword,
        permissions))
    {
    }

    /// <summary>
    /// Creating the native handle here lets the public constructor chain to the handle constructor;
    /// on failure the exception is thrown before any managed object wraps a zero handle.
    /// </summary>
    private static IntPtr NewHelper(string userPassword,
                                    string ownerPassword,
                                    Permission permissions)
    {
      var ret = PtxPdf_Encryption_NewW(userPassword,
                                       ownerPassword,
                                       permissions);

      if (ret == IntPtr.Zero)
      {
        NativeBase.ThrowLastError(false);
      }
      return ret;
    }
  }
}

using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
#pragma warning disable CA1062

  /// <summary>
  /// Defines output document metadata
  /// </summary>
  public class MetadataSettings : NativeObject
  {
    /// <summary>
    /// Each string getter calls its native function twice: first with a null buffer and zero size
    /// to learn the required length, then with a buffer of that length to receive the text.
    /// </summary>
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_MetadataSettings_GetTitleW(IntPtr handle, StringBuilder titleBuffer, UIntPtr titleSize);

    /// <summary>
    /// The managed string is passed as a null-terminated UTF-16 pointer, and a null string reaches
    /// the native side as a null pointer.
    /// </summary>
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_SetTitleW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string title);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_MetadataSettings_GetAuthorW(IntPtr handle, StringBuilder authorBuffer, UIntPtr authorSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_SetAuthorW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string author);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_MetadataSettings_GetSubjectW(IntPtr handle, StringBuilder subjectBuffer, UIntPtr subjectSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_SetSubjectW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string subject);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_MetadataSettings_GetKeywordsW(IntPtr handle, StringBuilder keywordsBuffer, UIntPtr keywordsSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_SetKeywordsW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string keywords);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_MetadataSettings_GetCreatorW(IntPtr handle, StringBuilder creatorBuffer, UIntPtr creatorSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_SetCreatorW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string creator);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern UIntPtr TalvoDorPdf_MetadataSettings_GetProducerW(IntPtr handle, StringBuilder producerBuffer, UIntPtr producerSize);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_SetProducerW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] string producer);

    /// <summary>
    /// DateNative is passed as a reference type, so the native side fills the instance that the
    /// getter allocated.
    /// </summary>
    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_GetCreationDate(IntPtr handle, [In, Out] DateNative creationDate);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_SetCreationDate(IntPtr handle, DateNative creationDate);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_GetModificationDate(IntPtr handle, [In, Out] DateNative modificationDate);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern bool TalvoDorPdf_MetadataSettings_SetModificationDate(IntPtr handle, DateNative modificationDate);

    [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr TalvoDorPdf_MetadataSettings_New();


    /// <summary>
    /// Takes over an existing native handle, and NativeObject is expected to own and release it.
    /// </summary>
    internal MetadataSettings(IntPtr handle) : base(handle)
    {
    }

    /// <summary>
    /// The native library is initialized before any P/Invoke in this class can run.
    /// </summary>
    static MetadataSettings()
    {
      NativeBase.Init();
    }

    /// <summary>
    /// MetadataSettings has no native subtypes, so the handle is always wrapped directly without
    /// asking for a type code.
    /// </summary>
    internal static MetadataSettings CreateDynamicObject(IntPtr handle)
    {
      return new MetadataSettings(handle);
    }


    /// <summary>
    /// Gets or sets the title metadata.
    /// 
    /// If set to <see langword="null"/>, no title metadata will be written to the output.
    /// </summary>
    public string Title
    {
      get
      {
        // A zero size means either no value or an error. ThrowLastError(true) throws only if the
        // native side recorded an error, and otherwise the getter falls through to return null for
        // an unset field.
        UIntPtr result = TalvoDorPdf_MetadataSettings_GetTitleW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        // The returned size is used as the buffer capacity and as the size argument of the second
        // call, so it must include room for the terminator. A title of "Report" needs at least 7
        // characters.
        var builder = new StringBuilder((int)result.ToUInt32());
        // If the value changes between the two calls, the native side sees only the old size. The
        // result of this second call is not checked.
        TalvoDorPdf_MetadataSettings_GetTitleW(this.Handle, builder, result);
        return builder.ToString();
      }

      set
      {
        // Passing null clears the field, so that no entry of this kind is written to the output.
        bool success = TalvoDorPdf_MetadataSettings_SetTitleW(this.Handle, value);
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Gets or sets the author metadata.
    /// 
    /// If set to <see langword="null"/>, no author metadata will be written to the output.
    /// </summary>
    public string Author
    {
      get
      {
        UIntPtr result = TalvoDorPdf_MetadataSettings_GetAuthorW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_MetadataSettings_GetAuthorW(this.Handle, builder, result);
        return builder.ToString();
      }

      set
      {
        bool success = TalvoDorPdf_MetadataSettings_SetAuthorW(this.Handle, value);
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Gets or sets the subject metadata.
    /// 
    /// If set to <see langword="null"/>, no subject metadata will be written to the output.
    /// </summary>
    public string Subject
    {
      get
      {
        UIntPtr result = TalvoDorPdf_MetadataSettings_GetSubjectW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_MetadataSettings_GetSubjectW(this.Handle, builder, result);
        return builder.ToString();
      }

      set
      {
        bool success = TalvoDorPdf_MetadataSettings_SetSubjectW(this.Handle, value);
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Gets or sets the keywords metadata.
    /// 
    /// If set to <see langword="null"/>, no keywords metadata will be written to the output.
    /// </summary>
    public string Keywords
    {
      get
      {
        UIntPtr result = TalvoDorPdf_MetadataSettings_GetKeywordsW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_MetadataSettings_GetKeywordsW(this.Handle, builder, result);
        return builder.ToString();
      }

      set
      {
        bool success = TalvoDorPdf_MetadataSettings_SetKeywordsW(this.Handle, value);
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Gets or sets the creator metadata.
    /// 
    /// If set to <see langword="null"/>, no creator metadata will be written to the output.
    /// </summary>
    public string Creator
    {
      get
      {
        UIntPtr result = TalvoDorPdf_MetadataSettings_GetCreatorW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_MetadataSettings_GetCreatorW(this.Handle, builder, result);
        return builder.ToString();
      }

      set
      {
        bool success = TalvoDorPdf_MetadataSettings_SetCreatorW(this.Handle, value);
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Gets or sets the producer metadata.
    /// 
    /// If set to <see langword="null"/>, no producer metadata will be written to the output.
    /// </summary>
    public string Producer
    {
      get
      {
        UIntPtr result = TalvoDorPdf_MetadataSettings_GetProducerW(this.Handle, null, UIntPtr.Zero);
        if (result.Equals(UIntPtr.Zero))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }

        var builder = new StringBuilder((int)result.ToUInt32());
        TalvoDorPdf_MetadataSettings_GetProducerW(this.Handle, builder, result);
        return builder.ToString();
      }

      set
      {
        bool success = TalvoDorPdf_MetadataSettings_SetProducerW(this.Handle, value);
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Gets or sets the creation date metadata.
    /// 
    /// If set to <see langword="null"/>, no creation date metadata will be written to the output.
    /// </summary>
    public DateTimeOffset? CreationDate
    {
      get
      {
        // A fresh instance is needed for each read because the native call writes into it.
        DateNative creationDate = new DateNative();
        bool hasValue = TalvoDorPdf_MetadataSettings_GetCreationDate(this.Handle, creationDate);
        // False means either no date is set or the call failed. ThrowLastError(true) distinguishes
        // the two, and the no-date case yields null.
        if (!hasValue)
        {
          NativeBase.ThrowLastError(true);
        }

        // The date is converted only when the native side reported a value. Otherwise the
        // null-conditional operator returns null.
        return (hasValue ? creationDate : null)?.ToManaged();
      }

      set
      {
        // A null value clears the date, so that no date entry is written to the output.
        bool success = TalvoDorPdf_MetadataSettings_SetCreationDate(this.Handle, DateNative.FromManaged(value));
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Gets or sets the modification date metadata.
    /// 
    /// If set to <see langword="null"/>, no modification date metadata will be written to the output.
    /// </summary>
    public DateTimeOffset? ModificationDate
    {
      get
      {
        DateNative modificationDate = new DateNative();
        bool hasValue = TalvoDorPdf_MetadataSettings_GetModificationDate(this.Handle, modificationDate);
        if (!hasValue)
        {
          NativeBase.ThrowLastError(true);
        }

        return (hasValue ? modificationDate : null)?.ToManaged();
      }

      set
      {
        bool success = TalvoDorPdf_MetadataSettings_SetModificationDate(this.Handle, DateNative.FromManaged(value));
        if (!success)
        {
          NativeBase.ThrowLastError();
        }
      }
    }

    /// <summary>
    /// Constructs a new set of metadata settings.
    /// 
    /// Creation and modification date will be set to the time of writing the output by default.
    /// All other fields will be left empty by default.
    /// </summary>
    public MetadataSettings() : this(NewHelper())
    {
    }

    /// <summary>
    /// Lets the public constructor chain to the handle constructor while still reporting a failed
    /// native allocation.
    /// </summary>
    private static IntPtr NewHelper()
    {
      IntPtr result = TalvoDorPdf_MetadataSettings_New();
      // A zero handle means the native allocation failed, and ThrowLastError without true always
      // throws here.
      if (result.Equals(IntPtr.Zero))
      {
        NativeBase.ThrowLastError();
      }

      return result;
    }
  }
}

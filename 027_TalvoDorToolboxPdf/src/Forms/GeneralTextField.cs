using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
using TalvoDor.Toolbox.Pdf;

namespace TalvoDor.Toolbox.Pdf.Forms
{
  /// <summary>
  /// General text field wrapper whose flag properties are read and written directly through the
  /// native handle.
  /// </summary>
  public class GeneralTextField : TextField
  {
    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_GetMaxLength(
      IntPtr handle, 
      ref int retNullable);
    /// <summary>
    /// The maximum length is passed as an int array built from the nullable; this is how a null
    /// value is told apart from an actual number.
    /// </summary>
    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_SetMaxLength(
      IntPtr handle,
      int[] maxLength);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_GetMultiline(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_SetMultiline(
      IntPtr handle, 
      bool multiline);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_GetPassword(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_SetPassword(
      IntPtr handle, 
      bool password);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_GetDoNotSpellCheck(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_SetDoNotSpellCheck(
      IntPtr handle, 
      bool doNotSpellCheck);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_GetDoNotScroll(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_GeneralTextField_SetDoNotScroll(
      IntPtr handle, 
      bool doNotScroll);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern IntPtr PtxPdfForms_GeneralTextField_Create(
      IntPtr targetDocument);


    internal GeneralTextField(IntPtr handle) : base(handle)
    {
    }

    /// <summary>Implement abstract method CreateDynamicObject. Used when constructing a wrapper object from an unsafe handle.</summary>
    internal static new GeneralTextField CreateDynamicObject(IntPtr handle)
    {
      return new GeneralTextField(handle);
    }

    /// <summary>The maximum length of content in the general text field.</summary>
    /// <remarks>This method may throw <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>, <see cref="System.OperationCanceledException"/>, <see cref="System.InvalidCastException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public Nullable<int> MaxLength
    {
      get
      {
        var ret_ = 0;
        // False from the native getter can mean either an error or no maximum set;
        // ThrowLastError(true) is relied on to throw only for a real error, so the null return
        // follows only when no length is set.
        if (!PtxPdfForms_GeneralTextField_GetMaxLength(Handle, ref ret_))
        {
          NativeBase.ThrowLastError(true);
          return null;
        }
        return ret_;
      }
      set
      {
        // NullableToArray turns the nullable into the array form expected by the native setter;
        // setting null goes through the same call.
        if (!PtxPdfForms_GeneralTextField_SetMaxLength(Handle, NativeObject.NullableToArray(value)))
          NativeBase.ThrowLastError(false);
      }
    }

    /// <summary>Gets or sets the flag that specifies if the field allows multiline content.</summary>
    ///   <para>True if the text is multiline, otherwise false.</para>
    /// <remarks>This method may throw <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>, <see cref="System.OperationCanceledException"/>, <see cref="System.InvalidCastException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public bool Multiline
    {
      get
      {
        var ret_ = PtxPdfForms_GeneralTextField_GetMultiline(Handle);
        // The native getter returns false both for an unset flag and for failure, so
        // ThrowLastError(true) must not throw when no error is recorded; otherwise false could
        // never be returned.
        if (!ret_)
          NativeBase.ThrowLastError(true);
        return ret_;
      }
      set
      {
        if (!PtxPdfForms_GeneralTextField_SetMultiline(Handle, value))
          NativeBase.ThrowLastError(false);
      }
    }

    /// <summary>Gets or sets the flag of password. If this flag is set to true, it is intended for entering a secure password that should not be echoed visibly to the screen. Characters typed from the keyboard should instead be echoed in some unreadable form, such as a aterisks or bullet characters. Please note that this protects only the immediate text entry field; you should avoid collecting sensitive information if the document is broadcast or saved in an unprotected file, sent as an email attachment, and so forth.</summary>
    ///   <para>True if the text field is a password, otherwise false.</para>
    /// <remarks>This method may throw <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>, <see cref="System.OperationCanceledException"/>, <see cref="System.InvalidCastException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public bool Password
    {
      get
      {
        var ret_ = PtxPdfForms_GeneralTextField_GetPassword(Handle);
        // Same false-or-error ambiguity as Multiline: the last error decides whether false is a
        // value or a failure.
        if (!ret_)
          NativeBase.ThrowLastError(true);
        return ret_;
      }
      set
      {
        if (!PtxPdfForms_GeneralTextField_SetPassword(Handle, value))
          NativeBase.ThrowLastError(false);
      }
    }

    /// <summary>Gets or sets the flag of spell check of text. By default, spell-check is done for this text field.</summary>
    ///   <para>True if the text field should be spell-checked, otherwise false.</para>
    /// <remarks>This method may throw <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>, <see cref="System.OperationCanceledException"/>, <see cref="System.InvalidCastException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public bool DoNotSpellCheck
    {
      get
      {
        var ret_ = PtxPdfForms_GeneralTextField_GetDoNotSpellCheck(Handle);
        // Same false-or-error ambiguity as Multiline.
        if (!ret_)
          NativeBase.ThrowLastError(true);
        return ret_;
      }
      set
      {
        if (!PtxPdfForms_GeneralTextField_SetDoNotSpellCheck(Handle, value))
          NativeBase.ThrowLastError(false);
      }
    }

    /// <summary>Gets or sets the flag of the text field not scrolling. By default, scrolling is allowed by a text field.</summary>
    ///   <para>True if the text field should not scroll, otherwise false.</para>
    /// <remarks>This method may throw <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>, <see cref="System.OperationCanceledException"/>, <see cref="System.InvalidCastException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public bool DoNotScroll
    {
      get
      {
        var ret_ = PtxPdfForms_GeneralTextField_GetDoNotScroll(Handle);
        // Same false-or-error ambiguity as Multiline.
        if (!ret_)
          NativeBase.ThrowLastError(true);
        return ret_;
      }
      set
      {
        if (!PtxPdfForms_GeneralTextField_SetDoNotScroll(Handle, value))
          NativeBase.ThrowLastError(false);
      }
    }

    /// <summary>Creates a new <code>GeneralTextField</code>.</summary>
    /// <param name="targetDocument">The <code>Document</code> the general text field should belong to.</param>
    /// <returns>A new <code>GeneralTextField</code> instance.</returns>
    /// <remarks>This method may throw <see cref="System.ArgumentNullException"/>, <see cref="System.ArgumentOutOfRangeException"/>, <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public static GeneralTextField Create(Document targetDocument)
    {
      if (targetDocument == null)
        throw new ArgumentNullException("targetDocument");
      // The native library is initialised before the first native call that does not go through an
      // existing handle.
      NativeBase.Init();
      IntPtr ret_ = PtxPdfForms_GeneralTextField_Create(targetDocument.Handle);
      if (ret_ == IntPtr.Zero)
        NativeBase.ThrowLastError(false);
      // A zero handle has already thrown above, so the wrapper is only ever built around a nonzero
      // handle.
      return CreateDynamicObject(ret_);
    }
  }
}

using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;
using TalvoDor.Toolbox.Pdf.Forms;

namespace TalvoDor.Toolbox.Pdf.Forms
{
  /// <summary>
  /// List box wrapper adding multi-select, chosen items and font size to the choice field.
  /// </summary>
  public class ListBox : ChoiceField
  {
    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_ListBox_GetAllowMultiSelect(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_ListBox_SetAllowMultiSelect(
      IntPtr handle, 
      bool allowMultiSelect);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern IntPtr PtxPdfForms_ListBox_GetChosenItems(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern double PtxPdfForms_ListBox_GetFontSize(
      IntPtr handle);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern bool PtxPdfForms_ListBox_SetFontSize(
      IntPtr handle, 
      double fontSize);

    [DllImport(NativeBase.LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    static extern IntPtr PtxPdfForms_ListBox_Create(
      IntPtr targetDocument);


    internal ListBox(IntPtr handle) : base(handle)
    {
    }

    /// <summary>Implement abstract method CreateDynamicObject. Used when constructing a wrapper object from an unsafe handle.</summary>
    internal static new ListBox CreateDynamicObject(IntPtr handle)
    {
      return new ListBox(handle);
    }

    /// <summary>Gets or sets if multiple items are allowed to be chosen in the list box.</summary>
    /// <returns>Tells if multiple selections are allowed.</returns>
    /// <remarks>This method may throw <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>, <see cref="System.OperationCanceledException"/>, <see cref="System.InvalidCastException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public bool AllowMultiSelect
    {
      get
      {
        var ret_ = PtxPdfForms_ListBox_GetAllowMultiSelect(Handle);
        // False can be a real value or a failure; ThrowLastError(true) decides based on the
        // recorded error.
        if (!ret_)
          NativeBase.ThrowLastError(true);
        return ret_;
      }
      set
      {
        if (!PtxPdfForms_ListBox_SetAllowMultiSelect(Handle, value))
          NativeBase.ThrowLastError(false);
      }
    }

    /// <summary>The list of items currently checked in the list box.</summary>
    /// <returns>The list of items currently checked in the list box.</returns>
    /// <remarks>Please note that, unlike <see cref="TalvoDor.Toolbox.Pdf.Forms.ChoiceField.AcceptableItems">AcceptableItems</see> and <see cref="TalvoDor.Toolbox.Pdf.Forms.ChoiceField.AvaliableItems">AvaliableItems</see>, if there are children nodes that are not choice items, these are not skipped by this property.</remarks>
    /// <remarks>This method may throw <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>, <see cref="System.OperationCanceledException"/>, <see cref="System.InvalidCastException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public ChoiceItemList ChosenItems
    {
      get
      {
        IntPtr ret_ = PtxPdfForms_ListBox_GetChosenItems(Handle);
        // Chosen items come back as a new wrapper for each read, and a zero handle means failure.
        if (ret_ == IntPtr.Zero)
          NativeBase.ThrowLastError(false);
        return ChoiceItemList.CreateDynamicObject(ret_);
      }
    }

    /// <summary>The font size of the text in the list box.</summary>
    /// <returns>The font size of the text in the list box.</returns>
    /// <remarks>This method may throw <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeException"/>, <see cref="TalvoDor.Toolbox.Pdf.Forms.NodeNotFoundException"/>, <see cref="System.OperationCanceledException"/>, <see cref="System.InvalidCastException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public double FontSize
    {
      get
      {
        var ret_ = PtxPdfForms_ListBox_GetFontSize(Handle);
        // Zero is the native failure signal, but a real font size of zero also returns 0;
        // ThrowLastError(true) only throws if an error is recorded, so 0 can still be returned as
        // a value.
        if (ret_ == 0)
          NativeBase.ThrowLastError(true);
        return ret_;
      }
      set
      {
        if (!PtxPdfForms_ListBox_SetFontSize(Handle, value))
          NativeBase.ThrowLastError(false);
      }
    }

    /// <summary>Creates a new <code>ListBox</code>.</summary>
    /// <param name="targetDocument">The <code>Document</code> the list box should belong to.</param>
    /// <returns>A new <code>ListBox</code> instance.</returns>
    /// <remarks>This method may throw <see cref="System.ArgumentNullException"/>, <see cref="System.ObjectDisposedException"/>, <see cref="TalvoDor.Toolbox.Foundation.LicenseException"/>, <see cref="TalvoDor.Toolbox.Pdf.InputOutputException"/>, <see cref="TalvoDor.Toolbox.Pdf.SignatureException"/>, <see cref="TalvoDor.Toolbox.Pdf.UnsupportedPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidPdfException"/>, <see cref="TalvoDor.Toolbox.Pdf.InvalidMetadataException"/>, <see cref="TalvoDor.Toolbox.Pdf.ConfigurationException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.ResourceMissingException"/>, <see cref="TalvoDor.Toolbox.Pdf.DataExtraction.MalformedContentStreamException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.AuthorizationException"/>, <see cref="TalvoDor.Toolbox.Pdf.Encryption.PasswordProviderException"/>.</remarks>
    public static ListBox Create(Document targetDocument)
    {
      if (targetDocument == null)
        throw new ArgumentNullException("targetDocument");
      // Native initialisation must come before creating the list box in the target document.
      NativeBase.Init();
      IntPtr ret_ = PtxPdfForms_ListBox_Create(targetDocument.Handle);
      if (ret_ == IntPtr.Zero)
        NativeBase.ThrowLastError(false);
      return CreateDynamicObject(ret_);
    }
  }
}

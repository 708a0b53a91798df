namespace TalvoDor.Toolbox.Pdf.Forms
{
    /// <summary>
    /// How form fields are copied with their pages (PageCopyOptions.FormFields); Undefined is the
    /// native failure value.
    /// </summary>
    public enum FormFieldCopyStrategy
    {
        Undefined = 0,
    }
}

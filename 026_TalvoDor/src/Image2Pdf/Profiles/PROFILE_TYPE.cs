namespace TalvoDor.Image2Pdf.Profiles
{
    /// <summary>
    /// Type codes of the native profiles (TalvoDorImage2PdfProfiles_Profile_GetType).
    /// </summary>
    internal enum PROFILE_TYPE
    {
        DEFAULT = 1,
        ARCHIVE = 2,
    }
}

namespace TalvoDor.Optimization
{
    /// <summary>
    /// The compression of recompressed images; nUndefined is the native failure value.
    /// </summary>
    public enum ImageCompressionMethod
    {
        nUndefined = 0,
    }
}

namespace BRIDATO.TalvoDor
{
    /// <summary>
    /// Clés cryptées des composants tiers.
    /// </summary>
    internal static class BRIDATOCrypt
    {
        /// <summary>
        /// Licence cryptée des API talvodor : le projet n'en détient pas, les SDK la refusent.
        /// </summary>
        internal const string LicenseTalvoDor = "";
    }
}

namespace BRIDATO.DiaClient.Gestion.OAuth.Enums
{
    /// <summary>
    /// Service externe auquel appartient un jeton OAuth (OAUTH_JETON.OJETON_I_ORIGINE).
    /// </summary>
    public enum BRIDATOEnumOrigineOauthJeton
    {
        /// <summary>API web BRIDATO du cabinet (clés Qonto).</summary>
        BASEAPIACD = 1,
        DocuSign = 2
    }
}

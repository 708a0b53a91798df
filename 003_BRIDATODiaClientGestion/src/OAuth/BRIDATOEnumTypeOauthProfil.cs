namespace BRIDATO.DiaClient.Gestion.OAuth.Enums
{
    /// <summary>
    /// Usage des identifiants client OAuth (OAUTH_PROFIL.OPROFIL_I_TYPE).
    /// </summary>
    public enum BRIDATOEnumTypeOauthProfil
    {
        /// <summary>Client du cabinet auprès de la plateforme agréée (PIC).</summary>
        PA_CLIENT = 1
    }
}

using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Applications web de l'iSuite publiées sous l'adresse du portail du cabinet ; la description
    /// est le chemin de l'application après le CNX du cabinet.
    /// </summary>
    public enum BRIDATOEnumApplicationIIS
    {
        [Description("sitee_ise")]
        SITEE_ISE,
        [Description("sitem_ise")]
        SITEM_ISE,
        [Description("isuite_api")]
        ISUITE_API
    }

    /// <summary>
    /// Usage d'un code TOTP : l'inscription a une fenêtre de 300 secondes, la connexion de 3000.
    /// </summary>
    public enum BRIDATOEnumTypeTOTP
    {
        CONNEXION,
        INSCRIPTION
    }
}

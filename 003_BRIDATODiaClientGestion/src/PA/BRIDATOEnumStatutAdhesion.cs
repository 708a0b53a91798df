using System.ComponentModel;

namespace BRIDATO.DiaClient.Gestion.PA.Enum
{
    /// <summary>
    /// Statut de l'adhésion d'un dossier à la plateforme agréée (ADRESSE_PDP.ADRPDP_I_STATUT).
    /// </summary>
    public enum BRIDATOEnumStatutAdhesion
    {
        [Description("Aucune demande")]
        AucuneDemande = 0,
        [Description("Souscription à la PA")]
        SOUSCRIPTION_A_LA_PA = 1,
        [Description("Erreur : chiffre d'affaires")]
        ERREUR_Turnover = 2,
        [Description("Erreur : clé suspendue")]
        ERREUR_CleSuspendue = 3
    }
}

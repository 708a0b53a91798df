namespace BRIDATO.DiaClient.Gestion.PA.Enum
{
    /// <summary>
    /// Origine de l'erreur portée par une adhésion (ADRESSE_PDP.ADRPDP_I_ORIGINE_ERREUR).
    /// </summary>
    public enum PaStatutOrigine
    {
        Aucune = 0,
        Pic = 1
    }
}

namespace BRIDATO.DiaClient.Gestion.PA.Enum
{
    /// <summary>
    /// Statut du mandat de délégation (ADRESSE_PDP_MANDAT.ADRPDPM_I_STATUT).
    /// </summary>
    public enum BRIDATOEnumStatutMandat
    {
        EnAttenteSignature = 1,
        ValideParClient = 2
    }
}

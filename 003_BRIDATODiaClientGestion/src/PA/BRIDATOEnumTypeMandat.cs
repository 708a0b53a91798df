namespace BRIDATO.DiaClient.Gestion.PA.Enum
{
    /// <summary>
    /// Type du mandat de délégation (ADRESSE_PDP_MANDAT.ADRPDPM_I_TYPE) : validé hors plateforme
    /// ou signé par le client dans l'espace client.
    /// </summary>
    public enum BRIDATOEnumTypeMandat
    {
        Externe = 1,
        ExterneSaas = 2
    }
}

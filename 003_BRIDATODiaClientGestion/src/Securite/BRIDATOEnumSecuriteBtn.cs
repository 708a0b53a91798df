namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Droits sur les boutons : le nom de chaque membre est la valeur de DROITFCT_CODE.
    /// </summary>
    public enum BRIDATOEnumSecuriteBtn
    {
        MA_LETTRE_EMPLOYEUR,
        iIxviNex_esignature,
        tuileSageWaibi_OpenBanking
    }
}

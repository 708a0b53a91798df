namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    /// <summary>
    ///     Permet de savoir s'il faut ou non faire apparaitre les comptes de report dans la balance âgée
    /// </summary>
    public enum BRIDATOEnumReport
    {
        /// <summary>
        ///     Avec report
        /// </summary>
        AvecReport,

        /// <summary>
        ///     Sans report
        /// </summary>
        SansReport,

        /// <summary>
        ///     Report uniquement
        /// </summary>
        ReportUniquement
    }
}

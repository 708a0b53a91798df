namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Représente une vue utilisé pour la gestion des membres modifié recemment
    /// </summary>
    public class BRIDATOEnrDoc_arbo_adr_Recent
    {
        /// <summary>
        /// Information de création du membre
        /// </summary>
        public BRIDATOEnrDoc_log Cree { get; internal set; }

        /// <summary>
        /// Information de modification du membre
        /// </summary>
        public BRIDATOEnrDoc_log Modifie { get; internal set; }

        /// <summary>
        /// Information de lecture du membre
        /// </summary>
        public BRIDATOEnrDoc_log Vu { get; internal set; }

        /// <summary>
        /// Le membre d'archive
        /// </summary>
        public BRIDATOEnrDoc_arbo_adr DocArboAdr { get; internal set; }
    }
}

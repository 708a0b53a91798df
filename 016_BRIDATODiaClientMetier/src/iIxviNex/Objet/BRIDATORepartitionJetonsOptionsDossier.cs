namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet
{
    /// <summary>
    /// Classe pour récupérer la répartition des jetons sur les modules dossiers (jetons relatifs à la bureautique et aux modules opérationnels sur les dossiers)
    /// </summary>
    public class BRIDATORepartitionJetonsOptionsDossier
    {
        /// <summary>
        /// Jetons utilisés pour le dossier
        /// </summary>
        public int NombreJetonsTotal { get; set; }

        /// <summary>
        /// Jetons sur le barème I-Factures
        /// </summary>
        public int NombreJetonsBaremeIFacture { get; set; }

        /// <summary>
        /// Jetons sur la comptabilité
        /// </summary>
        public int NombreJetonsComptabilite { get; set; }

        /// <summary>
        /// Jetons sur la paie
        /// </summary>
        public int NombreJetonsPaie { get; set; }

        /// <summary>
        /// Jetons sur WAIBI
        /// </summary>
        public int NombreJetonsWaibi { get; set; }

        /// <summary>
        /// Jetons sur les tableaux de suivi I-Factures
        /// </summary>
        public int NombreJetonsTSFacture { get; set; }
    }
}

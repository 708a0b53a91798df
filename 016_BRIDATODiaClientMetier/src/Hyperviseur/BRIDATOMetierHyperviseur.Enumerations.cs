namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
    public partial class BRIDATOMetierHyperviseur : BRIDATOMetierDia
    {
        #region Enumerations

        /// <summary>
        /// Enumération spécifique au calcul des indicateurs des alertes EDI.
        /// </summary>
        private enum NiveauAlerteEDI
        {
            /// <summary>
            /// Aucun retard de déclaration EDI.
            /// </summary>
            DelaiOK = 0,

            /// <summary>
            /// Déclaration EDI acceptée.
            /// </summary>
            Accepte = 1,

            /// <summary>
            /// Déclaration EDI en cours.
            /// </summary>
            EnCours = 2,

            /// <summary>
            /// Déclaration EDI avec anomalie.
            /// </summary>
            Anomalie = 3,

            /// <summary>
            /// Retard dépassant le seuil.            
            /// </summary>
            SeuilDelai = 4,

            /// <summary>
            /// Déclaration EDI avec délai de déclaration dépassé > seuil.
            /// </summary>
            DelaiDepasse = 5,

            /// <summary>
            /// Déclaration EDI rejetée.
            /// </summary>
            Rejete = 6,
        }
        #endregion
    }
}

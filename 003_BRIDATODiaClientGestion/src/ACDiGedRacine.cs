namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Représente la couche d'une arborescence nommée "Racine". Elle ne contient que des archivesdématerialisées sans liens avec l'arborescence.
    /// </summary>
    public class ACDiGedRacine : BRIDATOGedRacine
    {
        /// <summary>
        /// Le plan de classement en cours
        /// </summary>
        public BRIDATOArboiGed arboiged;

        /// <summary>
        /// Instancie une racine de plan de classement
        /// </summary>
        /// <param name="arboiged">le plan de classement en cours</param>
        public ACDiGedRacine(BRIDATOArboiGed arboiged)
        {
            // This stores the reference to the given archive node as is; it does not copy it.
            this.arboiged = arboiged;
        }
    }
}

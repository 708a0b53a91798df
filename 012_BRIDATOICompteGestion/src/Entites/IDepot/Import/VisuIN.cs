namespace BRIDATO.ICompte.Gestion.Entites.IDepot.Import
{
    /// <summary>
    /// Classe permettant de retourne un visu d'importation
    /// </summary>
    public class VisuIN
    {
        /// <summary>
        /// Zero Id and a null array mean an empty preview; callers must check EcrIN for null before
        /// looping over it.
        /// </summary>
        public VisuIN()
        {
            Id = 0;
            EcrIN = null;
        }

        public int Id { get; set; }
        public EcritureIN[] EcrIN { get; set; }
    }
}

namespace BRIDATO.ICompte.Gestion.Entites.API
{
    /// <summary>
    /// Classe représentant une clé de répartition analytique
    /// </summary>
    public class APICleRepartition
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        public APICleRepartition()
        {
            // Auto defaults to false, so a new key counts as a fixed key whose split can be
            // changed until it is set otherwise.
            Code = "";
            Lib = "";
            Auto = false;
        }

        /// <summary>
        /// Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Libellé
        /// </summary>
        public string Lib { get; set; }

        /// <summary>
        /// Valeur relative à Auto de la clé associée
        /// Vrai: clé auto (répartition non modifiable)
        /// Faux: clé fixe (répartition modifiable)
        /// </summary>
        public bool Auto { get; set; }

    }

}

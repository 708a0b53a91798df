using System;

namespace BRIDATO.SQL
{
    /// <summary>
    ///	Classe de gestion délégué par une BRIDATOEntite ou un autre objet métier pour opérer des actions sur des enregistrements.
    /// </summary>
    [Serializable]
    public abstract class BRIDATOEntite<T> where T : BRIDATOEnr
    {
        /// <summary>
        /// Connexion courante à la base de données.
        /// </summary>
        [NonSerialized]
        protected BRIDATOBddCnx cnx;

        /// <summary>
        /// Enregistrement actuel.
        /// </summary>
        [NonSerialized]
        protected T enr;

        /// <summary>
        /// Constructeur standard de la classe BRIDATOEntite.
        /// </summary>
        public BRIDATOEntite()
        {
        }

        /// <summary>
        ///Constructeur d'un objet métier avec un enregistrement donné.
        /// </summary>
        /// <param name="enr">Un enregistrement.</param>
        public BRIDATOEntite(T enr)
        {
            this.enr = enr;
        }

        /// <summary>
        ///Constructeur d'un objet métier avec une connexion et un enregistrement donnés.
        /// </summary>
        /// <param name="connexion">Le type de connexion à utilisé.</param>
        /// <param name="enregistrement">Un enregistrement.</param>
        public BRIDATOEntite(BRIDATOBddCnx connexion, T enregistrement)
        {
            cnx = connexion;
            enr = enregistrement;
        }


        /// <summary>
        /// Permet de récupérer le recupérer l'enregistrment.
        /// </summary>
        /// <returns>L'enregistrement précedemment stocké.</returns>
        public P RecupererEnregistrement<P>()
        {
            // Convert.ChangeType requires enr to be P or to implement IConvertible; otherwise it
            // throws InvalidCastException.
            if (enr is P)
                return (P)(object)enr;
            return (P)Convert.ChangeType(enr, typeof(P));
        }
    }
}

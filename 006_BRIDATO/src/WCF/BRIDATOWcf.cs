using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.WCF
{
    /// <summary>
    /// Classe de base pour les API WCF
    /// </summary>
    [CLSCompliant(false)]
    public abstract class BRIDATOWcf
    {
        /// <summary>
        /// Connexion MySQL
        /// </summary>
        protected BRIDATOBddMySQLCnx cnx;

        /// <summary>
        /// confirmation de connexion à la base
        /// </summary>
        protected bool bConnecte
        {
            // cnx is set in the constructor, so it is never null here.
            get { return this.cnx.isConnecte(); }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public BRIDATOWcf()
        {
            cnx = new BRIDATOBddMySQLCnx();
            // Connects in the constructor: no instance exists without an open connection, and a
            // failure throws with the connection's last error message.
            if (!cnx.Connect("root", "", "192.168.0.7", "modele_acdpaie", true))
            {
                throw new BRIDATOException(this.cnx.err_DernierMsgErreur);
            }
        }

    }
}

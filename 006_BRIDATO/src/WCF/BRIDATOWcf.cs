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
            get { return this.cnx.isConnecte(); }
        }

        /// <summary>
        /// Constructeur : le compte MySQL est lu dans les variables d'environnement
        /// BRIDATO_WCF_UTILISATEUR et BRIDATO_WCF_MOTDEPASSE (absentes : root sans mot de passe).
        /// </summary>
        public BRIDATOWcf()
        {
            cnx = new BRIDATOBddMySQLCnx();
            if (!cnx.Connect(Environment.GetEnvironmentVariable("BRIDATO_WCF_UTILISATEUR") ?? "root", Environment.GetEnvironmentVariable("BRIDATO_WCF_MOTDEPASSE") ?? "", "192.168.0.7", "modele_acdpaie", true))
            {
                throw new BRIDATOException(this.cnx.err_DernierMsgErreur);
            }
        }

    }
}

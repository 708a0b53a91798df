using System.Data.Common;

namespace BRIDATO.BaseSyteme.Metier
{
    /// <summary>
    /// BRIDATO Base Systeme Metier : Connexion Systeme
    /// Cette classe est utilisee pour se connecter a la base systeme d'Autodecl
    /// </summary>
    public class BRIDATOBaseSystemeCnx : BRIDATO.SQL.BRIDATOBddMySQLCnx
    {
        /** Nom de la BDD Systeme d'AutoDecl **/
        public const string _NOM_BDD_SYSTEME = "bridato_systeme";

        public BRIDATOBaseSystemeCnx()
            : base()
        {
        }


        /// <summary>
        /// Connects to the server, then creates the system database from the bundled model or
        /// updates its structure when the model has changed. Always returns true; every failure
        /// throws instead.
        /// </summary>
        public bool ConnectSystem(string sUserSystem, string sPassSystem, string sServeur)
        {
            string sBaseMySQL = "MYSQL";

            BRIDATO.SQL.BRIDATOBddMySQLCnx oCnx = this;

            // This first connection targets the server only, because the system database may not
            // exist yet.
            if(oCnx.Connect(sUserSystem, sPassSystem, sServeur, sBaseMySQL, true) == false)
            {
                throw new BRIDATO.Util.BRIDATOException("Impossible de se connecter : " + oCnx.err_DernierMsgErreur);
            }

            string sValeurBrut = RennoTro.Properties.Resources.Description;
            // The model-description functions read from a file path, so the embedded description
            // is first written to a temporary file.
            string sMonFichier = BRIDATO.Util.BRIDATOFile.getFichierTemporaire().FullName;

            System.IO.File.WriteAllText(sMonFichier, sValeurBrut);

            BRIDATO.SQL.BRIDATOOutilsMySql oOutil = new BRIDATO.SQL.BRIDATOOutilsMySql(sUserSystem, sPassSystem, sServeur);
            
            // This model holds oCnx, which is reconnected to the system database on the next steps
            // before the model is used.
            BRIDATO.SQL.BRIDATODescriptionModele oModele = new BRIDATO.SQL.BRIDATODescriptionModele(oCnx);
            

            if (oOutil.IsBaseExiste(_NOM_BDD_SYSTEME))
            {
                /*On teste si le modele est toujours bien a jour*/
                if (oCnx.Connect(sUserSystem, sPassSystem, sServeur, _NOM_BDD_SYSTEME, true) == false)
                {
                    throw new BRIDATO.Util.BRIDATOException("Impossible de se connecter à bridato_systeme : " + oCnx.err_DernierMsgErreur);
                }

                // The update runs only when the stored structure differs from the bundled
                // description, so an unchanged database is left untouched.
                if (oModele.isMajNecessaire(@sMonFichier))
                {
                    oModele.majBDD(@sMonFichier, null);
                }
            }
            else
            {
                /*On cree la database*/
                oOutil.CreationBase(_NOM_BDD_SYSTEME);
                /*On se connecte*/
                if (oCnx.Connect(sUserSystem, sPassSystem, sServeur, _NOM_BDD_SYSTEME, true) == false)
                {
                    throw new BRIDATO.Util.BRIDATOException("Impossible de se connecter à bridato_systeme : " + oCnx.err_DernierMsgErreur);
                }
                /*On cree les tables et on execute les requetes*/
                oModele = new BRIDATO.SQL.BRIDATODescriptionModele(oCnx);
                oModele.creerBDD(@sMonFichier, null);
            }
            return true;
        }
    }

}

using BRIDATO.DiaClient;

namespace ProxyWdl
{
    /// <summary>
    /// Classe de reconnaissance de l'espace client
    /// </summary>
    public class ProxyEspaceClient:ProxyBase
    {
        public string errmsg = "";

        /// <summary>
        /// Unlike ProxyCompta, this proxy connects with the last argument set to true, and it
        /// ignores the result of Connect.
        /// </summary>
        public ProxyEspaceClient(string psUser, string psPass, string psServeur, string psBase)
        {
            Connect(psUser, psPass, psServeur, psBase, true);
        }

        /// <summary>
        /// MAJ info espace client
        /// </summary>
        public void miseaJourEspaceClient()
        {
            cnx.majInfoDiaEspaceClient();
        }

        /// <summary>
        /// Fermeture de la connexion
        /// </summary>
        public void Quit()
        {
            // Quit can be called after a failed construction, because disconnecting happens only
            // when a connection object exists.
            if (cnx != null)
            {
                cnx.Deconnect();
            }
        }
    }
}

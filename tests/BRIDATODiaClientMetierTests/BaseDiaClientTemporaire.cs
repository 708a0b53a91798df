using BRIDATO.DiaClient.Metier;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATOTests.Commun
{
    /// <summary>Connexion système de 016 à la base temporaire (tests/Commun/BaseDiaClientTemporaire.cs).</summary>
    sealed partial class BaseDiaClientTemporaire
    {
        public BRIDATOBddDiaClientCnx Connexion(string user = User, string pass = Pass)
        {
            // This is a system connection, not a collaborator login. A failure stops the test with
            // the connection's last error.
            var cnx = new BRIDATOBddDiaClientCnx(Serveur, sBase, user, pass);
            Assert.IsTrue(cnx.ConnectSystem(), cnx.err_DernierMsgErreur);
            return cnx;
        }

        /// <summary>Connexion système placée sur le dossier (ADRESSE) idDossier.</summary>
        public BRIDATOBddDiaClientCnx ConnexionDossier(long idDossier, string user = User, string pass = Pass)
        {
            var cnx = Connexion(user, pass);
            // The test stops here if the dossier cannot be made current.
            Assert.IsTrue(cnx.changeDossierCourant(idDossier));
            return cnx;
        }
    }
}

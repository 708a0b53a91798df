using System.IO;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Collaborateurs du cabinet.
    /// </summary>
    public class BRIDATOMetierCollab : BRIDATOMetierDia
    {
        public BRIDATOMetierCollab(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        public BRIDATOEnrCollab getCollab(string sCode, bool bavecSecurite = true)
        {
            return new BRIDATOTableCollab(cnx).getCollab(sCode, bavecSecurite);
        }

        public BRIDATOEnrCollab RecupererCollaborateur(string sCode, bool bavecSecurite)
        {
            return getCollab(sCode, bavecSecurite);
        }

        public BRIDATOEnrCollab[] RecupererCollaborateurs()
        {
            return new BRIDATOTableCollab(cnx).getCollabs();
        }

        public BRIDATOEnrCollab sauvegardeCollab(BRIDATOEnrCollab collab)
        {
            return new BRIDATOTableCollab(cnx).SauvegardeEnregistrement(collab);
        }

        /// <summary>
        /// Nombre d'alarmes échues et non terminées du collaborateur.
        /// </summary>
        public int getNbAlarme(string sCode)
        {
            return new BRIDATOTableAlarme(cnx).getNbAlarme(new BRIDATOEnrCollab { sCode = sCode });
        }

        /// <summary>
        /// Écrit la photo du collaborateur (table LOGO, code COLLAB, clé externe COL_CODE) dans le
        /// fichier ; faux s'il n'en a pas.
        /// </summary>
        public bool RecupererPhoto(BRIDATOEnrCollab collab, FileInfo fichier)
        {
            return new BRIDATOTableLogo(cnx).RecupererLogo("COLLAB", collab.sCode, fichier);
        }
    }
}

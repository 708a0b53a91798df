using BRIDATO.DiaClient.Metier;
using BRIDATO.iPaie.Gestion;

namespace BRIDATO.iPaie.Metier
{
    /// <summary>
    /// Thin wrapper that sends every theoretical-hours operation to one table object built with the
    /// connection.
    /// </summary>
    public class BRIDATOMetierHeuresTheoriques : BRIDATOMetierPaie
    {
        private BRIDATOTableHeures_theorique tableHTeoCache;
        private object cnxHTeo;

        private BRIDATOTableHeures_theorique tableHTeo
        {
            get
            {
                if (tableHTeoCache == null || !ReferenceEquals(cnxHTeo, cnx))
                {
                    tableHTeoCache = new BRIDATOTableHeures_theorique(cnx);
                    cnxHTeo = cnx;
                }
                return tableHTeoCache;
            }
        }

        public BRIDATOMetierHeuresTheoriques(BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {
            // The table object is shared by every method and rebuilt when the connection changes.
            tableHTeoCache = new BRIDATOTableHeures_theorique(cnx);
            cnxHTeo = cnx;
        }

        /// <summary>
        /// Supprime toute les heures theoriques
        /// </summary>
        public void razHeuresTheorique()
        {
            // This removes every theoretical-hours row, whether default, establishment or
            // activity.
            tableHTeo.razHeuresTheorique();
        }

        /// <summary>
        /// Supprime les heures theorique liées à l'établissement
        /// </summary>
        /// <param name="sEtabCode"></param>
        public void razHeuresTheorique(string sEtabCode)
        {
            tableHTeo.razHeuresTheorique(sEtabCode);
        }

        /// <summary>
        /// Supprime les heures theoriques liés à l'activité
        /// </summary>
        /// <param name="actId"></param>
        public void razHeuresTheorique(long actId)
        {
            tableHTeo.razHeuresTheorique(actId);
        }

        /// <summary>
        /// Renvois les heures Theorique defaut
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueDefaut()
        {
            return tableHTeo.recupHorairesTheoriqueDefaut();
        }

        /// <summary>
        /// Crée les heures theoriques défaut
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueDefaut()
        {
            // The default hours are the starting point from which establishment hours are copied.
            return tableHTeo.creeHorairesTheoriqueDefaut();
        }

        /// <summary>
        /// Recupére les heures theoriques pour une liste d'activité
        /// </summary>
        /// <param name="tabActs"></param>
        /// <returns></returns>
        public BRIDATOEnrHeures_theorique[] recupHorairesTheoriques(BRIDATOEnrActivite[] tabActs)
        {
            return tableHTeo.recupHorairesTheoriques(tabActs);
        }

        /// <summary>
        /// Renvois les heures théorique d'un établissement
        /// </summary>
        /// <param name="sCodeEtablissement"></param>
        /// <returns></returns>
        public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueEtablissement(string sCodeEtablissement)
        {
            return tableHTeo.recupHorairesTheoriqueEtablissement(sCodeEtablissement);
        }

        /// <summary>
        /// Crée les heures théorique pour un établissement à partir des horaires defaut
        /// </summary>
        /// <param name="etabCode"></param>
        public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueEtablissement(string etabCode)
        {
            // The establishment's hours are copied from the default hours, which must already
            // exist.
            return tableHTeo.creeHorairesTheoriqueEtablissement(etabCode);
        }

        /// <summary>
        /// Renvois les heures théoriques d'une activité
        /// </summary>
        /// <param name="actId"></param>
        /// <returns></returns>
        public BRIDATOEnrHeures_theorique[] recupHorairesTheoriqueActivite(long actId)
        {
            return tableHTeo.recupHorairesTheoriqueActivite(actId);
        }

        /// <summary>
        /// crée les heures théoriques pour une activité a parti des horaires par établissement
        /// de l'établissement   de l'activité
        /// </summary>
        /// <param name="actId"></param>
        public BRIDATOEnrHeures_theorique[] creeHorairesTheoriqueActivite(long actId)
        {
            // The activity's hours are copied from the hours of the establishment the activity
            // belongs to.
            return tableHTeo.creeHorairesTheoriqueActivite(actId);
        }

        /// <summary>
        /// Sauvegarde les heures théoriques
        /// </summary>
        /// <param name="heures"></param>
        public BRIDATOEnrHeures_theorique[] sauvegardeHeuresTheoriques(BRIDATOEnrHeures_theorique[] heures)
        {
            // The table returns the saved records, and callers should use these rather than the
            // array they passed in.
            return tableHTeo.sauvegardeHeuresTheoriques(heures);
        }
    }
}

using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Archivesdématérialisées décrit une arborescence de l'archive electronique
    /// </summary>
    public class BRIDATOArboiGed : BRIDATOEnrArboged
    {
        /// <summary>
        /// Les spécifications du PDC qui sont associés à l'archivesdématérialisées
        /// </summary>
        public GED.Filtre.BRIDATOGedFiltrePlanDeClassement.BRIDATOGedFiltreArboGed[] pdc;

        /// <summary>
        /// La relation archivesdématerialisées/arborescence
        /// </summary>
        public BRIDATOEnrArboiged arboiged;

        /// <summary>
        /// Instancie un archivesdématerialisée
        /// </summary>
        /// <param name="enr">Relation archivesdématerialisées/arborescence</param>
        public BRIDATOArboiGed(BRIDATOEnrArboiged enr)
        {
            // The tree node takes its id, parent and label from the link record. It is read-only,
            // has no record manager, and keeps the link in arboiged.
            this.arboiged = enr;
            this.idId = enr.idId;
            this.idParent = enr.idParent;
            this.sLibelle = enr.sLibelle;
            this.bLectureSeul = true;
            this.gestionEnr = null;
            // A null pdc means no filing-plan restriction applies. Call affecteArboGed to set one.
            this.pdc = null; // si null pas de restriction
        }

        /// <summary>
        /// Charge les spécifications du pdc à partir des liens d'associations entre archives et pdc.
        /// </summary>
        /// <param name="arboigedged"></param>
        public void affecteArboGed(BRIDATOEnrArboiged_arboged[] arboigedged)
        {
            //Affectation des codes PDC
            this.pdc = arboigedged.Select(T => new GED.Filtre.BRIDATOGedFiltrePlanDeClassement.BRIDATOGedFiltreArboGed(T.idArboged, T.bFils)).ToArray();
        }

        /// <summary>
        /// Met à dispositiion l'identifiant de la relation entre archivesdématerialisées et plan de classement
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (this.sLibelle + "/" + arboiged?.ToString() != null)
                return this.arboiged.idId.ToString();
            return "0";
        }
    }
}

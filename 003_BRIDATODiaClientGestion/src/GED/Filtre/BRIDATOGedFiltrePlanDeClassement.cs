using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion.GED.Filtre
{
    [Serializable]
    public class BRIDATOGedFiltrePlanDeClassement
    {
        public BRIDATOGedFiltreArboGed[] arbogedIdsFiltre;
        #region Methodes
        #region methodes publiques

        //ajouter
        public void ajouteArbogedId(long arbogedId, bool bincluresousrubrique)
        {
            if (arbogedIdsFiltre == null)
            {
                arbogedIdsFiltre = new BRIDATOGedFiltreArboGed[0];
            }
            // The array is rebuilt on every add. Duplicate ids are not checked and can be added
            // twice.
            List<BRIDATOGedFiltreArboGed> tmparbo = new List<BRIDATOGedFiltreArboGed>(arbogedIdsFiltre);
            tmparbo.Add(new BRIDATOGedFiltreArboGed(arbogedId, bincluresousrubrique));
            arbogedIdsFiltre = tmparbo.ToArray();
        }
        public void ajouteArbogedId(long[] arbogedId, bool bincluresousrubrique)
        {
            if (arbogedIdsFiltre == null)
            {
                arbogedIdsFiltre = new BRIDATOGedFiltreArboGed[0];
            }
            List<BRIDATOGedFiltreArboGed> tmparbo = new List<BRIDATOGedFiltreArboGed>(arbogedIdsFiltre);
            tmparbo.AddRange(arbogedId.Select(T => new BRIDATOGedFiltreArboGed(T, bincluresousrubrique)).ToArray());
            arbogedIdsFiltre = tmparbo.ToArray();
        }
        //supprimer
        public void supprimeArbogedId(long arbogedId)
        {
            if (arbogedIdsFiltre == null)
            {
                arbogedIdsFiltre = new BRIDATOGedFiltreArboGed[0];
            }
            List<BRIDATOGedFiltreArboGed> tmparbo = new List<BRIDATOGedFiltreArboGed>(arbogedIdsFiltre);
            try
            {
                // First() throws when the id is absent, and the catch turns that into a no-op.
                // Only the first matching entry is removed.
                BRIDATOGedFiltreArboGed trouve = tmparbo.Where(T => T.arbogedId == arbogedId).First();
                tmparbo.Remove(trouve);
                arbogedIdsFiltre = tmparbo.ToArray();
            }
            catch (Exception)
            {
                //pas trouvé
            }
        }
        #endregion
        #region methodes privees        
        internal string getConditionSQL(BRIDATOBddCnx cnx)
        {
            string condition = "";
            if (arbogedIdsFiltre != null && arbogedIdsFiltre.Count() > 0)
            {
                BRIDATOGedFiltreArboGed[] arrangeInclusion = arbogedIdsFiltre.Where(T => T.bincluresousrubrique).ToArray();

                bool binclusiondesous = arrangeInclusion.Length > 0;

                long[] arbogedIds = null;
                // If even one entry includes sub-sections, the whole tree is loaded and every
                // entry is resolved through it. Entries without sub-sections then contribute only
                // their own id, and only if it is found in the tree.
                if (binclusiondesous)
                {
                    //on va charger la structure arbo entiere pour recupérer les ids des fils
                    BRIDATOTableArboged tablearboged = new BRIDATOTableArboged(cnx);
                    BRIDATOEnrArboged racine = tablearboged.recupPlanDeClassementCompletavecPropresauDossiers();
                    arbogedIds = getArbogedIds(racine);

                }
                else
                {
                    arbogedIds = arbogedIdsFiltre.Select(T => T.arbogedId).ToArray();
                }
                if (arbogedIds != null)
                {
                    System.Text.StringBuilder str = new System.Text.StringBuilder();
                    foreach (long lid in arbogedIds)
                    {
                        // Example: ids 3 and 8 build "3,8,". The trailing comma is cut off below.
                        str.AppendFormat("{0},", lid);
                    }
                    condition += str.ToString();
                }
                if (string.IsNullOrEmpty(condition))
                {
                    // The filter is set but no ids resolved, so the condition rejects every row
                    // rather than dropping the filter.
                    condition = " AND 0"; //tout refuser
                }
                else
                {
                    condition = " AND DOC_ARBO_ADR.ARBOGED_ID in (" + condition.Substring(0, condition.Length - 1) + ")";
                }
            }
            return condition;
        }
        /// <summary>
        /// Calcul du libelle du filtre
        /// </summary>
        internal string calculLibelle()
        {
            string libellefiltre = "";
            if (arbogedIdsFiltre != null && arbogedIdsFiltre.Count() > 0)
            {
                libellefiltre = "Plans de classement spécifiques";
            }
            return libellefiltre;
        }
        /// <summary>
        /// Recuperation du tableau des arbogedid en fonction du boolean
        /// sur le fait d'avoir le fils bavecfils true quand je veux le fils false quand j'en ai pas besoin il suffit juste de l'id
        /// </summary>
        internal long[] GettabArbogedid(BRIDATOEnrArboged arboged, bool avecfils)
        {
            List<long> tabarboId = new List<long>();
            if (arboged != null)
            {
                tabarboId.Add(arboged.idId);
                // Depth-first walk: the node's id first, then all of its descendants. A null node
                // gives an empty array.
                if (arboged.fils != null && avecfils)
                {
                    foreach (BRIDATOEnrArboged fils in arboged.fils)
                    {
                        //on va chercher les enfants des enfants
                        tabarboId.AddRange(GettabArbogedid(fils, true));
                    }
                }
            }


            return tabarboId.ToArray();
        }
        /// <summary>
        /// Récupére la liste des identifiants des rubriques cochées dans l'arboréscence
        /// </summary>
        internal long[] getArbogedIds(BRIDATOEnrArboged racine)
        {
            List<long> arbogedids = new List<long>();
            foreach (BRIDATOGedFiltreArboGed filtre in arbogedIdsFiltre)
            {
                // An id not found in the tree gives null, and GettabArbogedid then contributes
                // nothing.
                arbogedids.AddRange(GettabArbogedid(trouveArboged(racine, filtre.arbogedId), filtre.bincluresousrubrique));
            }
            return arbogedids.ToArray();
        }
        /// <summary>
        /// recherche d'un arboged par rapport à son id
        /// </summary>
        internal BRIDATOEnrArboged trouveArboged(BRIDATOEnrArboged arboged, long arbogedid)
        {
            // The match uses isArboGedIdInclue rather than plain id equality. The first hit in
            // pre-order wins.
            if (arboged.isArboGedIdInclue(arbogedid))
                return arboged;

            if (arboged.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in arboged.fils)
                {
                    BRIDATOEnrArboged trouve = trouveArboged(fils, arbogedid);
                    if (trouve != null)
                        return trouve;
                }
            }
            return null;
        }
        /// <summary>
        /// Enleve du tableau les enfants sans documents avec les id donnés
        /// </summary>
        internal void Epure(BRIDATOEnrArboged parent, long[] arbogedIds)
        {
            bool bdoitgererdocs = false;
            try
            {
                // First() throws when the id is missing, and the catch leaves bdoitgererdocs
                // false. Only listed nodes keep their documents.
                long searched = arbogedIds.Where(T => T == parent.idId).First();
                bdoitgererdocs = true;
            }
            catch (Exception)
            {
                //pas trouvé
            }
            if (!bdoitgererdocs)
                parent.documents = null;
            if (parent.fils != null)
            {
                List<BRIDATOEnrArboged> lesfils = new List<BRIDATOEnrArboged>();
                foreach (BRIDATOEnrArboged fils in parent.fils)
                {
                    bool isfoundfils = false;
                    foreach (long arbogedId in arbogedIds)
                    {
                        // A child is kept if it or any of its descendants matches one of the ids.
                        isfoundfils = binclusFils(fils, arbogedId);
                        if (isfoundfils)
                        {
                            break;
                        }
                    }
                    if (isfoundfils)
                    {
                        Epure(fils, arbogedIds);
                        lesfils.Add(fils);
                    }
                }
                parent.fils = lesfils.ToArray();
            }
        }

        internal bool binclusFils(BRIDATOEnrArboged parent, long arbogedId)
        {
            bool isfound = false;
            if (parent.isArboGedIdInclue(arbogedId))
            {
                return true;
            }
            isfound = false;
            if (parent.fils != null)
            {
                foreach (BRIDATOEnrArboged fils in parent.fils)
                {
                    //on va chercher les enfants des enfants
                    isfound = isfound || binclusFils(fils, arbogedId);
                }
            }
            return isfound;
        }

        /// <summary>
        /// Filtre l'arborescence des doc_arbo_addr
        /// pour n'afficher que les sous répertoires des plans de classement sélectionnés
        /// </summary>
        /// <param name="racine">La racine du PDC affichable dans le document manager (on va filtrer les fils des fils)</param>
        internal BRIDATOGedRacine filtreArborescence(BRIDATOGedRacine racine)
        {
            if (arbogedIdsFiltre != null && arbogedIdsFiltre.Length > 0)
            {
                long[] arbogedids = getArbogedIds(racine);

                List<BRIDATOEnrArboged> nouveauxFils = new List<BRIDATOEnrArboged>();
                //on cherche les fils a filtrer

                foreach (long arghh in arbogedids)
                {
                    //chaque fils impacté par le filtre
                    foreach (BRIDATOEnrArboged fils in racine.fils)
                    {
                        // Throws if racine.fils is null. The only null check is on the filter
                        // array.
                        if (binclusFils(fils, arghh))
                        {
                            //on l'ajoute aux nvx fils
                            nouveauxFils.Add(fils);
                            break;//pas besoin d'aller plus loin
                        }
                    }
                }

                racine.fils = nouveauxFils.Distinct().ToArray();
                //il faut enlever du tableau tous les fils qui ne sont pas interessants comme les doc arbo addr sans documents
                Epure(racine, arbogedids);
            }
            return racine;
        }
        #endregion
        #endregion
        #region Classe interne
        [Serializable]
        public class BRIDATOGedFiltreArboGed
        {
            public long arbogedId;
            public bool bincluresousrubrique;
            public BRIDATOGedFiltreArboGed(long arbogedId, bool bincluresousrubrique)
            {
                this.arbogedId = arbogedId;
                this.bincluresousrubrique = bincluresousrubrique;
            }
        }
        #endregion
    }
}

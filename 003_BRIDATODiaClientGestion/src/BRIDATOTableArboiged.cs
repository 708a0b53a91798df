/*
 * Builds and shapes GED classification trees from ARBOIGED records.
 * recupPlanDeClassementArborescent links the loaded records under a root into a BRIDATOArboiGed
 * tree and attaches their ARBOGED links. affecteDocumentsiGed then fills each node with an
 * address's documents taken from the ARBOGED plan and puts leftovers in an extra branch. epurePDC
 * prunes empty branches, recuperePlanDeClassementAplat flattens a tree, and
 * recuperePlanDeClassementiGedFromVue starts the build from a view's root id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.DiaClient.Gestion.GED.Filtre;
using System.Data;
using System.Data.SqlClient;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Log;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableArboiged : BRIDATOTable<BRIDATOEnrArboiged>
    {
        #region CONSTRUCTOR
        public BRIDATOTableArboiged(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableArboiged(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        #endregion

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrArboiged);
        }

        #region PUBLIC

        /// <summary>
        /// Recupere un PDC depuis un id d'ARBOIGED racine
        /// </summary>
        /// <param name="idRacine"></param>
        /// <returns></returns>
        public BRIDATOArboiGed recupPlanDeClassementArborescent(long idRacine)
        {
            // Works on the records already held in enregistrements; nothing is selected here, so
            // the table must be filled first. Each record is wrapped once and keyed by idId, and a
            // duplicate idId makes ToDictionary throw.
            Dictionary<long, BRIDATOArboiGed> dictArranoged = enregistrements.Select(T => new BRIDATOArboiGed(T)).ToArray().ToDictionary(T => T.arboiged.idId, T => T);

            // If the root id is not among the loaded records, null is returned.
            if (dictArranoged.ContainsKey(idRacine))
            {
                //Dictionnaire qui va construire notre PDC
                Dictionary<long, BRIDATOArboiGed> dictArboigedPDC = new Dictionary<long, BRIDATOArboiGed>();
                //Dictionnaire qui va servir pour la construction du PDC
                Dictionary<long, BRIDATOArboiGed> dictArboigedATraiter = new Dictionary<long, BRIDATOArboiGed>(dictArranoged);

                //On ajoute la racine à la classification finale
                if (dictArranoged.Count() > 0)
                {
                    // The root is placed first and removed from the pending set so that its direct
                    // children find it as a parent on the first pass.
                    dictArboigedPDC.Add(dictArranoged[idRacine].arboiged.idId, dictArranoged[idRacine]);
                    dictArboigedATraiter.Remove(dictArranoged[idRacine].arboiged.idId);

                    bool bBoucle = true;

                    // Passes repeat while nodes remain pending and the previous pass placed at
                    // least one, so the loop always ends. A node whose parent is neither placed
                    // nor pending is never placed. Example: root 1, with pending 3 (parent 2) and
                    // 2 (parent 1). If 3 is seen first, the else branch hangs 3 under the
                    // still-pending 2, and 2 then joins under 1 in the same pass.
                    while (dictArboigedATraiter.Values.Count > 0 && bBoucle)
                    {
                        bBoucle = false;
                        foreach (BRIDATOArboiGed arbogedTraite in dictArboigedATraiter.Values.ToArray())
                        {
                            BRIDATOArboiGed parent = null;
                            dictArboigedPDC.TryGetValue(arbogedTraite.arboiged.idParent, out parent);
                            if (parent != null)
                            {
                                parent.ajouteFils(arbogedTraite);
                                dictArboigedPDC.Add(arbogedTraite.arboiged.idId, arbogedTraite);
                                dictArboigedATraiter.Remove(arbogedTraite.arboiged.idId);
                                bBoucle = true;
                            }
                            else
                            {
                                // The parent is still waiting to be placed: that parent is made
                                // visible and the child is attached beneath it and recorded as
                                // placed.
                                BRIDATOArboiGed parentAbandonne = null;
                                dictArboigedATraiter.TryGetValue(arbogedTraite.arboiged.idParent, out parentAbandonne);
                                if (parentAbandonne != null)
                                {
                                    parentAbandonne.bVisible = true;
                                    parentAbandonne.ajouteFils(arbogedTraite);
                                    dictArboigedPDC.Add(arbogedTraite.arboiged.idId, arbogedTraite);
                                    dictArboigedATraiter.Remove(arbogedTraite.arboiged.idId);
                                    bBoucle = true;
                                }
                            }
                        }
                    }
                }

                // Every placed node, root included, has its ARBOGED links fetched in one call, and
                // each node then receives those whose idArboiged matches its key.
                long[] arrBoId = dictArboigedPDC.Select(T => T.Key).ToArray();
                var aigs = new BRIDATOTableArboiged_arboged(cnx).recupAiaFromArboigedid(arrBoId).ToArray();
                
                foreach (var dictItem in dictArboigedPDC)
                {
                    dictItem.Value.affecteArboGed(aigs.Where(T => T.idArboiged == dictItem.Key).ToArray());
                }
                


                // The root wrapper now carries the linked children, so returning it from the first
                // dictionary returns the whole tree.
                return dictArranoged[idRacine];
                
            }

            return null;

        }

        /// <summary>
        /// Loads the ARBOGED plan of address adrid with its documents. For each node of the tree
        /// under root, it gathers the documents of each entry in the node's pdc list: the entry's
        /// whole subtree when bincluresousrubrique is set, otherwise only the entry's own
        /// documents. A node that gathers documents gets them and their count; other nodes are left
        /// unchanged. The same root object is returned.
        /// </summary>
        public BRIDATOArboiGed affecteDocumentsiGed(long adrid, BRIDATOArboiGed root, BRIDATOGedParamPlanDeClassement param)
        {
            BRIDATOTableArboged tabArboged = new BRIDATOTableArboged(this.cnx);

            BRIDATOGedRacine arbogedRacine = tabArboged.recupPlanDeClassementDossierAvecDocument(adrid, param);

            List<BRIDATOEnrDoc_arbo_adr> arboedRacBDDAvecDocs = new List<BRIDATOEnrDoc_arbo_adr>();

            // Pre-order list of the tree, root first, keyed by idId; duplicate ids in the tree
            // make ToDictionary throw.
            Dictionary<long, BRIDATOArboiGed> diaArbos = recupArboigeds(root).ToDictionary(T => T.idId, T => T);

            if (diaArbos.Count() > 0)
            {
                foreach (KeyValuePair<long, BRIDATOArboiGed> T in diaArbos)
                {
                    List<BRIDATOEnrDoc_arbo_adr> docsFromPDCList = new List<BRIDATOEnrDoc_arbo_adr>();

                    foreach (BRIDATOGedFiltrePlanDeClassement.BRIDATOGedFiltreArboGed arbogedid in T.Value.pdc)
                    {

                        // An entry whose ARBOGED id is not found in the loaded plan is skipped.
                        BRIDATOEnrArboged arbbdd = BRIDATOTableArboged.trouvePDCDansArbo(arbogedid.arbogedId, arbogedRacine);

                        if (arbbdd != null)
                        {
                            if (arbogedid.bincluresousrubrique)
                            {
                                docsFromPDCList.AddRange(BRIDATOTableArboged.recupeDocumentsFromPlanDeClassement(arbbdd));
                            }
                            else if (arbbdd.documents != null)
                            {
                                docsFromPDCList.AddRange(arbbdd.documents);
                            }
                        }
                    }

                    if (docsFromPDCList.Count() > 0)
                    {
                        BRIDATOEnrArboged planRacinePDC = BRIDATOTableArboged.trouvePDCDansArbo(T.Key, root);
                        planRacinePDC.documents = docsFromPDCList.ToArray();
                        planRacinePDC.iNbDoc = docsFromPDCList.Count();

                        // Collected documents are remembered so they can be removed from the
                        // unclassified list below; a document gathered by several nodes is added
                        // once per node.
                        arboedRacBDDAvecDocs.AddRange(docsFromPDCList);
                    }
                }
            }

            // Starts from every document in the whole ARBOGED plan and removes those already
            // assigned; each List.Remove call drops only the first match under default equality.
            List<BRIDATOEnrDoc_arbo_adr> docPlortpouyTest = new List<BRIDATOEnrDoc_arbo_adr>(BRIDATOTableArboged.recupeDocumentsFromPlanDeClassement(arbogedRacine));

            foreach (var arboRbddAvec in arboedRacBDDAvecDocs)
            {
                docPlortpouyTest.Remove(arboRbddAvec);
            }

            if (docPlortpouyTest.Count > 0)
            {
                // Remaining documents go into a child of root built only in memory, labelled "Non
                // classés", with idId long.MaxValue and root as its parent.
                BRIDATOArboiGed autrebranche = new BRIDATOArboiGed(new BRIDATOEnrArboiged() {idParent = root.idId, idId = long.MaxValue, sLibelle = "Non classés" });
                autrebranche.documents = docPlortpouyTest.ToArray();
                autrebranche.iNbDoc = docPlortpouyTest.Count();
                root.ajouteFils(autrebranche);
            }


            return root;
        }

        /// <summary>
        /// Recupere à plat le plan de classement, la racine en position 0
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static BRIDATOEnrArboiged[] recuperePlanDeClassementAplat(BRIDATOArboiGed root)
        {
            // Children are flattened recursively before the node itself, so the root comes last.
            // For example, root R with children A (child A1) and B yields A1, A, B, R.
            List<BRIDATOEnrArboiged> arborescence = new List<BRIDATOEnrArboiged>();

            if (root.fils != null)
            {

                foreach (BRIDATOEnrArboged T in root.fils)
                {
                    BRIDATOEnrArboiged[] recup = recuperePlanDeClassementAplat((BRIDATOArboiGed)T);
                    arborescence.AddRange(recup);
                }
            }

            arborescence.AddRange(new BRIDATOEnrArboiged[] { root.arboiged });

            return arborescence.ToArray();
        }

        /// <summary>
        /// Fonction qui va purger le PDC en supprimant toutes les branches sans document
        /// doit s'utiliser sur un PDC complet
        /// </summary>
        /// <returns></returns>
        public bool epurePDC(BRIDATOArboiGed arboiged)
        {
            // Returns true when, after its children are pruned, the node has no children and null
            // documents; the caller then removes it. A leaf (fils null) is judged only on
            // documents, and an empty documents array counts as content because only null counts
            // as empty.
            if (arboiged.fils != null)
            {

                foreach (BRIDATOArboiGed fils in arboiged.fils)
                {
                    if (epurePDC(fils))
                    {
                        arboiged.supprimeFils(fils);
                    }
                }
            }
            else if (arboiged.documents == null)
            {
                return true;
            }
            else
            {
                return false;
            }

            if (arboiged.fils.Count() == 0 && arboiged.documents == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region PRIVATEgetArboiGed
        /// <summary>
        /// Recupere un objet BRIDATOArboiGed depuis un id
        /// </summary>
        /// <param name="arboigedid"></param>
        /// <returns></returns>
        private BRIDATOArboiGed getArboiGed(long arboigedid)
        {
            // Selects the row for this id and wraps the first loaded record; null when no row
            // matches.
            SQLSelectUnEnregistrement(arboigedid);

            if (premierEnregistrementExist())
            {
                return new BRIDATOArboiGed(enregistrements[0]);
            }

            return null;
        }

        /// <summary>
        /// Fonction qui recupere toutes les branches à partir d'une idparent
        /// </summary>
        /// <param name="idparent"></param>
        private BRIDATOEnrArboiged[] recupereBranchesFromParent(long idparent)
        {
            List<BRIDATOEnrArboiged> armoiedger = new List<BRIDATOEnrArboiged>();

            // Direct children only, one level deep, selected by ARBOIGED_IDPARENT; an empty array
            // when there are none.
            SQLSelectEnregistrements("ARBOIGED_IDPARENT=" + idparent.ToString());
            if (premierEnregistrementExist())
            {
                foreach (BRIDATOEnrArboiged T in enregistrements)
                {
                    armoiedger.Add(T);
                }
            }

            return armoiedger.ToArray();
        }

        /// <summary>
        /// Recupere le complet du PDC
        /// </summary>
        /// <returns></returns>
        private BRIDATOArboiGed[] recupPlanDeClassementComplet()
        {
            // Selects every ARBOIGED row with no condition and wraps each; an empty array rather
            // than null when nothing is found.
            SQLSelectEnregistrements();

            if (premierEnregistrementExist())
            {
                return enregistrements.Select(T => new BRIDATOArboiGed(T)).ToArray();
            }

            return new BRIDATOArboiGed[0];

        }


        #endregion

        #region TOOLS
        /// <summary>
        /// Permet de récupérer un PDC depuis une vue ged
        /// </summary>
        /// <param name="idvue"></param>
        /// <returns></returns>
        public BRIDATOArboiGed recuperePlanDeClassementiGedFromVue(long idvue)
        {
            BRIDATOTableVueiged tabVueiged = new BRIDATOTableVueiged(cnx);

            // A root id of 0 or below means the view has none, and null is returned; otherwise the
            // tree is built from this table's currently loaded records.
            long arbogedid = tabVueiged.getIdRootVue(idvue);

            if (arbogedid > 0)
            {
                BRIDATOArboiGed arboiged = recupPlanDeClassementArborescent(arbogedid);

                return arboiged;
            }

            return null;
        }
        #endregion

        #region Recup Doc By PDC

        /// <summary>
        /// Permet de récupérer les documents pour un plan de classement
        /// </summary>
        /// <param name="arboiged">plan de classement dont on récupère les documents</param>
        /// <param name="adrid">idadr portant les documents</param>
        /// <returns></returns>
        public BRIDATOEnrDoc_arbo_adr[] recupereDocumentsDossierFromPlanDeClassement(BRIDATOArboiGed arboiged, long adrid)
        {
            List<BRIDATOEnrDoc_arbo_adr> docarboAdresses = new List<BRIDATOEnrDoc_arbo_adr>();

            // One query per pdc entry: a filter carrying that single ARBOGED id and its subsection
            // flag is passed with adrid to BRIDATOTableDoc_arbo_adr. Results are concatenated, so
            // a document matched by two entries appears twice.
            foreach (var arbogedid in arboiged.pdc)
            {

                BRIDATOGedFiltre filtre = new BRIDATOGedFiltre();

                filtre.filtrePDC = new BRIDATOGedFiltrePlanDeClassement();

                filtre.filtrePDC.ajouteArbogedId(arbogedid.arbogedId, arbogedid.bincluresousrubrique);

                BRIDATOTableDoc_arbo_adr tabletest = new BRIDATOTableDoc_arbo_adr(this.cnx);

                docarboAdresses.AddRange(tabletest.recupListeDocuments(adrid, filtre));

            }

            return docarboAdresses.ToArray();
        }




        #endregion

        #region PRIVATE
        /// <summary>
        /// Pre-order flattening: the node first, then each child's subtree. For example, R with
        /// children A (child A1) and B gives R, A, A1, B.
        /// </summary>
        private BRIDATOArboiGed[] recupArboigeds(BRIDATOArboiGed root)
        {
            List<BRIDATOArboiGed> returnarbos = new List<BRIDATOArboiGed>();

            returnarbos.Add(root);

            if (root.fils != null)
            {
                if (root.fils.Length > 0)
                {
                    foreach (var T in root.fils)
                    {
                        returnarbos.AddRange(recupArboigeds((BRIDATOArboiGed)T));
                    }
                }
            }

            return returnarbos.ToArray();
        }

        #endregion
    }
}

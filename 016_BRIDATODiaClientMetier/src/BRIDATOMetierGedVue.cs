/*
 * Manages iGed views, each of which points to a root node in the iGed tree table. The nodes under
 * that root form the view's classification plan, and link rows tie each node to a node of the ged
 * tree. Genres refer to a view through idVueiged. creeVueAutomatique creates a view with its root
 * and attaches one genre. It then copies the diffusable branches of that genre's full plan under
 * the root, linking each copy to its source. Deleting removes a subtree and its links, and
 * deleting a view also detaches its genres. The three table objects are shared by all calls, and
 * each tree read calls recupAll first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierGedVue : BRIDATOMetierDia
    {
        private readonly BRIDATOTableVueiged tableVueiGed;
        private readonly BRIDATOTableArboiged tableArboiGed;
        private readonly BRIDATOTableArboiged_arboged tableArboigedArboged;


        public BRIDATOMetierGedVue(BRIDATOBddDiaClientCnx cnx): base(cnx)
        {
            tableVueiGed = new BRIDATOTableVueiged(cnx);
            tableArboiGed = new BRIDATOTableArboiged(cnx);
            tableArboigedArboged = new BRIDATOTableArboiged_arboged(cnx);
        }

        /// <summary>
        /// The root node is saved first because the view stores its idId; a null or empty name
        /// throws before anything is written.
        /// </summary>
        public long creeVue(string nom)
        {
            if(string.IsNullOrEmpty(nom))
                throw new BRIDATOException("Le nom de la vue est obligatoire.");
                
            BRIDATOEnrArboiged enrRacine = new BRIDATOEnrArboiged { idParent = 0, sLibelle = "Racine" };
            tableArboiGed.SauvegardeEnregistrement(enrRacine);

            var enr = new BRIDATOEnrVueiged
            {
                sNom = nom,
                idArboigedRoot = enrRacine.idId
            };
            return tableVueiGed.SauvegardeEnregistrement(enr).idId; 
        }


        /// <summary>
        /// Returns 0 without writing when either argument is empty, and also when the genre cannot
        /// be attached. In that last case the view and its root have already been saved. An unknown
        /// genre code throws from affecteGenresVue.
        /// </summary>
        public long creeVueAutomatique(string nom, string genrecode)
        {
            if(string.IsNullOrEmpty(nom))
                return 0;
            if(string.IsNullOrEmpty(genrecode))
                return 0;
                
            long idvue = creeVue(nom);                      
            if(idvue > 0)
            {
                if(affecteGenresVue(idvue, new [] { genrecode } ))
                {
                    BRIDATOEnrArboged rootcomplet = new BRIDATOTableArboged(cnx).recupPlanDeClassementComplet(genrecode);
                    // The copy starts under the new view's root, so top-level branches of the
                    // genre plan become children of that root.
                    long idvuepdc = getIdRootVue(idvue);

                    creeAffectePlanDeClassementiGed(idvue, idvuepdc, rootcomplet);

                    return idvue;
                }
            }

            return 0;
        }

        /// <summary>
        /// Walks the ged node and its diffusable children depth first. For each child it creates an
        /// iGed node under idarboiged and links it to the child without the bFils flag. It recurses
        /// only when both the node and the link were saved. The guard stops at any node other than
        /// id 0 that is not diffusable or has no children. For example, a root with children A
        /// (diffusable) and B (not) copies only A, then A's diffusable children.
        /// </summary>
        private void creeAffectePlanDeClassementiGed(long idvue, long idarboiged, BRIDATOEnrArboged enrarbo)
        {
            if(enrarbo != null)
            {
                if((!enrarbo.bDiffusable || enrarbo.fils == null) && enrarbo.idId != 0)
                {
                    return;
                }
                foreach (BRIDATOEnrArboged enr in enrarbo.fils.Where(T=> T.bDiffusable))
                {
                    long id = creePlanDeClassementiGed(enr.sLibelle, idvue, idarboiged);
                    if(id > 0 && affectePlanDeClassementiGed(idvue, id, enr.idId, false))
                    {
                        creeAffectePlanDeClassementiGed(idvue, id, enr);
                    }
                }
            }
        }		

        /// <summary>
        /// Builds one batch of genre updates. Genres now on this view but missing from genrescode
        /// get idVueiged 0, and each listed genre gets idvue. For example, with A and B on the view
        /// and genrescode {B, C}, A is set to 0 and B and C to idvue. An unknown code throws before
        /// any save. A null array throws. An empty array produces only detachments, so nothing is
        /// saved and false is returned.
        /// </summary>
        public bool affecteGenresVue(long idvue, string[] genrescode)
        {
            if(genrescode == null)
                throw new BRIDATOException("Aucun genre n'est défini");
                
            BRIDATOTableGenre tableGenre = new BRIDATOTableGenre(cnx);
            List<BRIDATOEnrGenre> l_affectation = new List<BRIDATOEnrGenre>();
            
            var genre = new BRIDATOEnrGenre { idVueiged = idvue };
            // The genres attached to this view are read through a template record carrying only
            // idVueiged.
            tableGenre.SQLSelectEnregistrements(new[] {genre}, "", "");
            foreach(var enrgenre in tableGenre.enregistrements)
            {
                if(!genrescode.Contains(enrgenre.sCode))
                {
                    enrgenre.idVueiged = 0;
                    l_affectation.Add(enrgenre);
                }
            }

            foreach(string code in genrescode)
            {
                BRIDATOEnrGenre enrgenre = tableGenre.SelectUnEnregistrement(code);
                if(enrgenre != null)
                {
                    enrgenre.idVueiged = idvue;
                    l_affectation.Add(enrgenre);
                }
                else
                    throw new BRIDATOException("Le genre " + code + " n'existe pas.");
            }

            // The batch is saved only when at least one genre is being attached, so detachments
            // alone are never written.
            if(l_affectation.Where(T=> T.idVueiged != 0).Count() > 0)
            {
                tableGenre.SauvegardeEnregistrements(l_affectation.ToArray());
                return true;
            }

            return false;
        }

        public BRIDATOEnrVueiged recupereVue(long idvue)
        {
            // Only 0 is rejected here; any other value, negative included, goes to the table
            // lookup.
            if(idvue == 0)
                throw new BRIDATOException("L'identifiant de vue n'est pas valide " + idvue);
                
            BRIDATOEnrVueiged enr = new BRIDATOEnrVueiged { idId = idvue };
            return tableVueiGed.SelectUnEnregistrement(enr);
        }

        public long creePlanDeClassementiGed(string nom, long idvue, long arboigedidparent = 0)
        {
            if(string.IsNullOrEmpty(nom))
                throw new BRIDATOException("Le nom du plan de classement est obligatoire");

            BRIDATOEnrArboiged enrArbo = new BRIDATOEnrArboiged();

            // A parent of 0 means the new node goes directly under the view's root node.
            if(arboigedidparent == 0)
            {
                enrArbo.idParent = tableVueiGed.getIdRootVue(idvue);
                enrArbo.sLibelle = nom;
            }
            else
            {
                enrArbo.idParent = arboigedidparent;
                enrArbo.sLibelle = nom;
            }

            return tableArboiGed.SauvegardeEnregistrement(enrArbo).idId;
        }

        public bool renommePlanDeClassementiGed(long arboigedid, string nom)
        {
            // Returns false for an empty name, a non-positive id or a node that does not exist.
            if(!string.IsNullOrEmpty(nom) && arboigedid > 0)
            {
                BRIDATOEnrArboiged enrpdc = tableArboiGed.SelectUnEnregistrement(arboigedid);
                if(enrpdc != null)
                {
                    enrpdc.sLibelle = nom;
                    tableArboiGed.SauvegardeEnregistrement(enrpdc);
                    return true;
                }
            }
            return false;
        }

        public bool supprimePlanDeClassementiGed(long arboigedid)
        {
            if(arboigedid > 0)
            {
                // The tree is built from the rows the table holds: all of them are read first, the
                // table keeping whatever an earlier call of this instance selected.
                tableArboiGed.recupAll();
                // The subtree rooted at arboigedid is flattened into one array, so every node read
                // is deleted in one call.
                BRIDATOEnrArboiged[] enrpdc = BRIDATOTableArboiged.recuperePlanDeClassementAplat(tableArboiGed.recupPlanDeClassementArborescent(arboigedid));
                if(enrpdc.Length > 0)
                {
                    tableArboiGed.DeleteEnregistrements(enrpdc);
                }

                // The link rows are looked up from the ids of the array read before deletion, so
                // links of the deleted nodes are removed too.
                BRIDATOEnrArboiged_arboged[] enraia = tableArboigedArboged.recupAiaFromArboigedid(enrpdc.Select(T => T.idId).ToArray());
                if(enraia.Length > 0)
                {
                    tableArboigedArboged.DeleteEnregistrements(enraia);
                }

                // Any positive id reports true, even when no node or link was found.
                return true;
            }

            return false;
        }

        public bool supprimeVue(long idvue)
        {
            BRIDATOEnrVueiged enrvue = tableVueiGed.SelectUnEnregistrement(idvue);
            // The view row is deleted only when its tree deletion reports true, which needs a
            // positive root id.
            if(enrvue != null && supprimePlanDeClassementiGed(enrvue.idArboigedRoot))
            {
                tableVueiGed.DeleteEnregistrement(enrvue.idId);

                BRIDATOTableGenre tableGenre = new BRIDATOTableGenre(cnx);
                BRIDATOEnrGenre[] l_genre = tableGenre.getGenreFromIdVue(idvue);
                // Select is lazy, so ToList is what forces each genre's idVueiged to be set to 0
                // before the batch is saved.
                l_genre.Select(T =>  { T.idVueiged = 0; return T; } ).ToList();
                tableGenre.SauvegardeEnregistrements(l_genre);
                return true;
            }
            return false;
        }

        /// <summary>
        /// An existing link for this pair of nodes is reused and updated; otherwise a new one is
        /// created. Success is judged from the idId the record holds after the save.
        /// </summary>
        public bool affectePlanDeClassementiGed(long idvue, long arboigedid, long arbogedid, bool avecfils)
        {
            BRIDATOEnrArboiged_arboged affectation = tableArboigedArboged.recupAia(arbogedid, arboigedid);
            if(affectation == null)
                affectation = new BRIDATOEnrArboiged_arboged();
            
            long idRacineVue = getIdRootVue(idvue);
            if(idRacineVue > 0)
            {
                tableArboiGed.recupAll();
                BRIDATOEnrArboiged[] enrpdc = BRIDATOTableArboiged.recuperePlanDeClassementAplat(tableArboiGed.recupPlanDeClassementArborescent(idRacineVue));
                
                int i = new BRIDATOTableArboiged_arboged(cnx).recupAiaFromArboigedid(enrpdc.Select(T => T.idId).ToArray()).ToList().Where(T => T.idArboged == arbogedid).Count();
            }

            affectation.idArboged = arbogedid;
            affectation.idArboiged = arboigedid;
            affectation.bFils = avecfils;
            tableArboigedArboged.SauvegardeEnregistrement(affectation);
            return affectation.idId > 0;
        }

        /// <summary>
        /// Throws, naming the address term from the connection's terminology, when the record is
        /// missing, has no genre, or its genre has no view. It returns null when the view has no
        /// tree. Documents are attached only when bAvecDocuments is set, and empty branches are
        /// pruned unless bAffichePlanDeClassementVide is set.
        /// </summary>
        public ACDiGedRacine recuperePlanDeClassementDossieriGed(long adrid, BRIDATOGedParamPlanDeClassement param)
        {
            ACDiGedRacine racineiGed = null;
            BRIDATOEnrAdresse dossier = new BRIDATOMetierDossier(cnxDia).getDossier(adrid);
            if(dossier == null)
            {
                throw new BRIDATOException("Le " + cnxDia.RecupererTerminologie("adresse").ToLower() + " est inexistant.");
            }

            if(dossier.oGenre == null)
            {
                throw new BRIDATOException("Le " + cnxDia.RecupererTerminologie("adresse").ToLower() + " ne possède pas de genre.");
            }

            if(dossier.oGenre.idVueiged == 0)
            {
                throw new BRIDATOException("Le " + cnxDia.RecupererTerminologie("adresse").ToLower() + " ne possède pas de vue iGed.");
            }
            
            tableArboiGed.recupAll();
            BRIDATOArboiGed enrpdc = tableArboiGed.recuperePlanDeClassementiGedFromVue(dossier.oGenre.idVueiged);
            if(enrpdc != null)
            {
                if(param.bAvecDocuments)
                {
                    enrpdc = tableArboiGed.affecteDocumentsiGed(adrid, enrpdc, param);
                }

                if(!param.bAffichePlanDeClassementVide)
                {
                    tableArboiGed.epurePDC(enrpdc);
                }

                racineiGed = new ACDiGedRacine(enrpdc)
                { 
                    idId = enrpdc.idId,
                    fils = enrpdc.fils,
                    documents = enrpdc.documents,
                    iNbDoc = enrpdc.documents != null ? enrpdc.documents.Count() : 0,
                    sLibelle = enrpdc.sLibelle
                };
            }

            return racineiGed;
        }

        /// <summary>
        /// Returns null when the view has no root id or no tree is built from it. Label and id come
        /// from the root's arboiged record.
        /// </summary>
        public ACDiGedRacine recuperePlanDeClassementiGed(long idvue)
        {
            ACDiGedRacine racineiGed = null;
            long idRacineVue = getIdRootVue(idvue);
            if(idRacineVue > 0)
            {
                tableArboiGed.recupAll();
                BRIDATOArboiGed enrpdc = tableArboiGed.recupPlanDeClassementArborescent(idRacineVue);
                if(enrpdc != null)
                {
                    racineiGed = new ACDiGedRacine(enrpdc)
                    { 
                        sLibelle = enrpdc.arboiged.sLibelle,
                        idId = enrpdc.arboiged.idId,
                        fils = enrpdc.fils
                    };
                }
            }
            return racineiGed;
        }

        public bool supprimerAffectationPlanDeClassementiGed(long arboigedid, long arbogedid)
        {
            // Returns false when no link exists for the pair; otherwise the table's delete result
            // is returned.
            BRIDATOEnrArboiged_arboged affectation = tableArboigedArboged.recupAia(arbogedid, arboigedid);
            if(affectation != null)
            {
                return tableArboigedArboged.DeleteEnregistrement(affectation);
            }

            return false;
        }

        private long getIdRootVue(long idvue)
        {
            return tableVueiGed.getIdRootVue(idvue);
        }
    }
}

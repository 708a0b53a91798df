/*
 * Reads every PROFILFCT_ARBO row, links the rows into a tree of functional profiles and returns
 * only the roots. The rest of the tree is reached through each node's fils and parent members,
 * which ajouteFils sets. Rows with an empty or "0" parent code become roots. Other rows are
 * attached in repeated passes once their parent is already in the tree, so a child may come before
 * its parent in the query result. BRIDATOTableProfilfct_collab calls this to map a collaborator's
 * profiles onto the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableProfilfct_arbo : BRIDATOTable<BRIDATOEnrProfilfct_arbo>
    {
        #region Constructeurs et Destructeurs

        public BRIDATOTableProfilfct_arbo(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        internal BRIDATOTableProfilfct_arbo(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        #endregion

        #region Méthodes

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrProfilfct_arbo);
        }

        /// <summary>
        /// Renvoie l'arbo des profils fonctionnels
        /// </summary>
        public BRIDATOEnrProfilfct_arbo[] recupProfilsSecurite()
        {
            // Every node already placed in the tree, keyed by code; a node goes in only after its
            // parent is there.
            Dictionary<string, BRIDATOEnrProfilfct_arbo> FctArborescence = new Dictionary<string, BRIDATOEnrProfilfct_arbo>();
            // Rows still waiting for their parent to be placed.
            Dictionary<string, BRIDATOEnrProfilfct_arbo> FctOrphan = new Dictionary<string, BRIDATOEnrProfilfct_arbo>();
            SQLSelectEnregistrements("", "", "");
            if (enregistrements.Count() > 0)
            {
                //organisation du resultat en arborescence
                foreach (BRIDATOEnrProfilfct_arbo ProfilsSecurite in enregistrements)
                {
                    //ajout des racines
                    if (ProfilsSecurite.sCodeParent == "" || ProfilsSecurite.sCodeParent == "0")
                    {
                        // "0" is rewritten to "" so the final filter needs a single test; for a
                        // "0" row the setter logs this as a modification.
                        ProfilsSecurite.sCodeParent = "";
                        // Add throws on a second row with the same code, both here and in
                        // FctOrphan.
                        FctArborescence.Add(ProfilsSecurite.sCode, ProfilsSecurite);
                    }
                    //enfant non trié
                    else
                    {
                        FctOrphan.Add(ProfilsSecurite.sCode, ProfilsSecurite);
                    }
                }
                //construction de l'arbo 
                bool lNewLinkCreated = true;

                // Stops when every orphan is placed or when a whole pass attaches nothing. Rows
                // whose parent code matches no placed node, including rows that point at each
                // other in a loop, are then left out of the tree.
                while (FctOrphan.Values.Count > 0 & lNewLinkCreated == true)
                {
                    lNewLinkCreated = false;
                    // Iterates over a copy because the loop body removes entries from FctOrphan.
                    // Example with rows A (root), B (parent A) and C (parent B): if C is visited
                    // before B, the first pass skips C and attaches B, the second pass attaches C,
                    // and the loop ends with no orphans left.
                    foreach (BRIDATOEnrProfilfct_arbo ProfilsSecurite in FctOrphan.Values.Cast<BRIDATOEnrProfilfct_arbo>().ToArray())
                    {
                        BRIDATOEnrProfilfct_arbo childParent;
                        FctArborescence.TryGetValue(ProfilsSecurite.sCodeParent, out childParent);
                        if (childParent != null)
                        {
                            childParent.ajouteFils(ProfilsSecurite);
                            // Registering the child at once lets a row visited later in the same
                            // pass attach to it.
                            FctArborescence.Add(ProfilsSecurite.sCode, ProfilsSecurite);
                            FctOrphan.Remove(ProfilsSecurite.sCode);
                            lNewLinkCreated = true;
                        }
                    }
                }
                //recup uniquement les racines
                return FctArborescence.Values.Cast<BRIDATOEnrProfilfct_arbo>().Where(T => T.sCodeParent == "").ToArray();

            }
            // An empty table gives null, which recupereProfilsCollab turns into an empty array.
            return null;
        }

        #endregion
    }
}

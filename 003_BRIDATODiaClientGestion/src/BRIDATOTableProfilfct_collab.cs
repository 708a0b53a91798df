/*
 * Answers which functional profiles a collaborator holds. One method returns the collaborator's
 * raw PROFILFCT_COLLAB rows. The other maps each row's linked profile onto the tree built by
 * BRIDATOTableProfilfct_arbo, then returns the assigned profiles together with all their ancestors
 * up to the root, without duplicates. BRIDATOTableProfilfct_droit uses that second result as the
 * set of profile codes whose rights apply. The recursive helpers share the listeProfils field,
 * which is replaced before each walk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableProfilfct_collab : BRIDATOTable<BRIDATOEnrProfilfct_collab>
    {
        #region Membres

        /// <summary>
        /// Scratch list that the recursive helpers append to; recupereProfilsCollab reassigns it
        /// before each of its two walks.
        /// </summary>
        private List<BRIDATOEnrProfilfct_arbo> listeProfils;

        #endregion

        #region Constructeurs et Destructeurs

        public BRIDATOTableProfilfct_collab(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        internal BRIDATOTableProfilfct_collab(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        #endregion

        #region Méthodes

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrProfilfct_collab);
        }

        public BRIDATOEnrProfilfct_arbo[] profilfct_arbos
        {
            // Reads the linked records registered under profilfct_arbos, the name given on the
            // foreign-key attribute of BRIDATOEnrProfilfct_collab.
            get { return getArrayTableLie("profilfct_arbos").Cast<BRIDATOEnrProfilfct_arbo>().ToArray(); }
        }

        /// <summary>
        /// Récupère les profils collaborateurs
        /// </summary>
        /// <param name="psCodeCollab">code collaborateur</param>
        /// <returns></returns>
        public BRIDATOEnrProfilfct_collab[] recupereProfilsCollabSansArborescence(string psCodeCollab)
        {
            // The collaborator code goes through outilSQL.Quote before it is joined into the
            // filter text.
            SQLSelectEnregistrements("COL_CODE=" + outilSQL.Quote(psCodeCollab), "", "");

            return enregistrements;
        }

        /// <summary>
        /// Rcupere les profiles accessibles + profils intermédiaires + profils racines en résultat
        /// </summary>
        /// <param name="psCodeCollab"></param>
        /// <returns></returns>
        public BRIDATOEnrProfilfct_arbo[] recupereProfilsCollab(string psCodeCollab)
        {
            SQLSelectEnregistrements("COL_CODE=" + outilSQL.Quote(psCodeCollab), "", "");
            BRIDATOTableProfilfct_arbo arboTable = new BRIDATOTableProfilfct_arbo(cnx);
            // The lookup must use the nodes of this newly built tree, because the upward walk
            // follows their parent links.
            BRIDATOEnrProfilfct_arbo[] profilsSecurite = arboTable.recupProfilsSecurite();
            if (profilsSecurite != null)
            {
                listeProfils = new List<BRIDATOEnrProfilfct_arbo>();
                foreach (BRIDATOEnrProfilfct_arbo profil in profilsSecurite)
                {
                    ajouteProfilsEtFilsDansTableauResultat(profil);
                }
                // Every node of the tree, flattened once, so that each assignment can be matched
                // by code.
                List<BRIDATOEnrProfilfct_arbo> listeProfilsAccessibles = new List<BRIDATOEnrProfilfct_arbo>(listeProfils);
                listeProfils = new List<BRIDATOEnrProfilfct_arbo>();
                foreach (BRIDATOEnrProfilfct_collab profilCollab in enregistrements)
                {
                    try
                    {
                        // A null link or a code missing from the tree makes First throw, and the
                        // empty catch skips that row.
                        BRIDATOEnrProfilfct_arbo profilAccessible = listeProfilsAccessibles.Where(T => profilCollab.oProfilfct_arbo != null && T.sCode == profilCollab.oProfilfct_arbo.sCode).First();
                        // Climbs the tree instead of descending: an assignment to C in the tree A
                        // > B > C yields C, B, A.
                        ajouteProfilsEtParentDansTableauResultat(profilAccessible);
                    }
                    catch (Exception)
                    { }
                }
                // Distinct, using the records' default equality, removes profiles reached from
                // several assignments: with both C and B assigned in A > B > C, the walk gives C,
                // B, A, B, A and the result is C, B, A.
                return listeProfils.Distinct().ToArray();
            }
            // No tree at all gives an empty array.
            return new BRIDATOEnrProfilfct_arbo[0];
        }

        /// <summary>
        /// Ajoute un profil à la liste des profil plus ses fils aussi
        /// </summary>
        /// <param name="profil"></param>
        private void ajouteProfilsEtFilsDansTableauResultat(BRIDATOEnrProfilfct_arbo profil)
        {
            // Pre-order walk, the node first and then each child subtree in fils order; here it
            // only builds the lookup list.
            listeProfils.Add(profil);
            if (profil.fils != null)
            {
                foreach (BRIDATOEnrProfilfct_arbo profilFils in profil.fils)
                {
                    ajouteProfilsEtFilsDansTableauResultat(profilFils);
                }
            }
        }

        /// <summary>
        /// Ajoute un profil à la liste des profil et remonte à son parent
        /// </summary>
        /// <param name="profil"></param>
        private void ajouteProfilsEtParentDansTableauResultat(BRIDATOEnrProfilfct_arbo profil)
        {
            // Appends the node and then recurses to its parent, so the list runs from the assigned
            // profile up to the root, whose parent is null.
            listeProfils.Add(profil);
            if (profil.parent != null)
            {
                ajouteProfilsEtParentDansTableauResultat(profil.parent);
            }
        }
        #endregion
    }
}

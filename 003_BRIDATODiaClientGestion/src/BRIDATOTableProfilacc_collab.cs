/*
 * Loads the access-profile assignments of one collaborator and turns them into the list of access
 * profiles that collaborator reaches: each assigned profile followed by all of its descendants. It
 * reads the collaborator's PROFILACC_COLLAB rows and asks BRIDATOTableProfilacc_arbo for the
 * profile hierarchy. It then flattens that hierarchy once to get every profile, and flattens again
 * starting from each assigned profile. Both walks write into the listeProfils field, which is
 * reset before each walk, so one instance should not run two calls at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableProfilacc_collab : BRIDATOTable<BRIDATOEnrProfilacc_collab>
    {
        /// <summary>
        /// Scratch list that ajouteProfilsEtFilsDansTableauResultat appends to;
        /// recupereProfilsCollab replaces it before each of its two walks.
        /// </summary>
        private List<BRIDATOEnrProfilacc_arbo> listeProfils;

        #region Constructeurs et Destructeurs

        public BRIDATOTableProfilacc_collab(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// A one-argument call such as new BRIDATOTableProfilacc_collab(cnx) binds to the public
        /// constructor, because C# prefers the overload that does not omit an optional parameter;
        /// this constructor is reached only when barchive is passed.
        /// </summary>
        internal BRIDATOTableProfilacc_collab(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        #endregion

        #region Méthodes

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrProfilacc_collab);
        }

        /// <summary>
        /// Rcupere les profiles accessibles + profils intermédiaires + profils racines en résultat
        /// </summary>
        /// <param name="psCodeCollab"></param>
        /// <returns></returns>
        public BRIDATOEnrProfilacc_arbo[] recupereProfilsCollab(string psCodeCollab)
        {
            // Fills enregistrements with this collaborator's rows; they are read only later, after
            // the full hierarchy has been flattened.
            SQLSelectEnregistrements("COL_CODE=" + outilSQL.Quote(psCodeCollab), "", "");
            BRIDATOTableProfilacc_arbo arboTable = new BRIDATOTableProfilacc_arbo(cnx);
            BRIDATOEnrProfilacc_arbo[] profilsSecurite = arboTable.recupProfilsSecurite();
            // A null hierarchy gives an empty array, so callers never receive null.
            if (profilsSecurite != null)
            {
                listeProfils = new List<BRIDATOEnrProfilacc_arbo>();
                foreach (BRIDATOEnrProfilacc_arbo profil in profilsSecurite)
                {
                    ajouteProfilsEtFilsDansTableauResultat(profil);
                }
                // The first walk is copied out as the lookup list before listeProfils is replaced
                // for the result walk.
                List<BRIDATOEnrProfilacc_arbo> listeProfilsAccessibles = new List<BRIDATOEnrProfilacc_arbo>(listeProfils);
                listeProfils = new List<BRIDATOEnrProfilacc_arbo>();
                foreach (BRIDATOEnrProfilacc_collab profilCollab in enregistrements)
                {
                    try
                    {
                        // First throws when no profile has the assigned code, and the empty catch
                        // then skips that assignment. This result is not deduplicated, so a
                        // profile reached through two assigned codes appears once per path.
                        BRIDATOEnrProfilacc_arbo profilAccessible = listeProfilsAccessibles.Where(T => T.sCode == profilCollab.sProfilaccCode).First();
                        ajouteProfilsEtFilsDansTableauResultat(profilAccessible);
                    }
                    catch (Exception)
                    { }
                }
                return listeProfils.ToArray();
            }
            return new BRIDATOEnrProfilacc_arbo[0];
        }

        /// <summary>
        /// Ajoute un profil à la liste des profil plus ses fils aussi
        /// </summary>
        /// <param name="profil"></param>
        private void ajouteProfilsEtFilsDansTableauResultat(BRIDATOEnrProfilacc_arbo profil)
        {
            // The profile is added before its children, so the list is in depth-first pre-order: A
            // with children B then C in fils gives A, B, C.
            listeProfils.Add(profil);
            if (profil.fils != null)
            {
                foreach (BRIDATOEnrProfilacc_arbo profilFils in profil.fils)
                {
                    ajouteProfilsEtFilsDansTableauResultat(profilFils);
                }
            }
        }

        #endregion
    }
}

/*
 * Holds one row of the PROFILFCT_ARBO table: a functional profile with a code, a label and the
 * code of its parent. The same object also serves as a node of the profile tree that
 * BRIDATOTableProfilfct_arbo builds from those rows. The three mapped fields go through setters
 * that blank nulls, cut values to the column length and log real changes. The parent, fils and
 * private_fils members are not mapped, and only ajouteFils fills them. A node's fils array is
 * rebuilt from its dictionary after every ajouteFils call, and the table classes walk fils and
 * parent to flatten or climb the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("PROFILFCT_ARBO", false)]
    public class BRIDATOEnrProfilfct_arbo : BRIDATOEnr
    {
        #region Membres

        [BRIDATOAttributRubriqueBdd("PROFILFCT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 1, 10)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("PROFILFCT_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 1, 50)]
        private string private_sLibelle = "";

        [BRIDATOAttributRubriqueBdd("PROFILFCT_CODE_PARENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 1, 10)]
        private string private_sCodeParent = "";

        /// <summary>
        /// Set on the child by its parent's ajouteFils when the child is attached; stays null for
        /// roots and for nodes that were never attached.
        /// </summary>
        public BRIDATOEnrProfilfct_arbo parent;
        /// <summary>
        /// Snapshot of the children, rebuilt on each ajouteFils call; it stays null until the first
        /// child is added, which the recursive walks in the table classes test for.
        /// </summary>
        public BRIDATOEnrProfilfct_arbo[] fils;

        /// <summary>
        /// Children keyed by their code, created on the first ajouteFils call, so a given code
        /// appears at most once under one parent.
        /// </summary>
        private Dictionary<string, BRIDATOEnrProfilfct_arbo> private_fils;

        #endregion

        #region Constructeurs et Destructeurs

        public BRIDATOEnrProfilfct_arbo()
        {
        }

        #endregion

        #region Méthodes

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableProfilfct_arbo);
        }

        public override string ToString()
        {
            // Returns the profile code, the same key that the tree dictionaries use.
            return "" + private_sCode;
        }

        public string sCode
        {
            get { return private_sCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibelle)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

        public string sCodeParent
        {
            get { return private_sCodeParent; }
            set
            {
                // After loading, an empty value marks a root, because recupProfilsSecurite
                // rewrites "0" to "" and then picks out roots by comparing with "".
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sCodeParent)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sCodeParent = value;
                    AjouteHistoriqueModification("private_sCodeParent");
                }
            }
        }

        /// <summary>
        /// Ajoute un fils au profil de securité
        /// </summary>
        /// <param name="filsAAjouter"></param>
        internal void ajouteFils(BRIDATOEnrProfilfct_arbo filsAAjouter)
        {
            // Only an empty parent code is refused. Matching the parent is left to the caller:
            // recupProfilsSecurite passes only children whose sCodeParent it found as this node's
            // key.
            if (filsAAjouter.sCodeParent == "")
                throw new BRIDATOException("le parent du fils ajouté ne correspond pas.");
            if (private_fils == null)
                private_fils = new Dictionary<string, BRIDATOEnrProfilfct_arbo>();
            // A child whose code is already present is left alone and its parent link is not
            // touched, so a repeated call adds nothing but still rebuilds fils.
            if (!private_fils.ContainsKey(filsAAjouter.sCode))
            {
                filsAAjouter.parent = this;
                private_fils.Add(filsAAjouter.sCode, filsAAjouter);
            }
            // The array is rebuilt on every call, even when nothing was added, so fils always
            // mirrors the dictionary.
            fils = private_fils.Values.Cast<BRIDATOEnrProfilfct_arbo>().ToArray();

        }

        #endregion
    }
}

/*
 * Represents one node in a tree of records keyed by code, holding a label and its parent's code,
 * with setters that follow the same null-to-empty, compare, truncate, call pattern. ajouteFils
 * links a child to this node: it sets the child's parent reference, keeps children in a dictionary
 * keyed by code, and rebuilds the public fils array from that dictionary.
 * BRIDATOTableProfilacc_arbo.recupProfilsSecurite calls it while it assembles the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;




using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion {
    [BRIDATOAttributTableBdd("PROFILACC_ARBO", false)]
    public class BRIDATOEnrProfilacc_arbo : BRIDATOEnr {
        public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTableProfilacc_arbo); }
        [BRIDATOAttributRubriqueBdd("PROFILACC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 10)]
        private String private_sCode = "";
        [BRIDATOAttributRubriqueBdd("PROFILACC_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 50)]
        private String private_sLibelle = "";
        [BRIDATOAttributRubriqueBdd("PROFILACC_CODE_PARENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 1, 10)]
        private String private_sCodeParent = "";

        /// <summary>
        /// Set only by ajouteFils on the node that adopts this one; roots keep null.
        /// </summary>
        public BRIDATOEnrProfilacc_arbo parent = null;
        /// <summary>
        /// A copy rebuilt after every ajouteFils call. It stays null for a node with no children,
        /// so callers must check it before iterating.
        /// </summary>
        public BRIDATOEnrProfilacc_arbo[] fils;
        /// <summary>
        /// Created on the first added child and keyed by the child's code.
        /// </summary>
        private Dictionary<String, BRIDATOEnrProfilacc_arbo> private_fils;



        public BRIDATOEnrProfilacc_arbo() : base() { }
        public override String ToString() { return private_sCode.ToString(); }

        public String sCode {
            get => private_sCode;
            set {
                if (value == null) value = "";
                if (value != private_sCode) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public String sLibelle {
            get => private_sLibelle;
            set {
                if (value == null) value = "";
                if (value != private_sLibelle) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);

                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
        public String sCodeParent {
            get => private_sCodeParent;
            set {
                if (value == null) value = "";
                if (value != private_sCodeParent) {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sCodeParent = value;
                    AjouteHistoriqueModification("private_sCodeParent");
                }
            }
        }

        internal void ajouteFils(BRIDATOEnrProfilacc_arbo filsAAjouter)
        {
            // Only an empty parent code is rejected. The code is not compared with this node's
            // sCode, so the caller is responsible for choosing the matching parent.
            if (filsAAjouter.sCodeParent == "")
                throw new BRIDATOException("le parent du fils ajouté ne correspond pas.");

            if (private_fils == null)
                private_fils = new Dictionary<String, BRIDATOEnrProfilacc_arbo>();

            // When a child with the same code is already present, that child and its parent link
            // stay as they are, and the incoming node is not attached.
            if (!private_fils.ContainsKey(filsAAjouter.sCode)) {
                filsAAjouter.parent = this;
                private_fils.Add(filsAAjouter.sCode, filsAAjouter);
            }

            // Rebuilt even when nothing was added, so fils always reflects the dictionary's
            // contents.
            fils = private_fils.Values.Cast<BRIDATOEnrProfilacc_arbo>().ToArray();
        }
    }

}

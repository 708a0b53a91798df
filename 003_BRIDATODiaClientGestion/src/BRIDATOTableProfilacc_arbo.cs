/*
 * Loads every record and builds trees from them. recupProfilsSecurite separates roots (empty
 * parent code) from children, then keeps attaching each child whose parent is already placed until
 * a pass attaches nothing. It returns only the roots, or null when nothing was loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion {
    internal class BRIDATOTableProfilacc_arbo : BRIDATOTable<BRIDATOEnrProfilacc_arbo> {

        public BRIDATOTableProfilacc_arbo(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        /// <summary>
        /// A call with one argument binds to the public overload, which needs no default value;
        /// this overload is chosen only when barchive is passed.
        /// </summary>
        internal BRIDATOTableProfilacc_arbo(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrProfilacc_arbo); }
        public BRIDATOEnrProfilacc_arbo[] recupProfilsSecurite()
        {
            var parentsAFils = new Dictionary<String, BRIDATOEnrProfilacc_arbo>();
            var filsAATTacher = new Dictionary<String, BRIDATOEnrProfilacc_arbo>();

            SQLSelectEnregistrements("", "", "");
            if (enregistrements.Count() > 0) {
                foreach (var p in enregistrements) {
                    if (p.sCodeParent == "") {
                        // Dictionary.Add throws on a repeated code, so two loaded records sharing
                        // an sCode make the whole call fail.
                        parentsAFils.Add(p.sCode, p);
                    } else {
                        filsAATTacher.Add(p.sCode, p);
                    }
                }

                bool bTrouve = true;
                // Example: root A, B under A, C under B, and D under a missing X. B and C are
                // attached in the first one or two passes; then a pass finds no parent for D, and
                // the loop stops with D left out of the result.
                while (filsAATTacher.Values.Count > 0 & bTrouve) {
                    bTrouve = false;
                    // ToArray takes a copy first, because removing entries from the dictionary
                    // while enumerating it would throw.
                    foreach (var fils in filsAATTacher.Values.Cast<BRIDATOEnrProfilacc_arbo>().ToArray()) {
                        parentsAFils.TryGetValue(fils.sCodeParent, out BRIDATOEnrProfilacc_arbo parent);
                        if (parent != null) {
                            parent.ajouteFils(fils);
                            parentsAFils.Add(fils.sCode, fils);
                            filsAATTacher.Remove(fils.sCode);
                            bTrouve = true;
                        }
                    }
                }

                return parentsAFils.Values.Cast<BRIDATOEnrProfilacc_arbo>().Where(T => T.sCodeParent == "").ToArray();
            } else {
                return null;
            }

        }



    }

}

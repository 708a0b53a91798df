/*
 * Models a tree as a flat list of branch records, each holding an id, an optional parent id, a
 * label, a tab-separated path of labels from the root, a type code and a payload object. Internal
 * methods add, relabel, reparent, re-sort and remove records, and recompute descendant paths
 * recursively. As they do, they raise events carrying a record or its path, so an attached view
 * can mirror each change. Lookups match payloads by reference, ids or parent ids, and the
 * single-record lookups return null when nothing matches. Ids come from two counters, which
 * razArbre resets together with the list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProxyWdl.ArbreWindev
{
    public class BRIDATOArbreWindev
    {
        public delegate void ArbreAjouteBranche(BRIDATOBrancheArbre branche);

        /// <summary>
        /// Raised after a record is added to the list, and raised again when reparenting or sorting
        /// re-inserts an existing record; the handler receives the record itself.
        /// </summary>
        public event ArbreAjouteBranche eveArbreAjouteBranche;

        public delegate void ArbreModifieBranche(string psChemin, string sNewLibelle);

        /// <summary>
        /// The handler receives the path the record had before the relabel, plus the new label, so
        /// it can locate the old node.
        /// </summary>
        public event ArbreModifieBranche eveArbreModifieBranche;

        public delegate void ArbreSupprimeBranche(string psChemin);

        /// <summary>
        /// Only the directly targeted record raises this; descendants removed by supprimeFils raise
        /// no event.
        /// </summary>
        public event ArbreSupprimeBranche eveArbreSupprimeBranche;

        public delegate void ArbreSelectBranche(string psChemin);

        public event ArbreSelectBranche eveArbreSelectBranche;

        public delegate void AfficheArbre();

        public event AfficheArbre afficheArbreTotal;
        private List<BRIDATOBrancheArbre> _branches;

        public BRIDATOBrancheArbre[] branches
        {
            // Returns a new array on each call, but its elements are the same record objects held
            // in the list.
            get { return _branches.ToArray(); }
        }

        public int iNbBranche
        {
            get { return _branches.Count(); }
        }

        /// <summary>
        /// The index is 1-based: getBranche(1) returns the first record, and 0 or a value above
        /// iNbBranche makes the list indexer throw.
        /// </summary>
        public BRIDATOBrancheArbre getBranche(int i)
        {
            return _branches[i - 1];
        }

        public BRIDATOArbreWindev()
        {
            _branches = new List<BRIDATOBrancheArbre>();
        }

        /// <summary>
        /// Leaf ids start at 1000001, which separates them from non-leaf ids counting up from 1.
        /// </summary>
        private int icptfeuille = 0;
        private int icptbranches = 0;

        internal string ajouteBranche(string idParent, string sLibelleBranche, object pData, int iType, bool bFeuille = false)
        {
            BRIDATOBrancheArbre branche = new BRIDATOBrancheArbre();

            if (bFeuille)
            {
                // Zero means the tree is new or was just reset, so the counter jumps to 1000000
                // and the increment below yields "1000001".
                if (icptfeuille == 0)
                {
                    icptfeuille = 1000000;
                }

                icptfeuille++;
                branche.id = icptfeuille.ToString();
            }
            else
            {
                icptbranches++;

                branche.id = icptbranches.ToString();
            }
            BRIDATOBrancheArbre brancheparent = null;
            if (!string.IsNullOrEmpty(idParent))
            {
                // First throws if no record has this id, and nothing here catches that, so the
                // parent must be added before its children.
                brancheparent = _branches.Where(T => T.id == idParent).First();
                branche.idParent = brancheparent.id;
                // With a parent path "Racine" and label "A", the path becomes "Racine\tA".
                branche.sCheminBranche = brancheparent.sCheminBranche + "\t" + sLibelleBranche;
            }
            else
            {
                branche.sCheminBranche = sLibelleBranche;
            }

            branche.data = pData;
            branche.iType = iType;
            branche.sLibelle = sLibelleBranche;
            _branches.Add(branche);
            // The record is already in the list at this point, so a handler can look it up or
            // query its parent.
            if (eveArbreAjouteBranche != null)
            {
                eveArbreAjouteBranche(branche);
            }
            return branche.id;
        }

        public void DeclencheAfficheArbreTotal()
        {
            if (afficheArbreTotal != null)
            {
                afficheArbreTotal();
            }
        }

        /// <summary>
        /// Every record holding this payload is relabeled. The event fires before the path is
        /// rebuilt, then the descendant paths are rewritten from the new one.
        /// </summary>
        internal void ModifieLibelleBranche(object pData, string sNewLibelleBranche)
        {
            foreach (var branche in trouveBranches(pData))
            {
                BRIDATOBrancheArbre brancheparent = trouveBranche(branche.idParent);
                branche.sLibelle = sNewLibelleBranche;
                if (eveArbreModifieBranche != null)
                {
                    eveArbreModifieBranche(branche.sCheminBranche, sNewLibelleBranche);
                }
                if (brancheparent != null)
                {
                    branche.sCheminBranche = brancheparent.sCheminBranche + "\t" + sNewLibelleBranche;
                }
                else
                {
                    branche.sCheminBranche = sNewLibelleBranche;
                }
                modifieCheminParentFils(branche.id, branche.sCheminBranche);
            }
        }

        /// <summary>
        /// Every record of pData is moved under every record of pDataParent in turn. Each move
        /// raises a removal with the old path, then an addition. A record whose target payload
        /// appears several times ends under the last one, and nothing happens if the target has no
        /// records.
        /// </summary>
        internal void ModifieParentBranche(object pData, object pDataParent)
        {
            var dcbranches = trouveBranches(pData);
            var dcbranchesparent = trouveBranches(pDataParent);
            foreach (var branche in dcbranches)
            {
                foreach (var branchescible in dcbranchesparent)
                {
                    if (eveArbreSupprimeBranche != null)
                    {
                        eveArbreSupprimeBranche(branche.sCheminBranche);
                    }
                    branche.idParent = branchescible.id;

                    if (branchescible != null)
                    {
                        branche.sCheminBranche = branchescible.sCheminBranche + "\t" + branche.sLibelle;
                    }
                    else
                    {
                        branche.sCheminBranche = branche.sLibelle;
                    }
                    if (eveArbreAjouteBranche != null)
                    {
                        eveArbreAjouteBranche(branche);
                    }
                    modifieCheminParentFils(branche.id, branche.sCheminBranche);
                }
            }
        }

        /// <summary>
        /// A null record is ignored; otherwise only the path is passed to handlers.
        /// </summary>
        internal void Selectbranche(BRIDATOBrancheArbre branche)
        {
            if (branche != null)
            {
                if (eveArbreSelectBranche != null)
                {
                    eveArbreSelectBranche(branche.sCheminBranche);
                }
            }
        }

        internal void ChangeobjetBranche(object pDatabefore, object pDataafter, string snewlibelle)
        {
            // Payloads are swapped first so that ModifieLibelleBranche, which searches by payload,
            // finds these records under the new object.
            var dcBranches = trouveBranches(pDatabefore);

            foreach (var branche in dcBranches)
            {
                branche.data = pDataafter;
            }
            ModifieLibelleBranche(pDataafter, snewlibelle);
        }

        /// <summary>
        /// Each record is removed together with its whole subtree. Only the top record raises the
        /// removal event.
        /// </summary>
        internal void SupprimeBranche(object pData)
        {
            var dcbranches = trouveBranches(pData);
            foreach (var branche in dcbranches)
            {
                _branches.Remove(branche);
                if (eveArbreSupprimeBranche != null)
                {
                    eveArbreSupprimeBranche(branche.sCheminBranche);
                }
                supprimeFils(branche.id);
            }
        }

        internal void SupprimeBranche(BRIDATOBrancheArbre branche)
        {
            _branches.Remove(branche);
            if (eveArbreSupprimeBranche != null)
            {
                eveArbreSupprimeBranche(branche.sCheminBranche);
            }
            supprimeFils(branche.id);
        }

        /// <summary>
        /// Returns the parent's payload, or null for a root. An unknown id makes trouveBranche
        /// return null, and the next line then throws.
        /// </summary>
        internal object GetObjetParent(string id)
        {
            BRIDATOBrancheArbre brancheParent = trouveBranche(id);
            if (!string.IsNullOrEmpty(brancheParent.idParent))
            {
                return trouveBranche(brancheParent.idParent).data;
            }
            return null;
        }

        /// <summary>
        /// Groups records of this type by parent id. For each group, it raises a removal for every
        /// member, sorts them by the key, then raises additions in sorted order so a view reinserts
        /// them in that order. The list itself keeps its order. Roots share a null parent id and
        /// form one group; for example, roots "B" and "A" sorted by label are re-added as A then B.
        /// </summary>
        internal void triBrancheDeType(int iType, Func<BRIDATOBrancheArbre, string> maFonctionDeTri)
        {
            var dcBranche = _branches.Where(T => T.iType == iType).Select(T => T.idParent).Distinct().ToArray();

            for (int i = 0; i < dcBranche.Count(); i++)
            {
                var idBrancheParent = dcBranche[i];
                var dcBrancheArbre = _branches.Where(T => T.iType == iType && T.idParent == idBrancheParent).ToArray();
                foreach (var branchesuppr in dcBrancheArbre)
                {
                    if (eveArbreSupprimeBranche != null)
                    {
                        eveArbreSupprimeBranche(branchesuppr.sCheminBranche);
                    }
                }
                dcBrancheArbre = dcBrancheArbre.OrderBy(maFonctionDeTri).ToArray();
                foreach (var branchajoute in dcBrancheArbre)
                {
                    if (eveArbreAjouteBranche != null)
                    {
                        eveArbreAjouteBranche(branchajoute);
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one record names Parent as its parent.
        /// </summary>
        internal bool possedeFils(BRIDATOBrancheArbre Parent)
        {
            var dcBranche = _branches.Where(T => T.idParent == Parent.id).ToArray();
            return dcBranche.Count() > 0;
        }

        private void supprimeFils(string idParent)
        {
            // ToArray snapshots the children, because the loop removes items from the same list it
            // queries.
            var dcBranches = _branches.Where(T => T.idParent == idParent).ToArray();
            foreach (var branche in dcBranches)
            {
                _branches.Remove(branche);
                // Recursion removes the subtree depth-first, with no events raised for these
                // records.
                supprimeFils(branche.id);
            }
        }

        private void modifieCheminParentFils(string id, string cheminParent)
        {
            // Snapshot taken for the same reason as in supprimeFils. Each child's path is rebuilt
            // from its parent's new path, then recursion carries the change down.
            var dcBranches = _branches.Where(T => T.idParent == id).ToArray();
            foreach (var branche in dcBranches)
            {
                branche.sCheminBranche = cheminParent + "\t" + branche.sLibelle;
                modifieCheminParentFils(branche.id, branche.sCheminBranche);
            }
        }


        /// <summary>
        /// Handlers are not notified, and the next ids restart at "1" and "1000001".
        /// </summary>
        public void razArbre()
        {
            _branches = new List<BRIDATOBrancheArbre>();
            icptfeuille = 0;
            icptbranches = 0;
        }

        public BRIDATOBrancheArbre trouvePremiereBranche(string idBrancheParent, object pData)
        {
            BRIDATOBrancheArbre trouvee = null;
            try
            {
                // First throws when nothing matches; the catch turns that into a null return. The
                // payload comparison is by reference.
                trouvee = _branches.Where(T => T.idParent == idBrancheParent && T.data == pData).First();
            }
            catch (Exception ex)
            {
            }
            return trouvee;
        }

        public BRIDATOBrancheArbre trouvePremiereBranche(object pData)
        {
            BRIDATOBrancheArbre trouvee = null;
            try
            {
                trouvee = _branches.Where(T => T.data == pData).First();
            }
            catch (Exception ex)
            {
            }
            return trouvee;
        }

        /// <summary>
        /// Where never throws on an empty match, so this returns an empty array rather than null
        /// when no record holds the payload.
        /// </summary>
        public BRIDATOBrancheArbre[] trouveBranches(object pData)
        {
            BRIDATOBrancheArbre[] trouvees = null;
            try
            {
                trouvees = _branches.Where(T => T.data == pData).ToArray();
            }
            catch (Exception ex)
            {
            }
            return trouvees;
        }

        public BRIDATOBrancheArbre trouveBranche(string id)
        {
            BRIDATOBrancheArbre trouvee = null;
            try
            {
                trouvee = _branches.Where(T => T.id == id).First();
            }
            catch (Exception ex)
            {
            }
            return trouvee;
        }

        public BRIDATOBrancheArbre[] trouveBranchesFils(string idparent)
        {
            BRIDATOBrancheArbre[] trouvees = null;
            try
            {
                trouvees = _branches.Where(T => T.idParent == idparent).ToArray();
            }
            catch (Exception ex)
            {
            }
            return trouvees;
        }

        /// <summary>
        /// Plain record with no validation: the owning tree sets every field, and idParent stays
        /// null for roots.
        /// </summary>
        public class BRIDATOBrancheArbre
        {
            public string id;
            public string idParent;
            public string sLibelle;
            public string sCheminBranche;
            public int iType;
            public object data;
        }
    }
    public class AfficheArbreTotalEventArg
    {
    }
}

/*
 * Same entity-to-record bridge as the import format table, for BridatoBanqueLib entities that
 * carry an Id and a Lib. Saving reuses the stored record with the entity's Id when one is found,
 * copies both values in, and sends the record to the base save. It returns an entity rebuilt from
 * the saved record. Deleting by entity or by Id becomes a condition on the sId column, which goes
 * through SQLSelectEnregistrements and then the base delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Table of BRIDATOEnrBridato_banque_lib records; same conversion, save and delete pattern as
    /// the import format table.
    /// </summary>
    public class BRIDATOTableBridato_banque_lib:BRIDATOTable<BRIDATOEnrBridato_banque_lib>
    {
        public BRIDATOTableBridato_banque_lib(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBridato_banque_lib);
        }

        public BridatoBanqueLib[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        /// <summary>
        /// Only the two values are copied; the record's own setters decide how they are stored.
        /// </summary>
        private void CopieEntiteToEnr(BridatoBanqueLib entite, ref BRIDATOEnrBridato_banque_lib enr)
        {
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
        }

        private static void CopieEnrToEntite(BRIDATOEnrBridato_banque_lib enr, ref BridatoBanqueLib entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
        }

        public BRIDATOEnrBridato_banque_lib EntiteToEnr(BridatoBanqueLib entite)
        {
            if (entite == null) return null;
            // The lookup by Id decides between updating a stored record and filling a new one.
            BRIDATOEnrBridato_banque_lib enr = SelectUnEnregistrement(entite.Id);
            if (enr == null) enr = new BRIDATOEnrBridato_banque_lib();
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        public BRIDATOEnrBridato_banque_lib[] EntiteToEnr(IEnumerable<BridatoBanqueLib> entites)
        {
            // recupAll runs once before the per-entity lookups in the loop.
            recupAll();
            List<BRIDATOEnrBridato_banque_lib> list = new List<BRIDATOEnrBridato_banque_lib>();
            foreach (BridatoBanqueLib entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input.
                if (entite == null) continue;
                list.Add(EntiteToEnr(entite));
            }

            return list.ToArray();
        }
        public static BridatoBanqueLib EnrToEntite(BRIDATOEnrBridato_banque_lib enr)
        {
            if (enr == null) return null;
            BridatoBanqueLib entite = new BridatoBanqueLib();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static BridatoBanqueLib[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque_lib> enrs)
        {
            List<BridatoBanqueLib> list = new List<BridatoBanqueLib>();
            // A null element yields a null entry; a null collection throws in the foreach.
            foreach (BRIDATOEnrBridato_banque_lib enr in enrs) list.Add(EnrToEntite(enr));

            return list.ToArray();
        }
        public BridatoBanqueLib SauvegardeEnregistrement(BridatoBanqueLib entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            BRIDATOEnrBridato_banque_lib enr = EntiteToEnr(entite);
            // The returned entity is new, built from the saved record, not the instance passed in.
            return EnrToEntite(SauvegardeEnregistrement(enr));
        }
        public BridatoBanqueLib[] SauvegardeEnregistrements(IEnumerable<BridatoBanqueLib> entites)
        {
            BRIDATOEnrBridato_banque_lib[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        public BridatoBanqueLib SelectUneEntite(object clePrimaire)
        {
            // Returns null when no record matches.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire, null));
        }

 #region Gestion de la suppresion des enregistrements
        public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque_lib enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(Object clePrimaire)
        {
            // Only non-string keys are looked up first; string keys go straight to the base
            // delete.
            if (!(clePrimaire is String)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The select with the same condition runs before the base delete.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque_lib[] enregistrements)
        {
            // A null or empty array returns true without reaching the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BridatoBanqueLib entite)
        {
            // Throws NullReferenceException for a null entity.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Quotes in the id are doubled: A'B gives (COL='A''B'), with COL taken from
            // ChampPourRequete for sId. A null id gives (COL='').
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrBridato_banque_lib).ChampPourRequete(nameof(BRIDATOEnrBridato_banque_lib.sId)), id?.Replace("'", "''")));
        }

        #endregion

    }
}

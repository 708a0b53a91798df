/*
 * Saves, loads and deletes DETAIL_SOC_MEMBRE rows for callers that work with DetailSocMembre
 * entities. Saving goes from entity to record through EntiteToEnr, which reloads an existing row
 * by id or creates a new one, then through the base save and back to an entity. Callers therefore
 * never handle records directly. Selections and deletions by LSM_CODE build a WHERE condition from
 * the column name that BridatoEntityExtension.ChampPourRequete returns. Deleting by id also goes
 * through the condition-based delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Table access for DETAIL_SOC_MEMBRE rows, converting between BRIDATOEnrDetail_soc_membre
    /// records and DetailSocMembre entities.
    /// </summary>
    public class BRIDATOTableDetail_soc_membre :BRIDATOTable<BRIDATOEnrDetail_soc_membre>
    {
        public BRIDATOTableDetail_soc_membre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableDetail_soc_membre(BRIDATOBddCnx bddcnx, bool barchive = false) :base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDetail_soc_membre);
        }
        /// <summary>
        /// Converts whatever the last select left in enregistrements, so its content depends on the
        /// previous call made on this table.
        /// </summary>
        public DetailSocMembre[] Entites { get => EnrsToEntites(enregistrements); }

        #region Copie d'entité
        private void CopieEntiteToEnr(DetailSocMembre entite, ref BRIDATOEnrDetail_soc_membre enr)
        {
            // Every column is copied, the key included, so the record's id always ends up equal to
            // the entity's, even when a new record was created.
            enr.iId = entite.Id;
            enr.iLsmCode = entite.LsmCode;
            enr.sRegCode = entite.RegCode;
            enr.sLibelle = entite.Libelle;
            enr.rValeur = entite.Valeur;
        }
        private static void CopieEnrToEntite(BRIDATOEnrDetail_soc_membre enr, ref DetailSocMembre entite)
        {
            entite.Id = enr.iId;
            entite.LsmCode = enr.iLsmCode;
            entite.RegCode = enr.sRegCode;
            entite.Libelle = enr.sLibelle;
            entite.Valeur = enr.rValeur;
        }
        #endregion Copie d'entité

        #region Conversion d'entité
        public BRIDATOEnrDetail_soc_membre EntiteToEnr(DetailSocMembre entite)
        {
            if (entite == null) return null;
            // Id 0 means a new row; any other id is looked up. For example, Id 12 loads row 12,
            // and the copy below marks as modified only the fields whose values differ.
            var enr = entite.Id == 0 ? new BRIDATOEnrDetail_soc_membre() : base.SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // A missing positive id throws. A missing negative id, e.g. -1, falls through to a
                // brand-new record instead.
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de DetailSocMembre avec l'id : {entite.Id}");
                }
                enr = new BRIDATOEnrDetail_soc_membre();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        public BRIDATOEnrDetail_soc_membre[] EntiteToEnr(IEnumerable<DetailSocMembre> entites)
        {
            // recupAll runs once before the loop. Null entries are then skipped, so the output can
            // be shorter than the input.
            recupAll();
            List<BRIDATOEnrDetail_soc_membre> lstenrs = new List<BRIDATOEnrDetail_soc_membre>();
            foreach (var entite in entites)
            {
                if (entite == null) continue;
                lstenrs.Add(EntiteToEnr(entite));
            }
            return lstenrs.ToArray();
        }
        public static DetailSocMembre EnrToEntite(BRIDATOEnrDetail_soc_membre enr)
        {
            if (enr == null) return null;
            DetailSocMembre entite = new DetailSocMembre();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static DetailSocMembre[] EnrsToEntites(IEnumerable<BRIDATOEnrDetail_soc_membre> enrs)
        {
            List<DetailSocMembre> lstEntites = new List<DetailSocMembre>();
            // A null record becomes a null entity at the same position, since EnrToEntite returns
            // null for it.
            foreach (var enr in enrs) { lstEntites.Add(EnrToEntite(enr)); }
            return lstEntites.ToArray();
        }
        #endregion Conversion d'entité

        #region Sauvegarde
        public DetailSocMembre SauvegardeEnregistrement(DetailSocMembre entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The returned entity is rebuilt from the record that the base save hands back, not
            // from the argument.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public DetailSocMembre[] SauvegardeEnregistrements(IEnumerable<DetailSocMembre> entites)
        {
            // Only non-null entities are converted before the batch save.
            var lstEnrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(lstEnrs));
        }
        #endregion Sauvegarde

        #region Selection d'enregistrements particuliers liés
        public DetailSocMembre SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        public BRIDATOEnrDetail_soc_membre[] SelectEnrsParLsmCode(int idLie)
        {
            // Builds a condition such as (<LSM_CODE column>=5) and returns enregistrements as the
            // select left it.
            SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDetail_soc_membre), nameof(BRIDATOEnrDetail_soc_membre.iLsmCode))
                                    + "=" + idLie + ")");
            return enregistrements;
        }
        public BRIDATOEnrDetail_soc_membre[] SelectEnrsParLsmCode(IEnumerable<int> idsLies)
        {
            // A null or empty id list returns an empty array without running any query.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrDetail_soc_membre[0];
            // Ids are joined with commas, e.g. 3, 8 and 9 give the condition (<column> IN
            // (3,8,9)).
            string strIds = string.Join(",", idsLies.Select(o => o.ToString()));
            SQLSelectEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDetail_soc_membre), nameof(BRIDATOEnrDetail_soc_membre.iLsmCode))
                                    + $" IN ({strIds}))");
            return enregistrements;
        }
        public DetailSocMembre[] SelectEntitesParLsmCode(IEnumerable<int> idLies) => EnrsToEntites(SelectEnrsParLsmCode(idLies));
        public DetailSocMembre[] SelectEntitesParLsmCode(int idLie) => EnrsToEntites(SelectEnrsParLsmCode(idLie));
        #endregion Selection d'enregistrements particuliers

        #region Suppression
        public override bool DeleteEnregistrement(BRIDATOEnrDetail_soc_membre enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is int)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrDetail_soc_membre[] enregistrements)
        {
            // A null or empty array reports success without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(DetailSocMembre entite)
        {
            // The entity's Id routes this to the int overload, so deletion uses an id condition.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(int id)
        {
            // Deletes through a condition on the DSM_CODE column, e.g. (<column>=7), using the
            // condition-based DeleteEnregistrements override.
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDetail_soc_membre), nameof(BRIDATOEnrDetail_soc_membre.iId)) + "=" + id + ")");
        }
        public bool DeleteParLsmCode(int idLie)
        {
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDetail_soc_membre), nameof(BRIDATOEnrDetail_soc_membre.iLsmCode)) + "=" + idLie + ")");
        }
        public bool DeleteParLsmCode(IEnumerable<int> idsLies)
        {
            // A null or empty list returns true without touching the table.
            if (idsLies == null || idsLies.Count() == 0) return true;
            string strIds = string.Join(",", idsLies.Select(o => o.ToString()));
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDetail_soc_membre), nameof(BRIDATOEnrDetail_soc_membre.iLsmCode))
                                        + $" IN ({strIds}))");
        }

        #endregion Suppression

    }
}

/*
 * Saves, loads and deletes DIVIDENDE rows for callers that work with Dividende entities,
 * converting through BRIDATOEnrDividende records in both directions. Every delete path first
 * removes the linked BRIDATOTableLigne_dividende rows through DeleteParDivCode, and only then
 * deletes the dividend rows. It does this with a lazily created helper table bound to this table's
 * connection. Deleting by entity or by int id funnels into the condition-based delete, which
 * selects the matching rows to learn their ids before deleting.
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
    public class BRIDATOTableDividende : BRIDATOTable<BRIDATOEnrDividende>
    {
        /// <summary>
        /// Cached helper table for linked ligne_dividende rows; it is only read through
        /// TableLigneLigneDividendeLiee.
        /// </summary>
        private BRIDATOTableLigne_dividende tableLigneLigneDividendeLiee = null;
        public BRIDATOTableDividende(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableDividende(BRIDATOBddCnx bddcnx, bool barchive = false) :base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDividende);
        }
        /// <summary>
        /// The helper is rebuilt whenever it is null or its connection is no longer cnx, so linked
        /// deletes run on the same connection as this table. For example, after cnx is switched,
        /// the next call gets a fresh helper.
        /// </summary>
        private BRIDATOTableLigne_dividende TableLigneLigneDividendeLiee { get { if (tableLigneLigneDividendeLiee == null || tableLigneLigneDividendeLiee.getCnx()!= cnx) tableLigneLigneDividendeLiee = new BRIDATOTableLigne_dividende(cnx);return tableLigneLigneDividendeLiee; } }
        public Dividende[] Entites { get => EnrsToEntites(enregistrements); }

        #region Copie d'entité
        private void CopieEntiteToEnr(Dividende entite, ref BRIDATOEnrDividende enr)
        {
            enr.iId = entite.Id;
            enr.rNbpart = entite.Nbpart;
            enr.rMontant = entite.Montant;
            enr.dDecision = entite.Decision;
            enr.dPaiement = entite.Paiement;
            enr.rPrvtSociaux = entite.PrvtSociaux;
            enr.sCommentaire = entite.Commentaire;
            enr.dDiv2561 = entite.Div2561;
            enr.dPaiementIcc = entite.PaiementIcc;
            enr.rAssietteIs = entite.AssietteIs;
            enr.rNoncomprisIs = entite.NoncomprisIs;
            enr.rIsDu = entite.IsDu;
            enr.rComprisIs = entite.ComprisIs;
        }
        private static void CopieEnrToEntite(BRIDATOEnrDividende enr, ref Dividende entite)
        {
            entite.Id = enr.iId;
            entite.Nbpart = enr.rNbpart;
            entite.Montant = enr.rMontant;
            entite.Decision = enr.dDecision;
            entite.Paiement = enr.dPaiement;
            entite.PrvtSociaux = enr.rPrvtSociaux;
            entite.Commentaire = enr.sCommentaire;
            entite.Div2561 = enr.dDiv2561;
            entite.PaiementIcc = enr.dPaiementIcc;
            entite.AssietteIs = enr.rAssietteIs;
            entite.NoncomprisIs = enr.rNoncomprisIs;
            entite.IsDu = enr.rIsDu;
            entite.ComprisIs = enr.rComprisIs;
        }
        #endregion Copie d'entité

        #region Conversion d'entité
        public BRIDATOEnrDividende EntiteToEnr(Dividende entite)
        {
            if (entite == null) return null;
            // Id 0 starts a new record, and any other id reloads the stored row so the copy
            // overwrites it. A positive id that is not found throws below.
            var enr = entite.Id == 0 ? new BRIDATOEnrDividende() : base.SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de Dividende avec l'id : {entite.Id}");
                }
                enr = new BRIDATOEnrDividende();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        public BRIDATOEnrDividende[] EntiteToEnr(IEnumerable<Dividende> entites)
        {
            // recupAll runs once before converting. Null entities are skipped, so the array can be
            // shorter than the input.
            recupAll();
            List<BRIDATOEnrDividende> lstenrs = new List<BRIDATOEnrDividende>();
            foreach (var entite in entites)
            {
                if (entite == null) continue;
                lstenrs.Add(EntiteToEnr(entite));
            }
            return lstenrs.ToArray();
        }
        public static Dividende EnrToEntite(BRIDATOEnrDividende enr)
        {
            if (enr == null) return null;
            Dividende entite = new Dividende();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static Dividende[] EnrsToEntites(IEnumerable<BRIDATOEnrDividende> enrs)
        {
            List<Dividende> lstEntites = new List<Dividende>();
            foreach (var enr in enrs) { lstEntites.Add(EnrToEntite(enr)); }
            return lstEntites.ToArray();
        }
        #endregion Conversion d'entité

        #region Sauvegarde
        public Dividende SauvegardeEnregistrement(Dividende entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // A null entity is refused with an exception before conversion. The returned entity
            // comes from the record that the base save hands back.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public Dividende[] SauvegardeEnregistrements(IEnumerable<Dividende> entites)
        {
            var lstEnrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(lstEnrs));
        }
        #endregion Sauvegarde

        #region Selection d'enregistrements particuliers
        public Dividende SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        #endregion Selection d'enregistrements particuliers

        #region Suppression
        private void SupprimerEnregistrementsLies(int id)
        {
            TableLigneLigneDividendeLiee.DeleteParDivCode(id);
        }
        private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
        {
            TableLigneLigneDividendeLiee.DeleteParDivCode(ids);
        }
        public override bool DeleteEnregistrement(BRIDATOEnrDividende enregistrement)
        {
            // Linked rows go first, keyed by this record's id, before the base delete removes the
            // dividend itself.
            SupprimerEnregistrementsLies(enregistrement.iId);
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // An int key is used directly for the linked delete. Any other key is resolved to a
            // record first; if none is found, no linked rows are deleted, but the base delete
            // still runs.
            if (clePrimaire is int) SupprimerEnregistrementsLies((int)clePrimaire);
            else { BRIDATOEnrDividende enr = SelectUnEnregistrement(clePrimaire); if(enr!=null) SupprimerEnregistrementsLies(enr.iId); };
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // Linked deletion happens only when the select finds at least one row. The ids come
            // from enregistrements as that select filled it, e.g. rows 4 and 6 give a linked
            // delete for ids 4 and 6.
            if (SQLSelectEnregistrements(condition) > 0)
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrDividende[] enregistrements)
        {
            // Null or empty input returns true with nothing deleted, neither linked rows nor
            // dividends.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(Dividende entite)
        {
            // The entity's int Id resolves this to the int overload below, not the object one.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(int id)
        {
            // Builds (<DIV_CODE column>=id), so the condition override above clears the linked
            // rows before the dividend row.
            return DeleteEnregistrements("(" + BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDividende), nameof(BRIDATOEnrDividende.iId)) + "=" + id + ")");
        }

        #endregion Suppression

    }
}

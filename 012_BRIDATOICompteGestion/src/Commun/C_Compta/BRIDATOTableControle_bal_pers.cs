/*
 * Loads, saves and deletes CONTROLE_BAL_PERS records and converts them to and from ControleBalPers
 * entities identified by a text id. A save reads the record with the entity's id, or starts a new
 * one when none exists. It then copies the values through the record's setters, hands the record
 * to the base save and builds a new entity from what comes back. Deleting by id builds a quoted
 * condition, and every condition delete runs a select first, so enregistrements, and therefore
 * Entites, holds the rows touched last.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableControle_bal_pers : BRIDATOTable<BRIDATOEnrControle_bal_pers>
    {
        #region Constructeurs

        public BRIDATOTableControle_bal_pers(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        #endregion

        #region Override de BRIDATOTable

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrControle_bal_pers);
        }

        #endregion

        public Entites.Commun.C_Compta.ControleBalPers[] Entites
        {
            // Reflects only the latest select into enregistrements, which a condition delete also
            // performs.
            get { return EnrsToEntites(enregistrements); }
        }

        #region Methodes pour la conversion entre Enr et Entite

        private void CopieEntiteToEnr(Entites.Commun.C_Compta.ControleBalPers entite, ref BRIDATOEnrControle_bal_pers enr)
        {
            // Goes through the setters, so ids over 32 characters are cut and unchanged fields are
            // not marked modified.
            enr.sId = entite.Id;
            enr.sFormule = entite.Formule;
            enr.sLibelle = entite.Libelle;
            enr.bBloque = entite.Bloque;
        }

        private static void CopieEnrToEntite(BRIDATOEnrControle_bal_pers enr, ref Entites.Commun.C_Compta.ControleBalPers entite)
        {
            entite.Id = enr.sId;
            entite.Formule = enr.sFormule;
            entite.Libelle = enr.sLibelle;
            entite.Bloque = enr.bBloque;
        }

        public BRIDATOEnrControle_bal_pers EntiteToEnr(Entites.Commun.C_Compta.ControleBalPers entite)
        {
            if (entite == null) return null;
            // The lookup uses the entity's id as given, while the record setter later caps the
            // stored id at 32 characters.
            BRIDATOEnrControle_bal_pers enr = SelectUnEnregistrement(entite.Id);
            // A missing id yields a fresh record rather than an exception, so saving inserts or
            // updates by id.
            if (enr == null) enr = new BRIDATOEnrControle_bal_pers();
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrControle_bal_pers[] EntiteToEnr(IEnumerable<Entites.Commun.C_Compta.ControleBalPers> entites)
        {
            // recupAll runs once before the per-entity lookups made by the single-entity overload.
            recupAll();
            List<BRIDATOEnrControle_bal_pers> enrs = new List<BRIDATOEnrControle_bal_pers>();
            foreach (Entites.Commun.C_Compta.ControleBalPers entite in entites)
            {
                // Null entities are left out, so four inputs with one null produce three records.
                if (entite != null)
                {
                    enrs.Add(EntiteToEnr(entite));
                }
            }
            return enrs.ToArray();
        }

        public static Entites.Commun.C_Compta.ControleBalPers EnrToEntite(BRIDATOEnrControle_bal_pers enr)
        {
            if (enr == null) return null;
            Entites.Commun.C_Compta.ControleBalPers entite = new Entites.Commun.C_Compta.ControleBalPers();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static Entites.Commun.C_Compta.ControleBalPers[] EnrsToEntites(IEnumerable<BRIDATOEnrControle_bal_pers> enrs)
        {
            List<Entites.Commun.C_Compta.ControleBalPers> entites = new List<Entites.Commun.C_Compta.ControleBalPers>();
            foreach (BRIDATOEnrControle_bal_pers enr in enrs)
            {
                // This mapping duplicates CopieEnrToEntite inline, so a new column needs adding to
                // both. Null records stay as null entries, so the output matches the input
                // position for position.
                entites.Add(enr == null ? null : new Entites.Commun.C_Compta.ControleBalPers()
                {
                    Id = enr.sId,
                    Formule = enr.sFormule,
                    Libelle = enr.sLibelle,
                    Bloque = enr.bBloque,
                });
            }
            return entites.ToArray();
        }

        #endregion

        public Entites.Commun.C_Compta.ControleBalPers SauvegardeEnregistrement(Entites.Commun.C_Compta.ControleBalPers entite)
        {
            // Checked up front because EntiteToEnr maps a null entity to a null record.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Returns a new entity built from the saved record, carrying the values as stored (for
            // example a 32-character id) instead of the caller's object.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Entites.Commun.C_Compta.ControleBalPers[] SauvegardeEnregistrements(IEnumerable<Entites.Commun.C_Compta.ControleBalPers> entites)
        {
            BRIDATOEnrControle_bal_pers[] enrs = EntiteToEnr(entites);
            // Dropped nulls mean the result is not aligned with the input when the input contains
            // nulls.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }


        public Entites.Commun.C_Compta.ControleBalPers SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrControle_bal_pers enr = SelectUnEnregistrement(clePrimaire);
            return EnrToEntite(enr);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrControle_bal_pers enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A string key is passed straight to the base delete; any other key type first runs
            // SelectUnEnregistrement, whose result is discarded.
            if (!(clePrimaire is string))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The select with the same condition leaves the rows about to be deleted in
            // enregistrements.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrControle_bal_pers[] enregistrements)
        {
            // An empty or null array means nothing to delete and reports success.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Entites.Commun.C_Compta.ControleBalPers entite)
        {
            // The string id selects DeleteEnregistrement(string) over the object overload, so
            // deletion goes through a condition; a null entity throws NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Single quotes are doubled, so A'B gives (column='A''B'), and a null id becomes ''
            // before formatting.
            return DeleteEnregistrements(String.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrControle_bal_pers), "sId"), (id ?? "").Replace("'", "''")));
        }

    }
}

/*
 * Bridges the InterfaceBalance entity and its database record BRIDATOEnrInterface_balance, copying
 * the same 37 members field by field in each direction. Going to the database, an entity with Id 0
 * becomes a new record, and any other Id reloads the stored record before the entity's values are
 * copied over it. Saves convert the entity to a record, hand it to the base table, and convert the
 * returned record back. The delete overloads funnel into the base table's delete methods, and
 * several load the targeted records first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableInterface_balance : BRIDATOTable<BRIDATOEnrInterface_balance>
    {
        public BRIDATOTableInterface_balance(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrInterface_balance);
        }

        /// <summary>
        /// Converts whatever records the table currently holds; it does not load them itself.
        /// </summary>
        public Gestion.Entites.Commun.C_Compta.InterfaceBalance[] Entites
        {
            get { return EnrsToEntites(this.enregistrements); }
        }
        private void CopieEntiteToEnr(Gestion.Entites.Commun.C_Compta.InterfaceBalance entite, ref BRIDATOEnrInterface_balance enr)
        {
            enr.iId = entite.Id;
            enr.iCptPos = entite.CptPos;
            enr.iCptLg = entite.CptLg;
            enr.iIntPos = entite.IntPos;
            enr.iIntLg = entite.IntLg;
            enr.iDebNPos = entite.DebNPos;
            enr.iDebNLg = entite.DebNLg;
            enr.iCreNPos = entite.CreNPos;
            enr.iCreNLg = entite.CreNLg;
            enr.iDcNPos = entite.DcNPos;
            enr.iDcNLg = entite.DcNLg;
            enr.sDcNVal = entite.DcNVal;
            enr.iDebNm1Pos = entite.DebNm1Pos;
            enr.iDebNm1Lg = entite.DebNm1Lg;
            enr.iCreNm1Pos = entite.CreNm1Pos;
            enr.iCreNm1Lg = entite.CreNm1Lg;
            enr.iDcNm1Pos = entite.DcNm1Pos;
            enr.iDcNm1Lg = entite.DcNm1Lg;
            enr.sDcNm1Val = entite.DcNm1Val;
            enr.iDebNm2Pos = entite.DebNm2Pos;
            enr.iDebNm2Lg = entite.DebNm2Lg;
            enr.iCreNm2Pos = entite.CreNm2Pos;
            enr.iCreNm2Lg = entite.CreNm2Lg;
            enr.iDcNm2Pos = entite.DcNm2Pos;
            enr.iDcNm2Lg = entite.DcNm2Lg;
            enr.sDcNm2Val = entite.DcNm2Val;
            enr.iDebNp1Pos = entite.DebNp1Pos;
            enr.iDebNp1Lg = entite.DebNp1Lg;
            enr.iCreNp1Pos = entite.CreNp1Pos;
            enr.iCreNp1Lg = entite.CreNp1Lg;
            enr.iDcNp1Pos = entite.DcNp1Pos;
            enr.iDcNp1Lg = entite.DcNp1Lg;
            enr.sDcNp1Val = entite.DcNp1Val;
            enr.iEntete = entite.Entete;
            enr.dDateImport = entite.DateImport;
            enr.sCarIgnore = entite.CarIgnore;
            enr.sSepTxt = entite.SepTxt;
        }
        private static void CopieEnrToEntite(BRIDATOEnrInterface_balance enr, ref Gestion.Entites.Commun.C_Compta.InterfaceBalance entite)
        {
            entite.Id = enr.iId;
            entite.CptPos = enr.iCptPos;
            entite.CptLg = enr.iCptLg;
            entite.IntPos = enr.iIntPos;
            entite.IntLg = enr.iIntLg;
            entite.DebNPos = enr.iDebNPos;
            entite.DebNLg = enr.iDebNLg;
            entite.CreNPos = enr.iCreNPos;
            entite.CreNLg = enr.iCreNLg;
            entite.DcNPos = enr.iDcNPos;
            entite.DcNLg = enr.iDcNLg;
            entite.DcNVal = enr.sDcNVal;
            entite.DebNm1Pos = enr.iDebNm1Pos;
            entite.DebNm1Lg = enr.iDebNm1Lg;
            entite.CreNm1Pos = enr.iCreNm1Pos;
            entite.CreNm1Lg = enr.iCreNm1Lg;
            entite.DcNm1Pos = enr.iDcNm1Pos;
            entite.DcNm1Lg = enr.iDcNm1Lg;
            entite.DcNm1Val = enr.sDcNm1Val;
            entite.DebNm2Pos = enr.iDebNm2Pos;
            entite.DebNm2Lg = enr.iDebNm2Lg;
            entite.CreNm2Pos = enr.iCreNm2Pos;
            entite.CreNm2Lg = enr.iCreNm2Lg;
            entite.DcNm2Pos = enr.iDcNm2Pos;
            entite.DcNm2Lg = enr.iDcNm2Lg;
            entite.DcNm2Val = enr.sDcNm2Val;
            entite.DebNp1Pos = enr.iDebNp1Pos;
            entite.DebNp1Lg = enr.iDebNp1Lg;
            entite.CreNp1Pos = enr.iCreNp1Pos;
            entite.CreNp1Lg = enr.iCreNp1Lg;
            entite.DcNp1Pos = enr.iDcNp1Pos;
            entite.DcNp1Lg = enr.iDcNp1Lg;
            entite.DcNp1Val = enr.sDcNp1Val;
            entite.Entete = enr.iEntete;
            entite.DateImport = enr.dDateImport;
            entite.CarIgnore = enr.sCarIgnore;
            entite.SepTxt = enr.sSepTxt;
        }
        public BRIDATOEnrInterface_balance EntiteToEnr(Gestion.Entites.Commun.C_Compta.InterfaceBalance entite)
        {
            if (entite == null) return null;
            // Id 0 means a new record; any other Id is looked up so the existing row is updated
            // instead of duplicated.
            BRIDATOEnrInterface_balance enr = entite.Id == 0 ? new BRIDATOEnrInterface_balance() : this.SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // A positive Id that is not found is an error, so Id 5 with no stored row throws.
                // A negative Id that is not found yields a fresh record, and the copy below then
                // sets its iId to that negative value.
                if (entite.Id > 0) throw new Exception(string.Format("Impossible de trouver de InterfaceBalance avec l'id : {0}", entite.Id));
                else enr = new BRIDATOEnrInterface_balance();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        public BRIDATOEnrInterface_balance[] EntiteToEnr(IEnumerable<Gestion.Entites.Commun.C_Compta.InterfaceBalance> entites)
        {
            // Called once before the loop, ahead of the per-entity lookups in EntiteToEnr.
            this.recupAll();
            List<BRIDATOEnrInterface_balance> enrs = new List<BRIDATOEnrInterface_balance>();
            // Null entities are skipped, so three inputs with one null give a two-element array,
            // and positions may shift.
            foreach (Gestion.Entites.Commun.C_Compta.InterfaceBalance entite in entites) if (entite != null) enrs.Add(EntiteToEnr(entite));
            return enrs.ToArray();
        }
        public static Gestion.Entites.Commun.C_Compta.InterfaceBalance EnrToEntite(BRIDATOEnrInterface_balance enr)
        {
            if (enr == null) return null;
            Gestion.Entites.Commun.C_Compta.InterfaceBalance entite = new Gestion.Entites.Commun.C_Compta.InterfaceBalance();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static Gestion.Entites.Commun.C_Compta.InterfaceBalance[] EnrsToEntites(IEnumerable<BRIDATOEnrInterface_balance> enrs)
        {
            List<Gestion.Entites.Commun.C_Compta.InterfaceBalance> entites = new List<Gestion.Entites.Commun.C_Compta.InterfaceBalance>();
            // Unlike the batch EntiteToEnr, nulls are kept as nulls here, so the output lines up
            // index by index with the input.
            foreach (BRIDATOEnrInterface_balance enr in enrs) entites.Add(enr == null ? null : EnrToEntite(enr));
            return entites.ToArray();
        }
        public Gestion.Entites.Commun.C_Compta.InterfaceBalance SauvegardeEnregistrement(Gestion.Entites.Commun.C_Compta.InterfaceBalance entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Returns a new entity built from the record the base save returns, not the caller's
            // instance.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public Gestion.Entites.Commun.C_Compta.InterfaceBalance[] SauvegardeEnregistrements(IEnumerable<Gestion.Entites.Commun.C_Compta.InterfaceBalance> entites)
        {
            // Null entries are dropped here, so the returned array can be shorter than the input.
            BRIDATOEnrInterface_balance[] enregistrements = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enregistrements));
        }
        public Gestion.Entites.Commun.C_Compta.InterfaceBalance SelectUneEntite(object clePrimaire)
        {
            // Returns null when no record matches, because EnrToEntite maps null to null.
            return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
        }
        public override bool DeleteEnregistrement(BRIDATOEnrInterface_balance enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // An int key goes straight to the base delete; any other key type is first looked up
            // with SelectUnEnregistrement.
            if (clePrimaire is int) return base.DeleteEnregistrement(clePrimaire);
            SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the matching records before the base class deletes by the same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrInterface_balance[] enregistrements)
        {
            // Null or empty input counts as success and never reaches the base class.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(Gestion.Entites.Commun.C_Compta.InterfaceBalance entite)
        {
            // entite.Id is an int, so this calls the int overload below, which deletes through a
            // SQL condition rather than the object-key overload; a null entity throws here.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(int id)
        {
            // Builds a condition such as "(col=7)" for id 7, where col is the column name
            // ChampPourRequete returns for iId, then deletes through the condition overload.
            return DeleteEnregistrements(String.Format("({0}={1})",
            typeof(BRIDATOEnrInterface_balance).ChampPourRequete("iId"), id));
        }
    }
}

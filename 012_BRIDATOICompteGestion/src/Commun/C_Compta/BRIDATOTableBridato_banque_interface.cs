/*
 * Converts between BRIDATOEnrBridato_banque_interface records and BridatoBanqueInterface entities,
 * and wraps the base table's save, select and delete calls so callers can pass entities. Saving
 * turns each entity into a record, reusing the stored record with the same Id when
 * SelectUnEnregistrement finds one, so only changed fields are logged. The record then goes to the
 * base save, and an entity is rebuilt from the result. Deletion by Id builds an SQL condition on
 * the sId column, and the condition overload runs a select with that condition before the base
 * delete.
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
    /// Table of bank statement import formats; converts between
    /// BRIDATOEnrBridato_banque_interface records and BridatoBanqueInterface entities and saves,
    /// loads and deletes them.
    /// </summary>
    public class BRIDATOTableBridato_banque_interface : BRIDATOTable<BRIDATOEnrBridato_banque_interface>
    {
        public BRIDATOTableBridato_banque_interface(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBridato_banque_interface);
        }

        /// <summary>
        /// Rebuilt on each read from the base class's enregistrements, so changing a returned
        /// entity does not change the records.
        /// </summary>
        public BridatoBanqueInterface[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        /// <summary>
        /// Writes through the record's properties, so the identifier is cut to 4 characters, the
        /// other text fields are cut to their limits, and only differing values are logged.
        /// </summary>
        private void CopieEntiteToEnr(BridatoBanqueInterface entite, ref BRIDATOEnrBridato_banque_interface enr)
        {
            enr.sId = entite.Id;
            enr.sLibInt = entite.LibInt;
            enr.sSep = entite.Sep;
            enr.iEntete = entite.Entete;
            enr.iDate = entite.Date;
            enr.iLibelle = entite.Libelle;
            enr.iDebit = entite.Debit;
            enr.iCredit = entite.Credit;
            enr.iPiece = entite.Piece;
            enr.iDateValeur = entite.DateValeur;
            enr.sFormatDate = entite.FormatDate;
            enr.iCodeOperation = entite.CodeOperation;
        }

        private static void CopieEnrToEntite(BRIDATOEnrBridato_banque_interface enr, ref BridatoBanqueInterface entite)
        {
            entite.Id = enr.sId;
            entite.LibInt = enr.sLibInt;
            entite.Sep = enr.sSep;
            entite.Entete = enr.iEntete;
            entite.Date = enr.iDate;
            entite.Libelle = enr.iLibelle;
            entite.Debit = enr.iDebit;
            entite.Credit = enr.iCredit;
            entite.Piece = enr.iPiece;
            entite.DateValeur = enr.iDateValeur;
            entite.FormatDate = enr.sFormatDate;
            entite.CodeOperation = enr.iCodeOperation;
        }

        public BRIDATOEnrBridato_banque_interface EntiteToEnr(BridatoBanqueInterface entite)
        {
            if (entite == null) return null;
            // An entity whose Id matches a stored record updates that record; otherwise a new
            // record is filled.
            BRIDATOEnrBridato_banque_interface enr = SelectUnEnregistrement(entite.Id);
            if (enr == null) enr = new BRIDATOEnrBridato_banque_interface();
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        public BRIDATOEnrBridato_banque_interface[] EntiteToEnr(IEnumerable<BridatoBanqueInterface> entites)
        {
            // recupAll runs once, before the per-entity SelectUnEnregistrement calls in the loop.
            recupAll();
            List<BRIDATOEnrBridato_banque_interface> list = new List<BRIDATOEnrBridato_banque_interface>();
            foreach (BridatoBanqueInterface entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input: three
                // entities with one null give two records.
                if (entite == null) continue;
                list.Add(EntiteToEnr(entite));
            }

            return list.ToArray();
        }
        public static BridatoBanqueInterface EnrToEntite(BRIDATOEnrBridato_banque_interface enr)
        {
            if (enr == null) return null;
            BridatoBanqueInterface entite = new BridatoBanqueInterface();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static BridatoBanqueInterface[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque_interface> enrs)
        {
            List<BridatoBanqueInterface> list = new List<BridatoBanqueInterface>();
            // A null element yields a null entry, since EnrToEntite returns null for it; a null
            // collection throws in the foreach.
            foreach (BRIDATOEnrBridato_banque_interface enr in enrs) list.Add(EnrToEntite(enr));

            return list.ToArray();
        }
        public BridatoBanqueInterface SauvegardeEnregistrement(BridatoBanqueInterface entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            BRIDATOEnrBridato_banque_interface enr = EntiteToEnr(entite);
            // The returned entity is a new object built from the record the base save returns, not
            // the instance passed in.
            return EnrToEntite(SauvegardeEnregistrement(enr));
        }
        public BridatoBanqueInterface[] SauvegardeEnregistrements(IEnumerable<BridatoBanqueInterface> entites)
        {
            BRIDATOEnrBridato_banque_interface[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        public BridatoBanqueInterface SelectUneEntite(object clePrimaire)
        {
            // Returns null when no record matches, through the null check in EnrToEntite.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire, null));
        }

 #region Gestion de la suppresion des enregistrements
        public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque_interface enregistrement)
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
            // A select with the same condition runs before the base delete.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque_interface[] enregistrements)
        {
            // A null or empty array returns true without reaching the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BridatoBanqueInterface entite)
        {
            // Throws NullReferenceException for a null entity; otherwise it deletes by condition
            // through the string overload below.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Single quotes are doubled before quoting: id O'K gives (COL='O''K'), where COL is
            // the column ChampPourRequete returns for sId. A null id gives (COL=''), because
            // string.Format writes null as empty.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrBridato_banque_interface).ChampPourRequete(nameof(BRIDATOEnrBridato_banque_interface.sId)), id?.Replace("'", "''")));
        }

        #endregion

    }
}

/*
 * Loads, saves and deletes CATEGORIE records and converts them to and from Categorie entities. A
 * save goes from entity to record, which is either fresh or read back by id, then through the base
 * save, and comes back as a new entity built from the saved record. Selects by PrCode and deletes
 * by id or PrCode are written as SQL condition strings. Their column names come from
 * ChampPourRequete, and their text values have single quotes doubled. Several methods select
 * before returning or deleting, and the selected rows land in the inherited enregistrements array
 * that Entites and the select methods return, so each call replaces what the previous one left
 * there.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableCategorie : BRIDATOTable<BRIDATOEnrCategorie>
    {
        #region Constructeurs

        public BRIDATOTableCategorie(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        #endregion

        #region Override de BRIDATOTable

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCategorie);
        }

        #endregion

        public Entites.Commun.C_Compta.Categorie[] Entites
        {
            // Converts whatever the last select left in enregistrements, so read it right after
            // the call whose results are wanted.
            get { return EnrsToEntites(enregistrements); }
        }

        #region Methodes pour la conversion entre Enr et Entite

        private void CopieEntiteToEnr(Entites.Commun.C_Compta.Categorie entite, ref BRIDATOEnrCategorie enr)
        {
            // This goes through the record's setters, so truncation (50 characters for Lib, 3 for
            // PrCode) and modification tracking apply. Fields equal to the values read back are
            // not marked as changed.
            enr.iId = entite.Id;
            enr.sLib = entite.Lib;
            enr.sRacines = entite.Racines;
            enr.sPrCode = entite.PrCode;
        }

        private static void CopieEnrToEntite(BRIDATOEnrCategorie enr, ref Entites.Commun.C_Compta.Categorie entite)
        {
            entite.Id = enr.iId;
            entite.Lib = enr.sLib;
            entite.Racines = enr.sRacines;
            entite.PrCode = enr.sPrCode;
        }

        public BRIDATOEnrCategorie EntiteToEnr(Entites.Commun.C_Compta.Categorie entite)
        {
            if (entite == null) return null;
            // Id 0 means a new category and skips the lookup; any other id is read back first so
            // that only fields that differ get marked as modified.
            BRIDATOEnrCategorie enr = (entite.Id == 0) ? new BRIDATOEnrCategorie() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // A positive id that is not found is an error, for example Id 7 with no such row
                // throws. A negative id that is not found falls through and gets a fresh record.
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de Categorie avec l'id : {0}", entite.Id));
                }
                enr = new BRIDATOEnrCategorie();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrCategorie[] EntiteToEnr(IEnumerable<Entites.Commun.C_Compta.Categorie> entites)
        {
            // recupAll runs once before the per-entity lookups made by the single-entity overload.
            recupAll();
            List<BRIDATOEnrCategorie> enrs = new List<BRIDATOEnrCategorie>();
            foreach (Entites.Commun.C_Compta.Categorie entite in entites)
            {
                // Null entities are skipped, so three inputs with one null give two records, and
                // positions no longer line up with the input.
                if (entite != null)
                {
                    enrs.Add(EntiteToEnr(entite));
                }
            }
            return enrs.ToArray();
        }

        public static Entites.Commun.C_Compta.Categorie EnrToEntite(BRIDATOEnrCategorie enr)
        {
            if (enr == null) return null;
            Entites.Commun.C_Compta.Categorie entite = new Entites.Commun.C_Compta.Categorie();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static Entites.Commun.C_Compta.Categorie[] EnrsToEntites(IEnumerable<BRIDATOEnrCategorie> enrs)
        {
            List<Entites.Commun.C_Compta.Categorie> entites = new List<Entites.Commun.C_Compta.Categorie>();
            foreach (BRIDATOEnrCategorie enr in enrs)
            {
                // This is the same mapping as CopieEnrToEntite written inline, so a new column
                // must be added in both places. Null records stay as null slots, which keeps the
                // output the same length and order as the input.
                entites.Add(enr == null ? null : new Entites.Commun.C_Compta.Categorie()
                {
                    Id = enr.iId,
                    Lib = enr.sLib,
                    Racines = enr.sRacines,
                    PrCode = enr.sPrCode,
                });
            }
            return entites.ToArray();
        }

        #endregion

        public Entites.Commun.C_Compta.Categorie SauvegardeEnregistrement(Entites.Commun.C_Compta.Categorie entite)
        {
            // Checked here because EntiteToEnr returns null for a null entity.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The result is a new object built from the saved record, not the caller's instance,
            // so it carries stored values such as a PrCode cut to 3 characters.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Entites.Commun.C_Compta.Categorie[] SauvegardeEnregistrements(IEnumerable<Entites.Commun.C_Compta.Categorie> entites)
        {
            BRIDATOEnrCategorie[] enrs = EntiteToEnr(entites);
            // Because EntiteToEnr drops null entities, the result can be shorter than the input.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }


        public Entites.Commun.C_Compta.Categorie SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrCategorie enr = SelectUnEnregistrement(clePrimaire);
            return EnrToEntite(enr);
        }

        public BRIDATOEnrCategorie[] SelectEnrsParPrCode(string idLie)
        {
            // Builds (column='value') with quotes doubled, so O'B becomes 'O''B', and a null code
            // matches ''. The returned array is the enregistrements buffer filled by this select.
            SQLSelectEnregistrements(String.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCategorie), "sPrCode"), (idLie ?? "").Replace("'", "''")));
            return enregistrements;
        }

        public BRIDATOEnrCategorie[] SelectEnrsParPrCode(IEnumerable<string> idsLies)
        {
            // Null or empty input returns an empty array without querying, so no empty IN list is
            // ever built.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrCategorie[] { };
            string lesIds = "";
            foreach (string idLie in idsLies)
            {
                lesIds += ", '" + idLie.ToString().Replace("'", "''") + "'";
            }
            // lesIds starts with a comma, for example ", 'A', 'B'", and Substring(1) drops it,
            // giving (column IN ( 'A', 'B')).
            SQLSelectEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCategorie), "sPrCode"), lesIds.Substring(1)));
            return enregistrements;
        }

        public Entites.Commun.C_Compta.Categorie[] SelectEntitesParPrCode(IEnumerable<string> idLies)
        {
            // The list overload returns an empty array for a null or empty list, so the conversion
            // then yields an empty array.
            return EnrsToEntites(SelectEnrsParPrCode(idLies));
        }

        public Entites.Commun.C_Compta.Categorie[] SelectEntitesParPrCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParPrCode(idLie));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrCategorie enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Int32 keys go straight to the base delete; keys of any other type first run
            // SelectUnEnregistrement, whose result is not used.
            if (!(clePrimaire is Int32))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Selecting with the same condition first leaves the matching rows in enregistrements
            // before the base delete runs.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrCategorie[] enregistrements)
        {
            // With nothing to delete the method reports success and does not call the base.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Entites.Commun.C_Compta.Categorie entite)
        {
            // entite.Id is Int32, so this resolves to DeleteEnregistrement(Int32) and deletes by
            // condition rather than through the object-key override. A null entity throws
            // NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(Int32 id)
        {
            // Id 5 gives the condition (column=5); the value is numeric, so it is not quoted.
            return DeleteEnregistrements(String.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCategorie), "iId"), id));
        }

        public bool DeleteParPrCode(string idLie)
        {
            // Uses the same quoting as SelectEnrsParPrCode, so every category carrying that code
            // goes through the condition delete.
            return DeleteEnregistrements(String.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCategorie), "sPrCode"), (idLie ?? "").Replace("'", "''")));
        }

        public bool DeleteParPrCode(IEnumerable<string> idsLies)
        {
            // A null or empty list reports success without issuing a delete.
            if (idsLies == null || idsLies.Count() == 0) return true;
            string lesIds = "";
            foreach (string idLie in idsLies)
            {
                lesIds += ", '" + idLie.ToString().Replace("'", "''") + "'";
            }
            // Substring(1) removes the leading comma of the accumulated list, exactly as in
            // SelectEnrsParPrCode.
            return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCategorie), "sPrCode"), lesIds.Substring(1)));
        }

    }
}

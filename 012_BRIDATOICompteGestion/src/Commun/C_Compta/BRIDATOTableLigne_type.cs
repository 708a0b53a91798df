/*
 * Converts between BRIDATOEnrLigne_type records and LigneType entities on top of BRIDATOTable, and
 * adds selects and deletes keyed on the sEtCode column. A save runs the entity through EntiteToEnr
 * (reusing the stored record for a non-zero Id, else creating one), then the base save, then
 * EnrToEntite or EnrsToEntites. Every ET_CODE query here is built as SQL text by doubling the
 * single quotes in each value and wrapping it in quotes, either as one equality or as an IN list.
 * The selects return enregistrements after the query runs. The deletes go through
 * DeleteEnregistrements(string), which selects with the same condition before deleting.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableLigne_type : BRIDATOTable<BRIDATOEnrLigne_type>
    {
        public BRIDATOTableLigne_type(BRIDATOBddCnx bddcnx) : base(bddcnx) { ; }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLigne_type);
        }

        /// <summary>
        /// Maps whatever enregistrements holds at call time; null records stay as null entities.
        /// </summary>
        public LigneType[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        private void CopieEntiteToEnr(LigneType entite, ref BRIDATOEnrLigne_type enr)
        {
            enr.iId = entite.Id;
            enr.sLib = entite.Lib;
            enr.iOrdre = entite.Ordre;
            enr.sCpt = entite.Cpt;
            enr.sCol = entite.Col;
            enr.sEtCode = entite.EtCode;
            enr.sTvaCode = entite.TvaCode;
            enr.rTvaMontant = entite.TvaMontant;
            enr.rQte = entite.Qte;
            enr.sUnite = entite.Unite;
            enr.sFormule = entite.Formule;
            enr.sMontant = entite.Montant;
        }

        private static void CopieEnrToEntite(BRIDATOEnrLigne_type enr, ref LigneType entite)
        {
            entite.Id = enr.iId;
            entite.Lib = enr.sLib;
            entite.Ordre = enr.iOrdre;
            entite.Cpt = enr.sCpt;
            entite.Col = enr.sCol;
            entite.EtCode = enr.sEtCode;
            entite.TvaCode = enr.sTvaCode;
            entite.TvaMontant = enr.rTvaMontant;
            entite.Qte = enr.rQte;
            entite.Unite = enr.sUnite;
            entite.Formule = enr.sFormule;
            entite.Montant = enr.sMontant;
        }

        public BRIDATOEnrLigne_type EntiteToEnr(LigneType entite)
        {
            if (entite == null)
            {
                return null;
            }

            // An Id of 0 always creates a record. Any other Id is looked up, so the copy lands on
            // the stored record.
            BRIDATOEnrLigne_type enr = entite.Id == 0 ? new BRIDATOEnrLigne_type() : SelectUnEnregistrement(entite.Id);

            // A positive Id that is not found throws. A negative Id that is not found falls back
            // to a new record, which then keeps the negative Id.
            if (enr == null)
            {
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de LigneType avec l'id : {entite.Id}");
                }

                enr = new BRIDATOEnrLigne_type();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrLigne_type[] EntiteToEnr(IEnumerable<LigneType> entites)
        {
            // recupAll runs before the loop, and entites must not be null. Null entries are
            // skipped, so the result can be shorter than the input.
            recupAll();

            List<BRIDATOEnrLigne_type> enrs = new List<BRIDATOEnrLigne_type>();

            foreach (LigneType entite in entites)
            {
                if (entite != null)
                {
                    enrs.Add(EntiteToEnr(entite));
                }
            }

            return enrs.ToArray();
        }

        public static LigneType EnrToEntite(BRIDATOEnrLigne_type enr)
        {
            if (enr == null)
            {
                return null;
            }

            LigneType entite = new LigneType();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        public static LigneType[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_type> enrs)
        {
            List<LigneType> entites = new List<LigneType>();

            foreach (BRIDATOEnrLigne_type enr in enrs)
            {
                // A null record yields a null entity in the same slot, so the input and output
                // lengths always match.
                LigneType entite = enr == null ? null : new LigneType();
                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }

                entites.Add(entite);
            }

            return entites.ToArray();
        }

        public LigneType SauvegardeEnregistrement(LigneType entite)
        {
            // Null is refused here, which means EntiteToEnr below never returns null.
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public LigneType[] SauvegardeEnregistrements(IEnumerable<LigneType> entites)
        {
            // Null entities are dropped during conversion, so the array passed to the save has no
            // entries for them.
            BRIDATOEnrLigne_type[] enrs = EntiteToEnr(entites);
            BRIDATOEnrLigne_type[] enrsSauvegardes = this.SauvegardeEnregistrements(enrs);

            return EnrsToEntites(enrsSauvegardes);
        }

        public LigneType SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrLigne_type[] SelectEnrsParEtCode(string idLie)
        {
            // Quotes are doubled, so O'B becomes 'O''B'. A null idLie makes the ?. chain yield
            // null, which interpolates as empty text, so the condition compares with ''.
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), nameof(BRIDATOEnrLigne_type.sEtCode))}='{idLie?.Replace("'", "''")}')");

            return enregistrements;
        }

        public BRIDATOEnrLigne_type[] SelectEnrsParEtCode(IEnumerable<string> idsLies)
        {
            // Null or empty returns an empty array without querying. The sequence is enumerated
            // twice: once by Count here and again by the loop.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrLigne_type[0];
            }

            string ids = "";
            foreach (string idLie in idsLies)
            {
                // Each value appends ", 'value'"; a null element throws at ToString.
                ids += ", '" + idLie.ToString().Replace("'", "''") + "'";
            }

            // Substring(1) drops the first comma. For example, ["A","O'B"] gives ids ", 'A',
            // 'O''B'" and the condition "(<column> IN ( 'A', 'O''B'))".
            SQLSelectEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), nameof(BRIDATOEnrLigne_type.sEtCode))} IN ({ids.Substring(1)}))");

            return enregistrements;
        }

        /// <summary>
        /// Follows the same null and empty rules as SelectEnrsParEtCode, producing one entity per
        /// record returned.
        /// </summary>
        public LigneType[] SelectEntitesParEtCode(IEnumerable<string> idLies)
        {
            return EnrsToEntites(SelectEnrsParEtCode(idLies));
        }

        public LigneType[] SelectEntitesParEtCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParEtCode(idLie));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrLigne_type enregistrement)
        {
            bool resultat = base.DeleteEnregistrement(enregistrement);

            return resultat;
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Calls whose argument is statically int bind to DeleteEnregistrement(int) below, not
            // to this override.
            if (!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }

            bool resultat = base.DeleteEnregistrement(clePrimaire);

            return resultat;
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The select with the same condition runs before the delete. The int-id, entity and
            // ET_CODE deletes below call this whenever they run a query.
            base.SQLSelectEnregistrements(condition);

            bool resultat = base.DeleteEnregistrements(condition);

            return resultat;
        }

        public override bool DeleteEnregistrements(BRIDATOEnrLigne_type[] enregistrements)
        {
            // A null or empty array returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            bool resultat = base.DeleteEnregistrements(enregistrements);

            return resultat;
        }

        public bool DeleteEnregistrement(LigneType entite)
        {
            // entite must not be null. Its Id is an int, so this call binds to
            // DeleteEnregistrement(int).
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Builds "(<column>=<id>)" from the text ChampPourRequete returns for iId, so id 7
            // gives "(<column>=7)".
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), nameof(BRIDATOEnrLigne_type.iId))}={id})");
        }

        public bool DeleteParEtCode(string idLie)
        {
            // Quotes are handled the same way as in SelectEnrsParEtCode(string), so a null idLie
            // deletes rows whose ET_CODE equals ''.
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), nameof(BRIDATOEnrLigne_type.sEtCode))}='{idLie?.Replace("'", "''")}')");
        }

        public bool DeleteParEtCode(IEnumerable<string> idsLies)
        {
            // Null or empty returns true without touching the table. Otherwise the IN list is
            // built as in SelectEnrsParEtCode, and a null element throws.
            if (idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }

            string ids = "";
            foreach (string idLie in idsLies)
            {
                ids += ", '" + idLie.ToString().Replace("'", "''") + "'";
            }

            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), nameof(BRIDATOEnrLigne_type.sEtCode))} IN ({ids.Substring(1)}))");
        }
    }
}

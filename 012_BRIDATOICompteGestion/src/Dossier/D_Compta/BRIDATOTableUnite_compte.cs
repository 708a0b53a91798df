/*
 * Gives the UNITE_COMPTE table an entity API for UniteCompte. It covers conversions to and from
 * BRIDATOEnrUnite_compte, saving, selecting by key, selecting and deleting by unit code, and
 * deleting by integer id. The unit-code methods build SQL conditions by hand: each code is quoted
 * after EchappeTexte, and several codes are joined into an IN list. BRIDATOTableUnite calls
 * DeleteParUnCode when it deletes units. The select methods return this.enregistrements, which the
 * base table fills on each query, so Entites reflects the latest query.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
    using BRIDATO.ICompte.Gestion.Extension;
    using BRIDATO.SQL;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class BRIDATOTableUnite_compte : BRIDATOTable<BRIDATOEnrUnite_compte>
    {
        public BRIDATOTableUnite_compte(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        public BRIDATOTableUnite_compte(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement() => 
            typeof(BRIDATOEnrUnite_compte);

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte[] Entites =>
            EnrsToEntites(this.enregistrements);

        /// <summary>
        /// Doubles single quotes before a code is placed between quotes; a null value stays null
        /// and ends up as '' in the condition.
        /// </summary>
        private static string EchappeTexte(string valeur) =>
            valeur?.Replace("'", "''");

        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte entite, ref BRIDATOEnrUnite_compte enr)
        {
            // iId is copied as well, so an entity with Id 0 produces a record whose id is 0.
            enr.sCptCode = entite.CptCode;
            enr.sUnCode = entite.UnCode;
            enr.iNumQte = entite.UcNumQte;
            enr.iId = entite.Id;
        }

        private static void CopieEnrToEntite(BRIDATOEnrUnite_compte enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte entite)
        {
            entite.CptCode = enr.sCptCode;
            entite.UnCode = enr.sUnCode;
            entite.UcNumQte = enr.iNumQte;
            entite.Id = enr.iId;
        }

        public BRIDATOEnrUnite_compte EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte entite)
        {
            if (entite == null)
            {
                return null;
            }
            // An Id of 0 means a new row and skips the lookup; any other Id is looked up as the
            // key.
            BRIDATOEnrUnite_compte enregistrement = (entite.Id == 0) ? new BRIDATOEnrUnite_compte() : this.SelectUnEnregistrement(entite.Id, null);
            if (enregistrement == null)
            {
                // A positive Id with no stored row is an error: a missing Id 42 throws "Impossible
                // de trouver de UniteCompte avec l'id : 42". A negative Id with no row falls
                // through to a new record instead.
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de UniteCompte avec l'id : {0}", entite.Id));
                }
                enregistrement = new BRIDATOEnrUnite_compte();
            }
            this.CopieEntiteToEnr(entite, ref enregistrement);
            return enregistrement;
        }

        public BRIDATOEnrUnite_compte[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte> entites)
        {
            base.recupAll();
            List<BRIDATOEnrUnite_compte> list = new List<BRIDATOEnrUnite_compte>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte entite in entites)
            {
                // Null entities are skipped, so the resulting array can be shorter than the input.
                if (entite != null)
                {
                    list.Add(this.EntiteToEnr(entite));
                }
            }
            return list.ToArray();
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte EnrToEntite(BRIDATOEnrUnite_compte enr)
        {
            if (enr == null)
            {
                return null;
            }
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte[] EnrsToEntites(IEnumerable<BRIDATOEnrUnite_compte> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte> list = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte>();
            foreach (BRIDATOEnrUnite_compte enr in enrs)
            {
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte entite;
                // Nulls are kept in place, so the output has the same length and order as enrs.
                if (enr == null)
                {
                    entite = null;
                }
                else
                {
                    entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte();
                    CopieEnrToEntite(enr, ref entite);
                }
                list.Add(entite);
            }
            return list.ToArray();
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // An unknown positive Id throws inside EntiteToEnr before any save is attempted.
            return EnrToEntite(base.SauvegardeEnregistrement(this.EntiteToEnr(entite)));
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte> entites)
        {
            BRIDATOEnrUnite_compte[] enrs = this.EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte SelectUneEntite(object clePrimaire) => 
            EnrToEntite(this.SelectUnEnregistrement(clePrimaire, null));

        public BRIDATOEnrUnite_compte[] SelectEnrsParUnCode(string idLie)
        {
            // The code is quoted after EchappeTexte, so O'K is matched as 'O''K'. The array
            // returned is the one this query loaded.
            base.SQLSelectEnregistrements($"({typeof(BRIDATOEnrUnite_compte).ChampPourRequete("sUnCode")}='{EchappeTexte(idLie)}')", "", "");
            return this.enregistrements;
        }

        public BRIDATOEnrUnite_compte[] SelectEnrsParUnCode(IEnumerable<string> idsLies)
        {
            // Null or empty input returns an empty array without running a query. Count() and the
            // foreach each enumerate idsLies, so a lazy sequence runs twice.
            if ((idsLies == null) || (idsLies.Count<string>() == 0))
            {
                return new BRIDATOEnrUnite_compte[0];
            }
            string listeCodes = "";
            foreach (string code in idsLies)
            {
                // Each code adds a leading comma: KG then L give ", 'KG', 'L'". A null code throws
                // on ToString.
                listeCodes = listeCodes + ", '" + EchappeTexte(code.ToString()) + "'";
            }
            // Substring(1) drops the first comma, leaving " 'KG', 'L'" inside IN ( ).
            base.SQLSelectEnregistrements($"({typeof(BRIDATOEnrUnite_compte).ChampPourRequete("sUnCode")} IN ({listeCodes.Substring(1)}))", "", "");
            return this.enregistrements;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte[] SelectEntitesParUnCode(IEnumerable<string> idLies) => 
            EnrsToEntites(this.SelectEnrsParUnCode(idLies));

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte[] SelectEntitesParUnCode(string idLie) => 
            EnrsToEntites(this.SelectEnrsParUnCode(idLie));

        public override bool DeleteEnregistrement(BRIDATOEnrUnite_compte enregistrement) => 
            base.DeleteEnregistrement(enregistrement);

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is int))
            {
                this.SelectUnEnregistrement(clePrimaire, null);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Loads the rows that match the condition into this.enregistrements before the base
            // delete runs.
            base.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrUnite_compte[] enregistrements)
        {
            // Null or empty input returns true without a query.
            if ((enregistrements == null) || (enregistrements.Count<BRIDATOEnrUnite_compte>() == 0))
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite.Id is an int, so this call binds to DeleteEnregistrement(int) and deletes through
        /// a condition on iId; a null entite throws.
        /// </summary>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.UniteCompte entite) => 
            this.DeleteEnregistrement(entite.Id);

        /// <summary>
        /// The number goes into the condition without quotes, so id 42 gives (&lt;column&gt;=42).
        /// </summary>
        public bool DeleteEnregistrement(int id) => 
            this.DeleteEnregistrements($"({typeof(BRIDATOEnrUnite_compte).ChampPourRequete("iId")}={id})");

        /// <summary>
        /// BRIDATOTableUnite calls this for a single unit. It removes every row whose UN_CODE
        /// equals idLie after quote doubling.
        /// </summary>
        public bool DeleteParUnCode(string idLie) => 
            this.DeleteEnregistrements($"({typeof(BRIDATOEnrUnite_compte).ChampPourRequete("sUnCode")}='{EchappeTexte(idLie)}')");

        public bool DeleteParUnCode(IEnumerable<string> idsLies)
        {
            if ((idsLies == null) || (idsLies.Count<string>() == 0))
            {
                // A null or empty list returns true without a query.
                return true;
            }
            string listeCodes = "";
            foreach (string code in idsLies)
            {
                // The list is built the same way as in SelectEnrsParUnCode, so codes KG and L end
                // up as IN ( 'KG', 'L').
                listeCodes = listeCodes + ", '" + EchappeTexte(code.ToString()) + "'";
            }
            return this.DeleteEnregistrements($"({typeof(BRIDATOEnrUnite_compte).ChampPourRequete("sUnCode")} IN ({listeCodes.Substring(1)}))");
        }
    }
}

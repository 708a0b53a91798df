/*
 * Converts AutreCompteHt entities to and from BRIDATOEnrAutre_compte_ht records and wraps the base
 * table's save, select and delete calls for them. A save goes from entity to record through
 * EntiteToEnr, then through the base save, then back to a new entity through EnrToEntite. Selects
 * and deletes by account code build a SQL condition text from the column that ChampPourRequete
 * gives and from apostrophe-doubled values. The selects return this.enregistrements, which is the
 * same record list that the Entites property reads.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableAutre_compte_ht : BRIDATOTable<BRIDATOEnrAutre_compte_ht>
    {
        public BRIDATOTableAutre_compte_ht(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// A call with only a connection binds to the one-parameter constructor above, and both
        /// constructors pass the archive flag, false by default, to the base table.
        /// </summary>
        public BRIDATOTableAutre_compte_ht(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAutre_compte_ht);
        }
        /// <summary>
        /// Re-converted from enregistrements on every read, so it follows whatever the last select
        /// loaded.
        /// </summary>
        public Entites.Dossier.D_Compta.AutreCompteHt[] Entites => EnrsToEntites(this.enregistrements);
        /// <summary>
        /// Doubles each apostrophe before a value is put between quotes in a condition, so d'or
        /// becomes d''or, and null passes through as null.
        /// </summary>
        private static string EchappeSql(string valeur) => valeur?.Replace("'", "''");
        #region Conversion
        // Méthodes de conversion entités/enregistrements:
        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.AutreCompteHt entite, ref BRIDATOEnrAutre_compte_ht enr)
        {
            enr.sCptCode = entite.CptCode;
            enr.sCptCodeHt = entite.CptCodeHt;
            enr.iFrequence = entite.Frequence;
            enr.iOrdre = entite.Ordre;
            enr.iId = entite.Id;
        }
        private static void CopieEnrToEntite(BRIDATOEnrAutre_compte_ht enr, ref Entites.Dossier.D_Compta.AutreCompteHt entite)
        {
            entite.CptCode = enr.sCptCode;
            entite.CptCodeHt = enr.sCptCodeHt;
            entite.Frequence = enr.iFrequence;
            entite.Ordre = enr.iOrdre;
            entite.Id = enr.iId;
        }
        public BRIDATOEnrAutre_compte_ht EntiteToEnr(Entites.Dossier.D_Compta.AutreCompteHt entite)
        {
            if (entite == null) return null;
            // An Id of 0 stands for a new row and gets a fresh record, while any other Id loads
            // the stored record so the entity's values are copied onto it.
            BRIDATOEnrAutre_compte_ht enr = (entite.Id == 0) ? new BRIDATOEnrAutre_compte_ht() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // A positive Id with no stored record throws, but a negative Id with no match
                // falls back to a fresh record: Id 12 missing raises the exception, Id -3 missing
                // does not.
                if (entite.Id > 0) throw new Exception($"Impossible de trouver de AutreCompteHt avec l'id : {entite.Id}");
                else enr = new BRIDATOEnrAutre_compte_ht();
            }
            // Copying goes through the record's setters, which truncate codes to 13 characters and
            // log each changed field in the modification history.
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        public BRIDATOEnrAutre_compte_ht[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.AutreCompteHt> entites)
        {
            // recupAll runs once, before the loop calls the single-entity EntiteToEnr and its
            // SelectUnEnregistrement for each item.
            this.recupAll();
            List<BRIDATOEnrAutre_compte_ht> retour = new List<BRIDATOEnrAutre_compte_ht>();
            foreach (Entites.Dossier.D_Compta.AutreCompteHt ent in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and its
                // positions may not line up with it.
                if (ent != null) retour.Add(EntiteToEnr(ent));
            }
            return retour.ToArray();
        }
        public static Entites.Dossier.D_Compta.AutreCompteHt EnrToEntite(BRIDATOEnrAutre_compte_ht enr)
        {
            if (enr == null) return null;
            Entites.Dossier.D_Compta.AutreCompteHt entite = new Entites.Dossier.D_Compta.AutreCompteHt();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static Entites.Dossier.D_Compta.AutreCompteHt[] EnrsToEntites(IEnumerable<BRIDATOEnrAutre_compte_ht> enrs)
        {
            List<Entites.Dossier.D_Compta.AutreCompteHt> retour = new List<Entites.Dossier.D_Compta.AutreCompteHt>();
            foreach (BRIDATOEnrAutre_compte_ht enr in enrs)
            {
                Entites.Dossier.D_Compta.AutreCompteHt ent = null;
                if (enr != null)
                {
                    ent = new Entites.Dossier.D_Compta.AutreCompteHt();
                    CopieEnrToEntite(enr, ref ent);
                }
                // A null record gives a null entry instead of being dropped, so the output stays
                // aligned index for index with the input.
                retour.Add(ent);
            }

            return retour.ToArray();
        }
        #endregion Conversion
        #region Sauvegarde
        public Entites.Dossier.D_Compta.AutreCompteHt SauvegardeEnregistrement(Entites.Dossier.D_Compta.AutreCompteHt entite)
        {
            // EntiteToEnr returns null for a null entity, but a save of null is refused here with
            // an exception.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The returned entity is built from the record that the base save gives back, not from
            // the argument.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public Entites.Dossier.D_Compta.AutreCompteHt[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.AutreCompteHt> entites)
        {
            BRIDATOEnrAutre_compte_ht[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion Sauvegarde
        #region Selections

        
            public Entites.Dossier.D_Compta.AutreCompteHt SelectUneEntite(object clePrimaire)
            {
                // Gives null when SelectUnEnregistrement finds nothing, because EnrToEntite passes
                // null through.
                return EnrToEntite(SelectUnEnregistrement(clePrimaire));
            }
        public BRIDATOEnrAutre_compte_ht[] SelectEnrsParCptCode(string idLie)
        {
            // For idLie 411 the condition reads (column='411'), with the column taken from
            // ChampPourRequete for sCptCode; the matched rows replace enregistrements, and that
            // list is returned.
            this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("sCptCode")}='{EchappeSql(idLie)}')");
            return this.enregistrements;
        }
        public BRIDATOEnrAutre_compte_ht[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
        {
            // A null or empty list returns at once without a query; otherwise the Substring(1)
            // below would run on an empty string and throw.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrAutre_compte_ht[0];
            string sIds = "";
            foreach (string id in idsLies)
            {
                // Each value gets a comma and a space in front, so for A and B sIds is a comma, a
                // space, 'A', a comma, a space, 'B', and Substring(1) strips only the first comma.
                sIds += $", '{EchappeSql(id)}'";
            }
            this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("sCptCode")} IN ({sIds.Substring(1)}))");
            return this.enregistrements;
        }
        public Entites.Dossier.D_Compta.AutreCompteHt[] SelectEntitesParCptCode(IEnumerable<string> idLies) => EnrsToEntites(this.SelectEnrsParCptCode(idLies));
        public Entites.Dossier.D_Compta.AutreCompteHt[] SelectEntitesParCptCode(string idLie) => EnrsToEntites(this.SelectEnrsParCptCode(idLie));
        public BRIDATOEnrAutre_compte_ht[] SelectEnrsParCptCodeHt(string idLie)
        {
            // Same condition shape as the sCptCode select, but on the column for sCptCodeHt.
            this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("sCptCodeHt")}='{EchappeSql(idLie)}')");
            return this.enregistrements;
        }
        public BRIDATOEnrAutre_compte_ht[] SelectEnrsParCptCodeHt(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrAutre_compte_ht[0];
            string sIds = "";
            foreach (string id in idsLies)
            {
                sIds += $", '{EchappeSql(id)}'";
            }
            this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("sCptCodeHt")} IN ({sIds.Substring(1)}))");
            return this.enregistrements;
        }
        public Entites.Dossier.D_Compta.AutreCompteHt[] SelectEntitesParCptCodeHt(IEnumerable<string> idLies) => EnrsToEntites(this.SelectEnrsParCptCodeHt(idLies));
        public Entites.Dossier.D_Compta.AutreCompteHt[] SelectEntitesParCptCodeHt(string idLie) => EnrsToEntites(this.SelectEnrsParCptCodeHt(idLie));
        #endregion Selections

        #region Supressions
        public override bool DeleteEnregistrement(BRIDATOEnrAutre_compte_ht enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not an int is first passed to SelectUnEnregistrement, whose result is
            // not kept here, and then the base delete runs.
            if (!(clePrimaire is int)) this.SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // The condition runs as a select first, so enregistrements holds the matching rows
            // when the base delete runs with the same condition.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrAutre_compte_ht[] enregistrements)
        {
            // A null or empty array counts as success without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(Entites.Dossier.D_Compta.AutreCompteHt entite)
        {
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(int id)
        {
            // Deletes through the condition path: id 7 gives (column=7), which is selected and
            // then deleted.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("iId")}={id})");
        }
        public bool DeleteParCptCode(string idLie)
        {
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("sCptCode")}='{EchappeSql(idLie)}')");
        }
        public bool DeleteParCptCode(IEnumerable<string> idsLies)
        {
            // A null or empty list reports success with no query; otherwise the IN list is built
            // as in SelectEnrsParCptCode.
            if (idsLies == null || idsLies.Count() == 0) return true;
            string sIds = "";
            foreach (string id in idsLies)
            {
                sIds += $", '{EchappeSql(id)}'";
            }
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("sCptCode")} IN ({sIds.Substring(1)}))");
        }
        public bool DeleteParCptCodeHt(string idLie)
        {
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("sCptCodeHt")}='{EchappeSql(idLie)}')");
        }
        public bool DeleteParCptCodeHt(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0) return true;
            string sIds = "";
            foreach (string id in idsLies)
            {
                sIds += $", '{EchappeSql(id)}'";
            }
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAutre_compte_ht).ChampPourRequete("sCptCodeHt")} IN ({sIds.Substring(1)}))");
        }
        #endregion Supressions
    }
}

/*
 * Converts Avancement entities to and from BRIDATOEnrAvancement records and wraps the base table's
 * save, select and delete calls, in the same shape as BRIDATOTableAutre_compte_ht but keyed by a
 * string Id. EntiteToEnr always looks the Id up and falls back to a fresh record, so a missing row
 * never makes it throw. Selects and deletes by account code build a SQL condition text from the
 * column that ChampPourRequete gives and from apostrophe-doubled values. The selects return
 * this.enregistrements, which the Entites property also reads.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableAvancement : BRIDATOTable<BRIDATOEnrAvancement>
    {
        public BRIDATOTableAvancement(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableAvancement(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAvancement);
        }
        /// <summary>
        /// Re-converted from enregistrements on each read, so it reflects the last select.
        /// </summary>
        public Entites.Dossier.D_Compta.Avancement[] Entites => EnrsToEntites(this.enregistrements);
        /// <summary>
        /// Doubles apostrophes before values go between quotes, so it's becomes it''s, and null
        /// stays null.
        /// </summary>
        private static string EchappeSql(string valeur) => valeur?.Replace("'", "''");
        #region Conversion
        // Méthodes de conversion entités/enregistrements:
        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.Avancement entite, ref BRIDATOEnrAvancement enr)
        {
            // The twenty-one assignments here and the twenty-one in CopieEnrToEntite must be kept
            // in step, because a column added to one list and not the other is lost in that
            // direction.
            enr.sId = entite.Id;
            enr.sCptCode = entite.CptCode;
            enr.iDateBal = entite.DateBal;
            enr.bCptSolde = entite.CptSolde;
            enr.bCptRev = entite.CptRev;
            enr.bCptSuper = entite.CptSuper;
            enr.bAvance = entite.Avance;
            enr.bGrQuest = entite.GrQuest;
            enr.bLettrage = entite.Lettrage;
            enr.bArreterDateRev = entite.ArreterDateRev;
            enr.iGedFiltre = entite.GedFiltre;
            enr.bTotalisation = entite.Totalisation;
            enr.bCptNonMouv = entite.CptNonMouv;
            enr.bMasquerOri = entite.MasquerOri;
            enr.bCptSuspens = entite.CptSuspens;
            enr.bCptNonMouvN = entite.CptNonMouvN;
            enr.bCptNonMouvNm1 = entite.CptNonMouvNm1;
            enr.bCptNonMouvNm2 = entite.CptNonMouvNm2;
            enr.sCollectif = entite.Collectif;
            enr.bComparerFinEx = entite.ComparerFinEx;
            enr.bEvitCycNonMouv = entite.EvitCycNonMouv;
        }
        private static void CopieEnrToEntite(BRIDATOEnrAvancement enr, ref Entites.Dossier.D_Compta.Avancement entite)
        {
            entite.Id = enr.sId;
            entite.CptCode = enr.sCptCode;
            entite.DateBal = enr.iDateBal;
            entite.CptSolde = enr.bCptSolde;
            entite.CptRev = enr.bCptRev;
            entite.CptSuper = enr.bCptSuper;
            entite.Avance = enr.bAvance;
            entite.GrQuest = enr.bGrQuest;
            entite.Lettrage = enr.bLettrage;
            entite.ArreterDateRev = enr.bArreterDateRev;
            entite.GedFiltre = enr.iGedFiltre;
            entite.Totalisation = enr.bTotalisation;
            entite.CptNonMouv = enr.bCptNonMouv;
            entite.MasquerOri = enr.bMasquerOri;
            entite.CptSuspens = enr.bCptSuspens;
            entite.CptNonMouvN = enr.bCptNonMouvN;
            entite.CptNonMouvNm1 = enr.bCptNonMouvNm1;
            entite.CptNonMouvNm2 = enr.bCptNonMouvNm2;
            entite.Collectif = enr.sCollectif;
            entite.ComparerFinEx = enr.bComparerFinEx;
            entite.EvitCycNonMouv = enr.bEvitCycNonMouv;
        }
        public BRIDATOEnrAvancement EntiteToEnr(Entites.Dossier.D_Compta.Avancement entite)
        {
            if (entite == null) return null;
            // Every entity, new or not, is looked up by its string Id. When nothing is found, a
            // fresh record is used without any exception, so an entity with Id X that is absent
            // from the table becomes a new record carrying sId X.
            BRIDATOEnrAvancement enr = SelectUnEnregistrement(entite.Id);
            if (enr == null) enr = new BRIDATOEnrAvancement();
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        public BRIDATOEnrAvancement[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.Avancement> entites)
        {
            // recupAll runs once, before the per-entity lookups that EntiteToEnr makes inside the
            // loop.
            this.recupAll();
            List<BRIDATOEnrAvancement> retour = new List<BRIDATOEnrAvancement>();
            foreach (Entites.Dossier.D_Compta.Avancement ent in entites)
            {
                // Null entities are dropped, so the result can be shorter than the input.
                if (ent != null) retour.Add(EntiteToEnr(ent));
            }
            return retour.ToArray();
        }
        public static Entites.Dossier.D_Compta.Avancement EnrToEntite(BRIDATOEnrAvancement enr)
        {
            if (enr == null) return null;
            Entites.Dossier.D_Compta.Avancement entite = new Entites.Dossier.D_Compta.Avancement();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static Entites.Dossier.D_Compta.Avancement[] EnrsToEntites(IEnumerable<BRIDATOEnrAvancement> enrs)
        {
            List<Entites.Dossier.D_Compta.Avancement> retour = new List<Entites.Dossier.D_Compta.Avancement>();
            foreach (BRIDATOEnrAvancement enr in enrs)
            {
                Entites.Dossier.D_Compta.Avancement ent = null;
                if (enr != null)
                {
                    ent = new Entites.Dossier.D_Compta.Avancement();
                    CopieEnrToEntite(enr, ref ent);
                }
                // Null records stay as null entries, which keeps the output index-aligned with the
                // input.
                retour.Add(ent);
            }

            return retour.ToArray();
        }
        #endregion Conversion
        #region Sauvegarde
        public Entites.Dossier.D_Compta.Avancement SauvegardeEnregistrement(Entites.Dossier.D_Compta.Avancement entite)
        {
            // A null entity is rejected with an exception instead of being converted to null.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The entity returned is rebuilt from the record that the base save gives back.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public Entites.Dossier.D_Compta.Avancement[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.Avancement> entites)
        {
            BRIDATOEnrAvancement[] enrs = EntiteToEnr(entites);
            // EntiteToEnr has already removed nulls, so the array being saved holds only records.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion Sauvegarde
        #region Selections

        
            public Entites.Dossier.D_Compta.Avancement SelectUneEntite(object clePrimaire)
            {
                // Returns null when no record matches, because EnrToEntite passes null through.
                return EnrToEntite(SelectUnEnregistrement(clePrimaire));
            }
        public BRIDATOEnrAvancement[] SelectEnrsParCptCode(string idLie)
        {
            // For idLie 401 the condition is (column='401'); the matched rows become
            // enregistrements and are returned as they are.
            this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrAvancement).ChampPourRequete("sCptCode")}='{EchappeSql(idLie)}')");
            return this.enregistrements;
        }
        public BRIDATOEnrAvancement[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
        {
            // A null or empty list returns an empty array without querying, which also keeps the
            // Substring(1) below from running on an empty string.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrAvancement[0];
            string sIds = "";
            foreach (string id in idsLies)
            {
                sIds += $", '{EchappeSql(id)}'";
            }
            // With codes 401 and 402, sIds holds a comma, a space and '401', then a comma, a space
            // and '402'. Substring(1) drops only the first comma, so the IN list reads '401',
            // '402' after a leading space.
            this.SQLSelectEnregistrements($"({typeof(BRIDATOEnrAvancement).ChampPourRequete("sCptCode")} IN ({sIds.Substring(1)}))");
            return this.enregistrements;
        }
        public Entites.Dossier.D_Compta.Avancement[] SelectEntitesParCptCode(IEnumerable<string> idLies) => EnrsToEntites(this.SelectEnrsParCptCode(idLies));
        public Entites.Dossier.D_Compta.Avancement[] SelectEntitesParCptCode(string idLie) => EnrsToEntites(this.SelectEnrsParCptCode(idLie));
        #endregion Selections

        #region Supressions
        public override bool DeleteEnregistrement(BRIDATOEnrAvancement enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not a string is passed to SelectUnEnregistrement first, its result is
            // not kept, and then the base delete runs.
            if (!(clePrimaire is string)) this.SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // Selecting with the condition first leaves the matching rows in enregistrements when
            // the base delete runs with the same condition.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrAvancement[] enregistrements)
        {
            // A null or empty array is reported as success without reaching the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        public bool DeleteEnregistrement(Entites.Dossier.D_Compta.Avancement entite)
        {
            // The Id is a string, so this call goes to the string overload below and the delete
            // uses an sId condition.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(string id)
        {
            // The Id is quoted and apostrophe-doubled, giving (column='A1') for Id A1, and the
            // delete then goes through the select-then-delete path.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAvancement).ChampPourRequete("sId")}='{EchappeSql(id)}')");
        }
        public bool DeleteParCptCode(string idLie)
        {
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAvancement).ChampPourRequete("sCptCode")}='{EchappeSql(idLie)}')");
        }
        public bool DeleteParCptCode(IEnumerable<string> idsLies)
        {
            // A null or empty list reports success without any query.
            if (idsLies == null || idsLies.Count() == 0) return true;
            string sIds = "";
            foreach (string id in idsLies)
            {
                sIds += $", '{EchappeSql(id)}'";
            }
            // The IN list is built the same way as in SelectEnrsParCptCode.
            return DeleteEnregistrements($"({typeof(BRIDATOEnrAvancement).ChampPourRequete("sCptCode")} IN ({sIds.Substring(1)}))");
        }
        #endregion Supressions
    }
}

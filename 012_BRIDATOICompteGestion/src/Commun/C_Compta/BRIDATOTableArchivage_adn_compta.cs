/*
 * Converts between ArchivageAdnCompta entities and BRIDATOEnrArchivage_adn_compta records and
 * wraps the base table's save, select and delete calls so callers can work with entities. A save
 * goes from entity to record, through the base save, then back to a fresh entity. For Id 0 that
 * record is new; otherwise the stored row is loaded by Id and overwritten field by field. Deletes
 * by entity or id become a condition string, and the condition overload runs a select for that
 * condition before handing it to the base delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    #region Table

    public class BRIDATOTableArchivage_adn_compta : BRIDATOTable< BRIDATOEnrArchivage_adn_compta>
    {
        #region Constructeurs

        public BRIDATOTableArchivage_adn_compta(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        #endregion

        #region Impléméntation

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrArchivage_adn_compta); }

        /// <summary>
        /// Rebuilt from the currently loaded records on every read, so each access returns a new
        /// array of new entities.
        /// </summary>
        public ArchivageAdnCompta[] Entites { get { return EnrsToEntites(enregistrements); } }

        private void CopieEntiteToEnr(ArchivageAdnCompta entite, ref BRIDATOEnrArchivage_adn_compta enr)
        {
            enr.iId       = entite.Id;
            enr.sCabCode  = entite.CabCode;
            enr.sDosCode  = entite.DosCode;
            enr.sColCode  = entite.ColCode;
            enr.dDebutEx  = entite.DebutEx;
            enr.dFinEx    = entite.FinEx;
            enr.dDateGen  = entite.DateGen;
            enr.sAcs      = entite.Acs;
            enr.sAcsmem   = entite.Acsmem;
            enr.sArs      = entite.Ars;
            enr.sArsmem   = entite.Arsmem;
            enr.sAdsnum   = entite.Adsnum;
            enr.sNum      = entite.Num;
            enr.sNomFichier = entite.NomFichier;
            enr.iJdcPrepare = entite.JdcPrepare;
        }

        private static void CopieEnrToEntite(BRIDATOEnrArchivage_adn_compta enr, ref ArchivageAdnCompta entite)
        {
            entite.Id          = enr.iId;
            entite.CabCode     = enr.sCabCode;
            entite.DosCode     = enr.sDosCode;
            entite.ColCode     = enr.sColCode;
            entite.DebutEx     = enr.dDebutEx;
            entite.FinEx       = enr.dFinEx;
            entite.DateGen     = enr.dDateGen;
            entite.Acs         = enr.sAcs;
            entite.Acsmem      = enr.sAcsmem;
            entite.Ars         = enr.sArs;
            entite.Arsmem      = enr.sArsmem;
            entite.Adsnum      = enr.sAdsnum;
            entite.Num         = enr.sNum;
            entite.NomFichier  = enr.sNomFichier;
            entite.JdcPrepare  = enr.iJdcPrepare;
        }

        public BRIDATOEnrArchivage_adn_compta EntiteToEnr(ArchivageAdnCompta entite)
        {
            if (entite == null)
                return null;

            // Id 0 means a new row; any other Id is looked up, so the copy below overwrites the
            // stored values rather than starting a second record.
            BRIDATOEnrArchivage_adn_compta enr = (entite.Id == 0 ? new BRIDATOEnrArchivage_adn_compta() : SelectUnEnregistrement(entite.Id));
            // Not found is an error only for a positive Id; a negative Id that is not found falls
            // back to a new record.
            if (enr == null)
            {
                if(entite.Id > 0)
                    throw new Exception(string.Format("Impossible de trouver de ArchivageAdnCompta avec l'id : {0}", entite.Id));

                enr = new BRIDATOEnrArchivage_adn_compta();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrArchivage_adn_compta[] EntiteToEnr(IEnumerable<ArchivageAdnCompta> entites)
        {
            // recupAll runs once before the loop, ahead of the per-entity lookups done by the
            // single-entity overload.
            recupAll();

            List<BRIDATOEnrArchivage_adn_compta> enrs = new List<BRIDATOEnrArchivage_adn_compta>();
            foreach (ArchivageAdnCompta entite in entites)
            {
                // Null entities are dropped, so the result can be shorter than the input, and a
                // batch save returns fewer entities than it was given.
                if(entite != null)
                    enrs.Add(EntiteToEnr(entite));
            }

            return enrs.ToArray();
        }

        public static ArchivageAdnCompta EnrToEntite(BRIDATOEnrArchivage_adn_compta enr)
        {
            if (enr == null)
                return null;

            ArchivageAdnCompta entite = new ArchivageAdnCompta();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        public static ArchivageAdnCompta[] EnrsToEntites(IEnumerable<BRIDATOEnrArchivage_adn_compta> enrs)
        {
            List<ArchivageAdnCompta> entites = new List<ArchivageAdnCompta>();
            foreach (BRIDATOEnrArchivage_adn_compta enr in enrs)
            {
                // Unlike the reverse conversion, nulls are kept in place: [r1, null, r2] gives
                // [e1, null, e2].
                ArchivageAdnCompta entite = enr == null ? null : new ArchivageAdnCompta();
                if (enr != null)
                    CopieEnrToEntite(enr, ref entite);
                    
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public ArchivageAdnCompta SauvegardeEnregistrement(ArchivageAdnCompta entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

            // The returned entity is built from the record the base save returns, not from the one
            // passed in.
            return EnrToEntite( SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public ArchivageAdnCompta[] SauvegardeEnregistrements(IEnumerable<ArchivageAdnCompta> entites)
        {
            BRIDATOEnrArchivage_adn_compta[] enrs = EntiteToEnr(entites);
            return EnrsToEntites( SauvegardeEnregistrements(enrs));
        }

        public ArchivageAdnCompta SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrArchivage_adn_compta enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not an int is first used in a lookup whose result is discarded; int
            // keys go straight to the base delete.
            if (!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Lance la requete pour récuperer les enregistrements a supprimer
            SQLSelectEnregistrements(condition,"","");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrArchivage_adn_compta[] enregistrements)
        {
            // A null or empty array counts as success without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(ArchivageAdnCompta entite)
        {
            // Throws NullReferenceException if entite is null.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Builds a condition on the column mapped to iId, e.g. id 42 gives "(<column>=42)",
            // and sends it through the overridden condition delete so the select runs first.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrArchivage_adn_compta).ChampPourRequete("iId"), id));
        }
        #endregion
    }
    #endregion
}

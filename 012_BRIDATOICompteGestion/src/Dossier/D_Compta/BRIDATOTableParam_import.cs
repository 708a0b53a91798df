/*
 * Converts between ParamImport entities and BRIDATOEnrParam_import records of the PARAM_IMPORT
 * table, and wraps the base table's save, select and delete calls so callers can work with
 * entities. An entity is turned into a record either as a new record (Id 0) or by loading the
 * stored record with that Id and overwriting its fields. The record is then saved through the base
 * class, and the result is converted back into a new entity. Deleting by entity or by int id goes
 * through a condition string built on the id column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableParam_import : BRIDATOTable<BRIDATOEnrParam_import>
    {
        /// <summary>
        /// A call with only a connection binds here, because the overload without an optional
        /// parameter is preferred; both constructors end up with barchive false unless it is
        /// passed.
        /// </summary>
        public BRIDATOTableParam_import(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        public BRIDATOTableParam_import(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return (typeof(BRIDATOEnrParam_import));
        }

        public ParamImport[] Entites
        {
            // Builds a new entity array from the current enregistrements on every get, so changes
            // to the returned entities do not reach the records.
            get { return EnrsToEntites(enregistrements); }
        }
 
        private void CopieEntiteToEnr(ParamImport entite, ref BRIDATOEnrParam_import enr)
        {
            enr.iId = entite.Id;       
            enr.sCle = entite.Cle;       
            enr.sValeur = entite.Valeur;       
            enr.dDateImport = entite.DateImport;       
            enr.iLimCodeIhm = entite.LimCodeIhm;       
        }

        private static void CopieEnrToEntite(BRIDATOEnrParam_import enr, ref ParamImport entite)
        {
            entite.Id = enr.iId;       
            entite.Cle = enr.sCle;       
            entite.Valeur = enr.sValeur;       
            entite.DateImport = enr.dDateImport;       
            entite.LimCodeIhm = enr.iLimCodeIhm;       
        }

        public BRIDATOEnrParam_import EntiteToEnr(ParamImport entite)
        {
            if (entite == null) return null;

            // Id 0 means a new row; any other Id is looked up, so a known Id reuses the loaded
            // record and only the five copied fields change.
            BRIDATOEnrParam_import enr = entite.Id == 0
                ? new BRIDATOEnrParam_import()
                : SelectUnEnregistrement(entite.Id);

            if (enr == null)
            {
                // A positive Id that finds no row is an error, while a negative Id with no row
                // silently falls back to a new record.
                if (entite.Id > 0)
                    throw new Exception(String.Format("Impossible de trouver de ParamImport avec l'id : {0}",entite.Id));
                enr = new BRIDATOEnrParam_import();
            }
   
            CopieEntiteToEnr(entite, ref enr);
   
            return enr;
        }

        public BRIDATOEnrParam_import[] EntiteToEnr(IEnumerable<ParamImport> entites)
        {
            recupAll();
            List<BRIDATOEnrParam_import> enrs = new List<BRIDATOEnrParam_import>();
            foreach (ParamImport entite in entites)
            {
                // Null entities are skipped, so the returned array can be shorter than the input
                // sequence.
                if (entite == null) continue;
                enrs.Add(EntiteToEnr(entite));
            }
            return enrs.ToArray();
        }

        public static ParamImport EnrToEntite(BRIDATOEnrParam_import enr)
        {
            if (enr == null) return null;

            var entite = new ParamImport();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        public static ParamImport[] EnrsToEntites(IEnumerable<BRIDATOEnrParam_import> enrs)
        {
            // A null record in the input yields a null entry, because EnrToEntite returns null for
            // it.
            return (from enr in enrs 
                    let entite = EnrToEntite(enr) 
                    select entite).ToList().ToArray();
        }

        public ParamImport SauvegardeEnregistrement(ParamImport entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // EntiteToEnr can throw here when a positive Id has no stored row.
            var enr = base.SauvegardeEnregistrement(EntiteToEnr(entite));
            return EnrToEntite(enr);
        }

        public ParamImport[] SauvegardeEnregistrements(IEnumerable<ParamImport> entites)
        {
            BRIDATOEnrParam_import[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        public ParamImport SelectUneEntite(Object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Effacement d'un enreg de la table à partir d'un enreg
        /// Cette méthode supprime l'enregistrement de la table, donc à utiliser avec precaution !
        /// </summary>
        public override Boolean DeleteEnregistrement(BRIDATOEnrParam_import enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Effacement d'un enreg de la table à partir de la clé primaire
        /// </summary>
        public override Boolean DeleteEnregistrement(Object clePrimaire)
        {
            if (!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }


        /// <summary>
        /// Effacement de plusieurs enreg de la table à partir d'une condition sécuritaire
        /// </summary>
        public override Boolean DeleteEnregistrements(string condition)
        {
            // Runs a select with the same condition before the base delete.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override Boolean DeleteEnregistrements(BRIDATOEnrParam_import[] enregistrements)
        {
            // A null or empty array is treated as success without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public Boolean DeleteEnregistrement(ParamImport entite)
        {
            // entite.Id is an int, so this binds to the int overload below rather than the Object
            // one, and the deletion goes through a condition string.
            return DeleteEnregistrement(entite.Id);
        }

        public Boolean DeleteEnregistrement(int id)
        {
            // The column name comes from ChampPourRequete for property iId; for id 7 the condition
            // is "(" + that column + "=7)".
            return DeleteEnregistrements(string.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrParam_import),"iId"),id));
        }
    }
}

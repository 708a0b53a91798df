using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using System.Collections;

using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{    
    /// <summary>
    /// Table access for LISTE_IMPORT: loads, converts, saves and deletes BRIDATOEnrListe_import
    /// records and maps them to ListeImport entities.
    /// </summary>
    public class BRIDATOTableListe_import : BRIDATOTable<BRIDATOEnrListe_import>
    {
        /// <summary>
        /// BRIDATOTableListe_import
        /// </summary>
        public BRIDATOTableListe_import(BRIDATOBddCnx bddcnx)
            :
            base(bddcnx, false)
        {
        }       

        /// <summary>
        /// Renvoi le type de la classe BRIDATOEnrListe_import
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrListe_import);
        }

       
        

        #region Entites

        public Entites.Commun.C_Compta.ListeImport[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

       

        /// <summary>
        /// Copie les valeurs de l'entité dans l'enregistrement.
        /// </summary>
        /// <param name="entite">Entite contentant les données.</param>
        private void CopieEntiteToEnr(Entites.Commun.C_Compta.ListeImport entite, ref BRIDATOEnrListe_import enr)
        {
            //champ simple id
            enr.iId = entite.Id;

            //champ simple Lib
            enr.sLib = entite.Lib;

            //champ simple CodeIhm
            enr.iCodeIhm = entite.CodeIhm;

        }

        /// <summary>
        /// Copie les valeurs de l'enregistrement dans l'entité.
        /// </summary>
        /// <param name="entite">Entite contentant les données.</param>
        private static void CopieEnrToEntite(BRIDATOEnrListe_import enr, ref Entites.Commun.C_Compta.ListeImport entite)
        {
            //champ simple id
            entite.Id = enr.iId;

            //champ simple Lib
            entite.Lib = enr.sLib;

            //champ simple CodeIhm
            entite.CodeIhm = enr.iCodeIhm;

        }

        /// <summary>
        /// EntiteToEnr
        /// </summary>
        public BRIDATOEnrListe_import EntiteToEnr(Entites.Commun.C_Compta.ListeImport entite)
        {

            if (entite == null)
                return null;

            // Id 0 marks a new entity and gets a fresh record; any other id loads the stored
            // record so only changed fields are tracked.
            BRIDATOEnrListe_import enr = entite.Id == 0 ? new BRIDATOEnrListe_import() : SelectUnEnregistrement(entite.Id);

            // A missing record with a positive id is an error, while a negative id with no match
            // is treated as a new record.
            if (enr == null)
                {

                if (entite.Id > 0)
                    throw new Exception(string.Format("Impossible de trouver de ListeImport avec l'id : {0}", entite.Id));

                else
                    enr = new BRIDATOEnrListe_import();

                }

            // Copying through the record setters applies their null-to-empty rule, truncation and
            // change tracking.
            CopieEntiteToEnr(entite, ref enr);           

            return enr;
        }

        /// <summary>
        /// EntiteToEnr
        /// </summary>
        public BRIDATOEnrListe_import[] EntiteToEnr(IEnumerable<Entites.Commun.C_Compta.ListeImport> entites)
        { 
            // The whole table is loaded once up front so each lookup by id in the loop below works
            // on the loaded records.
            recupAll();
            List<BRIDATOEnrListe_import> enrs = new List<BRIDATOEnrListe_import>();
            foreach (var entite in entites)
                {
                // Null entities are skipped, so the returned array can be shorter than the input.
                if (entite != null)
                    enrs.Add(EntiteToEnr(entite));
                }
            return enrs.ToArray(); 
        }

        /// <summary>
        /// EnrToEntite
        /// </summary>
        public static Entites.Commun.C_Compta.ListeImport EnrToEntite(BRIDATOEnrListe_import enr)
        {
            // A null record maps to a null entity so callers can pass lookup results straight
            // through.
            if (enr == null)
                return null;

            Entites.Commun.C_Compta.ListeImport entite = new Entites.Commun.C_Compta.ListeImport();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// EnrsToEntites
        /// </summary>
        public static Entites.Commun.C_Compta.ListeImport[] EnrsToEntites(IEnumerable<BRIDATOEnrListe_import> enrs)
        {
            List<Entites.Commun.C_Compta.ListeImport> entites = new List<Entites.Commun.C_Compta.ListeImport>();
            // Null records stay as null entries, so the output keeps the same length and order as
            // the input.
            foreach (var enr in enrs)
                entites.Add(enr == null ? null : EnrToEntite(enr));

            return entites.ToArray();
        }



        /// <summary>
        /// Sauvegarde l'entité en base.
        /// </summary>
        /// <returns>L'entité qui vient d'être créée en base ou null.</returns>
        public Entites.Commun.C_Compta.ListeImport SauvegardeEnregistrement(Entites.Commun.C_Compta.ListeImport entite)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            // Conversion, save and conversion back run in that order; the returned entity reflects
            // the record as saved.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Entites.Commun.C_Compta.ListeImport[] SauvegardeEnregistrements(IEnumerable<Entites.Commun.C_Compta.ListeImport> entites)
        {

            // Null entities are dropped during conversion, so the result lines up only with the
            // non-null inputs.
            BRIDATOEnrListe_import[] BRIDATOEnrs = EntiteToEnr(entites);

            return EnrsToEntites(SauvegardeEnregistrements(BRIDATOEnrs));
        }

        public Entites.Commun.C_Compta.ListeImport SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        #endregion

        public override Boolean DeleteEnregistrement(BRIDATOEnrListe_import enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// When the key is not an Int32, the record is selected first so a bad key raises its
        /// exception before the delete runs.
        /// </summary>
        public override Boolean DeleteEnregistrement(object clePrimaire)
        {
            //teste si la clé primaire n'est pas du type attendu
            if (!(clePrimaire is Int32))
                //pas eu de catch d'exception. si une exception se produit on la remonte.
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override Boolean DeleteEnregistrements(string condition)
        {
            // The condition is run as a select before the delete, so an invalid condition fails
            // there first.
            SQLSelectEnregistrements(condition);

            return base.DeleteEnregistrements(condition);
        }

        public override Boolean DeleteEnregistrements(BRIDATOEnrListe_import[] enregistrements)
        {
            // A null or empty array counts as success and skips the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        public Boolean DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ListeImport entite)
        {
            // Throws NullReferenceException when entite is null.
            return DeleteEnregistrement(entite.Id);
        }

        public Boolean DeleteEnregistrement(int id)
        {
            // Deletes through a condition on the mapped column, e.g. id 5 gives "(<column>=5)".
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrListe_import).ChampPourRequete("iId"), id));
        }
       
    }
}

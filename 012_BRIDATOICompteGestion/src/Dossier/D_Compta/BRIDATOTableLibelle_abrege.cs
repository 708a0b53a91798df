using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Gestion de l'enregistrement BRIDATOEnrLibelle_abrege en table SQL
    ///</summary>
    public  class BRIDATOTableLibelle_abrege : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrLibelle_abrege>
    {
        /// <summary>
        /// The single-argument overload always opens the table in non-archive mode.
        /// </summary>
        public BRIDATOTableLibelle_abrege(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableLibelle_abrege(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        /// <summary>
        ///retourne le type de l'enregistrement BRIDATOEnrLibelle_abrege
        /// </summary>
        /// <returns>le type de l'enregistrement BRIDATOEnrLibelle_abrege</returns>
		protected override Type getTypeEnregistrement()
        {
            // The base table uses this type to know which record class it reads and writes.
            return typeof(BRIDATOEnrLibelle_abrege);
        }
		/// <summary>
		/// Liste des LibelleAbreges enregistrés dans le cache
		/// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege[] Entites
        {
            get
            {
                // Built from records already in the base cache only; nothing is queried here.
                return EnrsToEntites(base.enregistrements);
            }
        }

        /// <summary>
        /// Copie les propriétés de l'entite dans l'enregistrement
        /// </summary>
        private  void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege entite, ref BRIDATOEnrLibelle_abrege enr)
        {
            // The id is copied too; an entity with id 0 keeps key 0 until the base save assigns
            // one.
            enr.iId = entite.Id;
            // Every label setter truncates to 10 characters and turns null into "", so the record
            // may not match the entity exactly.
            enr.sLibabr0 = entite.Libabr0;
            enr.sLibabr1 = entite.Libabr1;
            enr.sLibabr2 = entite.Libabr2;
            enr.sLibabr3 = entite.Libabr3;
            enr.sLibabr4 = entite.Libabr4;
            enr.sLibabr5 = entite.Libabr5;
            enr.sLibabr6 = entite.Libabr6;
            enr.sLibabr7 = entite.Libabr7;
            enr.sLibabr8 = entite.Libabr8;
            enr.sLibabr9 = entite.Libabr9;
        }

        /// <summary>
        /// Copie les propriétés de l'enregistrement dans l'entite
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrLibelle_abrege enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege entite)
        {
            // Values come back normalised: never null and at most 10 characters each.
            entite.Id = enr.iId;
            entite.Libabr0 = enr.sLibabr0;
            entite.Libabr1 = enr.sLibabr1;
            entite.Libabr2 = enr.sLibabr2;
            entite.Libabr3 = enr.sLibabr3;
            entite.Libabr4 = enr.sLibabr4;
            entite.Libabr5 = enr.sLibabr5;
            entite.Libabr6 = enr.sLibabr6;
            entite.Libabr7 = enr.sLibabr7;
            entite.Libabr8 = enr.sLibabr8;
            entite.Libabr9 = enr.sLibabr9;
        }

        /// <summary>
        /// Retourne un enregistrement 
        /// </summary>
        public BRIDATOEnrLibelle_abrege EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege entite)
        {
            //Si l'entite est null retourne null
            if (entite == null) return null;

            //Si l'id est renseigné on recherche l'enregistrement
            var item = entite.Id == 0 ? new BRIDATOEnrLibelle_abrege() : SelectUnEnregistrement(entite.Id);


            //Si l'enregistrement est introuvable on lance une exception           
            if (item == null)
            {
                //si l'id est renseigné
                if (entite.Id > 0)
                {
                    // A positive id with no stored record throws instead of inserting, so a stale
                    // entity never creates a new row.
                    throw new Exception(string.Format("Impossible de trouver de LibelleAbrege avec l'id : {0}", entite.Id));
                }
                else
                    item = new BRIDATOEnrLibelle_abrege();
            }

            //Copie l'entite dans l'enregistrement
            CopieEntiteToEnr(entite, ref item);

            // For an existing id this is the loaded record updated in place, so only labels that
            // really changed go into the modification history.
            return item;
        }
        /// <summary>
        /// Retourne une liste d'enregistrement
        /// </summary>
        public BRIDATOEnrLibelle_abrege[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege> entites)
        {
            //Recupere tous les enregistrements
            recupAll();

            // Filled after recupAll so each lookup by id can be served from the loaded set.
            List<BRIDATOEnrLibelle_abrege> enrs = new List<BRIDATOEnrLibelle_abrege>();
            foreach (var item in entites)
            {
                // Null entities are skipped, so the result may be shorter than the input and
                // indexes do not correspond.
                if (item == null) continue;

                // A missing positive id throws and stops the batch before any save.
                enrs.Add(EntiteToEnr(item));
            }

            return enrs.ToArray();
        }

        /// <summary>
        /// Retourne une nouvelle LibelleAbrege
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege EnrToEntite(BRIDATOEnrLibelle_abrege enr)
        {
            //Si l'enregistrement est null retourne null
            if (enr == null) return null;

            // A new object each time; later edits do not touch the record.
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege item = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege();

            //Copie l'enregistrement dans l'entite
            CopieEnrToEntite(enr, ref item);

            // Null only when the record passed in was null.
            return item;
        }

        /// <summary>
        /// Retourne une liste de LibelleAbreges
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege[] EnrsToEntites(IEnumerable<BRIDATOEnrLibelle_abrege> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege> entites = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege>();
            foreach (var enr in enrs)
            {
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege entite;
                // Null records stay null here so output length and order match the input, unlike
                // the entity-to-record batch.
                if (enr == null)
                    entite = null;
                else
                {
                    //Instancie une nouvelle entité
                    entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege();

                    //Copie l'enregistrement dans l'entite
                    CopieEnrToEntite(enr, ref entite);
                }

                entites.Add(entite);
            }
            // An empty input gives an empty array; a null input throws when enumerated.
            return entites.ToArray();
        }

        /// <summary>
        /// Sauvegarde une LibelleAbrege
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege entite)
        {
            // Checked here because EntiteToEnr would otherwise pass null on to the base save.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

            // The result is rebuilt from the base save's return value, carrying the stored id and
            // truncated labels rather than the caller's values.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Null entities are skipped; the returned array holds only the saved ones.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege> entites)
        {
            var enrs = EntiteToEnr(entites);
            // All entities are converted first, so an invalid id fails before any base save.
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));

        }

        /// <summary>
        /// Retourne une entité à partir de sa clé primaire
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege SelectUneEntite(object clePrimaire)
        {
            // Null when no record matches the key.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Supprime un enregistrement de la base de données
        /// </summary>	
        public override bool DeleteEnregistrement(BRIDATOEnrLibelle_abrege  enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime un enregistrement avec une ou plusieurs clés primaires
        /// </summary>		
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            //Si la clé n'est pas un int alors select l'enregistrement dans la base
            if (!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);

            // A non-int key is selected first so the record is in the cache when the base delete
            // runs.
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime des enregistrements avec la condition SQL
        /// C'est a l'utilisateur de mettre les parenthéses si nécessaire	
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            // Records matching the condition are loaded before they are deleted with the same
            // condition.
            SQLSelectEnregistrements(condition);

            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime une liste d'enregistrements	
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrLibelle_abrege[] enregistrements)
        {
            //Si aucun enregistrement
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'entité
        /// </summary>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege entite)
        {
            // Deletes by id alone; a null entity throws here.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int  id)
        {
            // Builds (column=id) from the "iId" property's column, e.g. id 3 gives (column=3);
            // being an int, the id cannot add SQL text.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrLibelle_abrege).ChampPourRequete("iId"), id));
        }

        
        

    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Gestion de l'enregistrement BRIDATOEnrLettre en table SQL
    ///</summary>
    public  class BRIDATOTableLettre : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrLettre>
    {
        /// <summary>
        /// Both constructors pass the archive flag to the base table; calling with one argument
        /// resolves to this overload, so archive is false unless passed explicitly.
        /// </summary>
        public BRIDATOTableLettre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableLettre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        /// <summary>
        ///retourne le type de l'enregistrement BRIDATOEnrLettre
        /// </summary>
        /// <returns>le type de l'enregistrement BRIDATOEnrLettre</returns>
		protected override Type getTypeEnregistrement()
        {
            // The base table uses this type to know which record class it reads and writes.
            return typeof(BRIDATOEnrLettre);
        }
		/// <summary>
		/// Liste des Lettres enregistrés dans le cache
		/// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre[] Entites
        {
            get
            {
                // Built from the records already held in the base cache; no query is run here, so
                // the result is empty until something has loaded records.
                return EnrsToEntites(base.enregistrements);
            }
        }

        /// <summary>
        /// Copie les propriétés de l'entite dans l'enregistrement
        /// </summary>
        private  void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre entite, ref BRIDATOEnrLettre enr)
        {
            // The id is copied too, so an entity with id 0 yields a record whose key is still 0
            // before the base save assigns one.
            enr.iId = entite.Id;
            enr.sTxtHaut = entite.TxtHaut;
            enr.sTxtBas = entite.TxtBas;
            enr.sLib = entite.Lib;
            // Each setter on the record normalises null to an empty string and truncates, so the
            // stored text may differ from the entity's text.
            enr.sTxtMail = entite.TxtMail;
        }

        /// <summary>
        /// Copie les propriétés de l'enregistrement dans l'entite
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrLettre enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre entite)
        {
            // Values come back already normalised by the record setters: never null, and the label
            // at most 30 characters.
            entite.Id = enr.iId;
            entite.TxtHaut = enr.sTxtHaut;
            entite.TxtBas = enr.sTxtBas;
            entite.Lib = enr.sLib;
            entite.TxtMail = enr.sTxtMail;
        }

        /// <summary>
        /// Retourne un enregistrement 
        /// </summary>
        public BRIDATOEnrLettre EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre entite)
        {
            //Si l'entite est null retourne null
            if (entite == null) return null;

            //Si l'id est renseigné on recherche l'enregistrement
            var item = entite.Id == 0 ? new BRIDATOEnrLettre() : SelectUnEnregistrement(entite.Id);


            //Si l'enregistrement est introuvable on lance une exception           
            if (item == null)
            {
                //si l'id est renseigné
                if (entite.Id > 0)
                {
                    // A positive id that matches no record is an error rather than a silent
                    // insert, which keeps a stale entity from creating a duplicate row.
                    throw new Exception(string.Format("Impossible de trouver de Lettre avec l'id : {0}", entite.Id));
                }
                else
                    item = new BRIDATOEnrLettre();
            }

            //Copie l'entite dans l'enregistrement
            CopieEntiteToEnr(entite, ref item);

            // For an existing id this is the loaded record with new values on top, so only fields
            // that really changed are marked in its modification history.
            return item;
        }
        /// <summary>
        /// Retourne une liste d'enregistrement
        /// </summary>
        public BRIDATOEnrLettre[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre> entites)
        {
            //Recupere tous les enregistrements
            recupAll();

            // Recovering every record first lets each per-item lookup below find its record
            // without loading one at a time.
            List<BRIDATOEnrLettre> enrs = new List<BRIDATOEnrLettre>();
            foreach (var item in entites)
            {
                // Null entities are dropped, so the returned array can be shorter than the input
                // and positions do not line up.
                if (item == null) continue;

                // An entity with a missing positive id throws here and aborts the whole batch
                // before anything is saved.
                enrs.Add(EntiteToEnr(item));
            }

            return enrs.ToArray();
        }

        /// <summary>
        /// Retourne une nouvelle Lettre
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre EnrToEntite(BRIDATOEnrLettre enr)
        {
            //Si l'enregistrement est null retourne null
            if (enr == null) return null;

            // Always a fresh object; changing it does not change the record.
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre item = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre();

            //Copie l'enregistrement dans l'entite
            CopieEnrToEntite(enr, ref item);

            // Returns null only when the record was null.
            return item;
        }

        /// <summary>
        /// Retourne une liste de Lettres
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre[] EnrsToEntites(IEnumerable<BRIDATOEnrLettre> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre> entites = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre>();
            foreach (var enr in enrs)
            {
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre entite;
                // Unlike the entity-to-record batch, null entries are kept as null so the output
                // has the same length and order as the input.
                if (enr == null)
                    entite = null;
                else
                {
                    //Instancie une nouvelle entité
                    entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre();

                    //Copie l'enregistrement dans l'entite
                    CopieEnrToEntite(enr, ref entite);
                }

                entites.Add(entite);
            }
            // An empty input gives an empty array; a null input throws when enumerated.
            return entites.ToArray();
        }

        /// <summary>
        /// Sauvegarde une Lettre
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre entite)
        {
            // Rejected explicitly because EntiteToEnr would return null for it and the base save
            // would receive null.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

            // The returned entity is rebuilt from what the base save returns, so it carries the
            // stored id and the normalised text rather than the caller's object.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Saves a batch; null entities are skipped and the result holds only the saved ones.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre> entites)
        {
            var enrs = EntiteToEnr(entites);
            // Every entity is converted before any save, so a missing id throws before the base
            // save is reached.
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));

        }

        /// <summary>
        /// Retourne une entité à partir de sa clé primaire
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre SelectUneEntite(object clePrimaire)
        {
            // Returns null when no record matches the key.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Supprime un enregistrement de la base de données
        /// </summary>	
        public override bool DeleteEnregistrement(BRIDATOEnrLettre  enregistrement)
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

            // For a non-int key the record is selected first, which places it in the cache before
            // the base delete runs.
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime des enregistrements avec la condition SQL
        /// C'est a l'utilisateur de mettre les parenthéses si nécessaire	
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            // The matching records are selected before deletion, so the cache holds them when the
            // base delete runs on the same condition.
            SQLSelectEnregistrements(condition);

            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime une liste d'enregistrements	
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrLettre[] enregistrements)
        {
            //Si aucun enregistrement
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'entité
        /// </summary>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre entite)
        {
            // Deletes by id alone; a null entity throws here.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int  id)
        {
            // The condition has the form (column=id), where the column name comes from the "iId"
            // property, e.g. id 12 gives (column=12); being an int, the id cannot inject SQL text.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrLettre).ChampPourRequete("iId"), id));
        }

        
        

    }
}

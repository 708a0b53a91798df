using System;
using System.Linq;
using System.Collections.Generic;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// BRIDATOTable Représentant InfosModele "infos_modele" table data
    /// </summary>
	public class BRIDATOTableInfos_modele : BRIDATOTable<BRIDATOEnrInfos_modele>
	{
		#region Constructeur
		/// <summary>
		/// Constructeur classe TableInfos_modele
		///</summary>
        /// <param name="bddcnx">Type BRIDATOBddCnx de connexion à une base de données</param>
        /// <param name="barchive">Est une archive ?</param>
		public BRIDATOTableInfos_modele(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {}
		/// <summary>
		/// This overload is the one chosen when the flag is passed; a call with only the connection
		/// resolves to the one-argument constructor above, which also opens the table as
		/// non-archive.
		/// </summary>
		public BRIDATOTableInfos_modele(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive)
		{}
		#endregion

		#region Interface IACDTable
		/// <summary>
		/// Retourne le type de l'énregistrement associé à cette classe
		/// Pour BRIDATOTableInfos_modele, le type sera BRIDATOEnrInfos_modele
		/// </summary>
		/// <returns>Le type d'un énregistrement associé à cette classe</returns>
		protected override Type getTypeEnregistrement()
		{ return typeof(BRIDATOEnrInfos_modele); }
		#endregion

        #region Interface IACDTableEntite
        /// <summary>
        /// Retourne un tableau d'entité pour la table
        /// </summary>
        /// <returns>Un tableau d'énregistrement pour la table chargée</returns>
        public InfosModele[] Entites
        {
            // Converts whatever the last select or recupAll left in the loaded set, so the result
            // depends on the most recent query on this instance, not on the whole table.
            get { return EnrsToEntites(enregistrements); }
        }
        #endregion

        #region Interface IACDTableEnregistrement / Fonction interne de conversion

        /// <summary>
        /// Copie les attributs de l'entité dans l'enregistrement {InfosModele => BRIDATOEnrInfos_modele}
        /// </summary>
        /// <param name="entite">Entité à copier</param>
        /// <param name="enr">Enregistrement modifié par la copie des attributs</param>
        private void CopieEntiteToEnr(InfosModele entite, ref BRIDATOEnrInfos_modele enr)
        {
            enr.iId = entite.Id;
            enr.iModCode = entite.ModCode;
            enr.sInfo = entite.Info;
        }

        /// <summary>
        /// Copie les attributs de l'enregistrement dans l'entité {BRIDATOEnrInfos_modele => InfosModele}
        /// </summary>
        /// <param name="enr">Enregistrement à copier</param>
        /// <param name="entite">Entité modifiée par la copie des attributs</param>
        private static void CopieEnrToEntite(BRIDATOEnrInfos_modele enr, ref InfosModele entite)
        {
            entite.Id = enr.iId;
            entite.ModCode = enr.iModCode;
            entite.Info = enr.sInfo;
        }

        /// <summary>
        /// Converti une entité en enregistrement
        /// </summary>
        /// <param name="entite">Entité à convertir en enregistrement</param>
        /// <returns>Enregistrement BRIDATOEnrInfos_modele</returns>
        public BRIDATOEnrInfos_modele EntiteToEnr(InfosModele entite)
        {
            BRIDATOEnrInfos_modele rslt;
            if (entite == null) return null;
            // Id 0 marks a new row, so no lookup is made; any other id reuses the stored row so
            // that only the changed fields are recorded in its modification history.
            rslt = (entite.Id == 0 ? new BRIDATOEnrInfos_modele() : SelectUnEnregistrement(entite.Id));
            if (rslt == null)
            {
                // A positive id that cannot be found is an error rather than a silent insert; a
                // negative id that is not found falls through and becomes a new record.
                if (entite.Id > 0) throw new Exception(string.Format("Impossible de trouver de InfosModele avec l'id : {0}", entite.Id));
                rslt = new BRIDATOEnrInfos_modele();
            }
            // Copying after the lookup overwrites every mapped column with the entity values,
            // including the key, so the entity must carry all three fields, not only the changed
            // ones.
            CopieEntiteToEnr(entite, ref rslt);
            return rslt;
        }

        /// <summary>
        /// Converti un tableau d'entité en un tableau d'enregistrement
        /// </summary>
        /// <param name="entites">Les entités à convertir</param>
        /// <returns>Tableau d'enregistrement BRIDATOEnrInfos_modele</returns>
        public BRIDATOEnrInfos_modele[] EntiteToEnr(IEnumerable<InfosModele> entites)
        {
            // Loads the whole table first, so the per-entity lookups in EntiteToEnr can find
            // existing rows in the loaded set; with many rows this costs one full read per call.
            recupAll();
            List<BRIDATOEnrInfos_modele> enrs = new List<BRIDATOEnrInfos_modele>();
            foreach (InfosModele entite in entites)
            {
                // Null entities are skipped, so the returned array can be shorter than the input
                // and its positions do not line up with the input sequence.
                if (entite != null) enrs.Add(EntiteToEnr(entite));
            }
            return enrs.ToArray();
        }

        /// <summary>
        /// Converti un enregistrement en entité métier
        /// </summary>
        /// <param name="enr">Enregistrement à convertir</param>
        /// <returns>Entité InfosModele créé depuis un Enregistrement</returns>
        public static InfosModele EnrToEntite(BRIDATOEnrInfos_modele enr)
        {
            // Null in gives null out, which lets callers pass the result of a failed lookup
            // straight through.
            if (enr == null) return null;
            InfosModele entite = new InfosModele();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Converti un tableau d'enregistrement en entité métier
        /// </summary>
        /// <param name="enrs">Enregistrements à convertir</param>
        /// <returns>Entite InfosModele</returns>
        public static InfosModele[] EnrsToEntites(IEnumerable<BRIDATOEnrInfos_modele> enrs)
        {
            List<InfosModele> entites = new List<InfosModele>();
            foreach (BRIDATOEnrInfos_modele enr in enrs)
            {
                // Unlike the entity-to-record direction, a null record is kept as a null entry, so
                // the output always has the same length and order as the input.
                InfosModele entite = null;
                if (enr != null)
                {
                    entite = new InfosModele();
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        /// <summary>
        /// Sauvegarde l'entité en base de données
        /// </summary>
        /// <param name="entite">Entité à sauvegarder</param>
        /// <returns>Entité sauvegardée ; si c'est un INSERT la clé primaire de l'entité est ajouté</returns>
        public InfosModele SauvegardeEnregistrement(InfosModele entite)
        {
            // Fails loudly instead of returning null, since EntiteToEnr would turn a null entity
            // into a null record passed on to the save.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The record is re-read into a new entity after saving so that a key assigned on
            // insert is reflected in the returned object.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde le tableau d'entité en base de données
        /// </summary>
        /// <param name="entites">Entités à sauvegarder</param>
        /// <returns>Entités sauvegardées</returns>
        public InfosModele[] SauvegardeEnregistrements(IEnumerable<InfosModele> entites)
        {
            BRIDATOEnrInfos_modele[] enrs = EntiteToEnr(entites);
            // The returned array contains only the non-null input entities, in their input order.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion

        #region Fonction interface
        /// <summary>
        /// Sélectionne l'enregistrement BRIDATO en fonction de sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement</param>
        /// <returns>Retourne un type System.Object comme InfosModele</returns>
        public InfosModele SelectUneEntite(Object clePrimaire)
        {
            BRIDATOEnrInfos_modele rslt = SelectUnEnregistrement(clePrimaire);
            return EnrToEntite(rslt);
        }

		/// <summary>
        /// Sélectionne les enregistrements liés à un code modèle
        /// </summary>
        /// <param name="idLie">Id servant de filtre</param>
        /// <returns>Tableau d'enregistrement répondant au critère</returns>
		public BRIDATOEnrInfos_modele[] SelectEnrsParModCode(Int32 idLie)
        {
            // The value is an integer, so it goes into the condition text without quotes; the
            // column name comes from the field mapping of iModCode.
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInfos_modele).ChampPourRequete("iModCode"), idLie));
			// Returns the loaded set that the select just replaced, not a copy; a later select on
			// this instance changes what this array reflects only if the base class reuses it.
			return enregistrements;
        }

		/// <summary>
        /// Sélectionne les enregistrements liés à une liste de codes modèle
        /// </summary>
        /// <param name="idsLies">Ids servant de filtre</param>
        /// <returns>Tableau d'enregistrement répondant au critère</returns>
		public BRIDATOEnrInfos_modele[] SelectEnrsParModCode(IEnumerable<Int32> idsLies)
        {
			// An empty list would produce "IN ()", which is not valid SQL, so it returns an empty
			// array without querying.
			if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrInfos_modele[0];
            String ids = "";
            foreach (Int32 id in idsLies)
            { ids += ("," + id); }
			// Substring(1) drops the leading comma added before each id; for ids 3 and 7 the list
			// becomes "3,7".
			SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrInfos_modele).ChampPourRequete("iModCode"), ids.Substring(1)));
			return enregistrements;
        }

		/// <summary>
        /// Sélectionne les entités liées à une liste de codes modèle
        /// </summary>
        /// <param name="idLies">Ids servant de filtre</param>
        /// <returns>Tableau d'entités répondant au critère</returns>
		public InfosModele[] SelectEntitesParModCode(IEnumerable<Int32> idLies)
        {
            BRIDATOEnrInfos_modele[] enrs = SelectEnrsParModCode(idLies);
            return EnrsToEntites(enrs);
        }

		/// <summary>
        /// Sélectionne les entités liées à un code modèle
        /// </summary>
        /// <param name="idLie">Id servant de filtre</param>
        /// <returns>Tableau d'entité infosModele</returns>
		public InfosModele[] SelectEntitesParModCode(Int32 idLie)
        {
            BRIDATOEnrInfos_modele[] enrs = SelectEnrsParModCode(idLie);
            return EnrsToEntites(enrs);
        }
        #endregion

        #region Spécifique pour garder synchronisé avec les entités !
        /// <summary>
        /// Supprime l'enregistrement en base de donnée
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer</param>
        /// <returns>True | False</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrInfos_modele enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime l'enregistrement en base de données avec sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement à supprimer</param>
        /// <returns>True | False</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Keys that are not Int32 are looked up first so that the base delete has the record
            // loaded; Int32 keys go straight to the base call.
            if(!(clePrimaire is Int32)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime un ou des enregistrement(s) en fonction de la condition passée en paramètre
        /// </summary>
        /// <param name="condition">Condition SQL servant à la suppression d'enregistrement(s)</param>
        /// <returns>True | False</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects before deleting so that the loaded set holds the rows matched by the
            // condition when the base delete runs.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime un tableau d'enregistrements en base de données en fonction d'un tableau d'enregistrements
        /// </summary>
        /// <param name="enregistrements">Tableau d'enregistrements à supprimer</param>
        /// <returns>True | False</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrInfos_modele[] enregistrements)
        {
            // An empty or null array counts as success without a database call.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        
		/// <summary>
        /// Supprime la ligne en base de données
        /// </summary>
        /// <param name="entite">Entité à supprimer</param>
        /// <returns>True | False</returns>
        public bool DeleteEnregistrement(InfosModele entite)
        {
            // Deletes by id only; the entity must not be null, since its Id is read without a
            // check.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime la ligne en base de données avec sa clé primaire
        /// </summary>
        /// <returns>True | False</returns>
        public bool DeleteEnregistrement(Int32 id)
        {
            // Goes through the condition-based delete so that the matching row is selected first,
            // as in DeleteEnregistrements(string).
            return (this).DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInfos_modele).ChampPourRequete("iId"), id));
        }

		/// <summary>
        /// Supprime les enregistrements liés à un code modèle
        /// </summary>
        /// <param name="idLie">Id servant de filtre</param>
        /// <returns>True | False</returns>
		public bool DeleteParModCode(Int32 idLie)
        {
			// Deletes every line attached to the model code, possibly none; the outcome is
			// whatever the base delete reports.
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInfos_modele).ChampPourRequete("iModCode"), idLie));
        }

		/// <summary>
        /// Supprime les enregistrements liés à une liste de codes modèle
        /// </summary>
        /// <param name="idsLies">Ids servant de filtre</param>
        /// <returns>True | False</returns>
		public bool DeleteParModCode(IEnumerable<Int32> idsLies)
        {
			// An empty list would build "IN ()", so it returns true without touching the database.
			if (idsLies == null || idsLies.Count() == 0) return true;
            String ids = "";
            foreach (Int32 id in idsLies)
            { ids += ("," + id); }
			// For ids 3 and 7 the condition becomes "(column IN (3,7))" once the leading comma is
			// dropped.
			return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrInfos_modele).ChampPourRequete("iModCode"), ids.Substring(1)));
        }
        #endregion
    }
}

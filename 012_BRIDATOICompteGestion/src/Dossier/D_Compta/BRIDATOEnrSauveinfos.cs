using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using static BRIDATO.SQL.BRIDATOAttributRubriqueBdd;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{

#region Table

    /// <summary>
    /// Table access for SAUVEINFOS, keyed by an integer id (iId), with two text fields and no extra
    /// lookups.
    /// </summary>
    public class BRIDATOTableSauveinfos : BRIDATOTable<BRIDATOEnrSauveinfos>
    {
    #region Constructeur

        #region Surchargés

        /// <summary>
        /// Crée un BRIDATOTable de BRIDATOEnrSauveinfos.
        /// </summary>
        /// <param name="bddcnx">La connexion à la Base de données.</param>
        public BRIDATOTableSauveinfos(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Crée un BRIDATOTable de BRIDATOEnrSauveinfos.
        /// </summary>
        /// <param name="bddcnx">La connexion à la Base de données.</param>
        /// <param name="barchive">True pour inclure les enregistrements archivés.</param>
        public BRIDATOTableSauveinfos(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

    #endregion

    #region Méthodes protégées

        /// <summary>
        /// Retourne l'enregistrement 
        /// </summary>
        /// <returns>L'enregistrement du type BRIDATOEnrSauveinfos..</returns>
        protected override Type getTypeEnregistrement() {
            // The base table uses this type to build records and read their column attributes.
            return typeof(BRIDATOEnrSauveinfos);
        }


    #endregion

        /// <summary>
        /// Retourne les entités chargées dans la table.
        /// </summary>
        /// <value>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss de la table.</value>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos[] Entites { get { return EnrsToEntites(enregistrements); } }

    #region Fonctions de conversion.

        #region Privé

        /// <summary>
        /// Copie le contenu de l'entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos donnée en paramètre dans l'enregistrement BRIDATOEnrSauveinfos donné en paramètre. 
        /// </summary>
        /// <param name="entite">L'entité en entrée.</param>
        /// <param name="enr">L'enregistrement en sortie.</param>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos entite, ref BRIDATOEnrSauveinfos enr) {
            // The id is copied as well, so the record's key follows the entity.
            enr.iId = entite.Id ;
            // The text setters turn null into "" but do not limit the length.
            enr.sChamps = entite.Champs ;
            enr.sInfos = entite.Infos ;
        }

        /// <summary>
        /// Copie le contenu de l'enregistrement BRIDATOEnrSauveinfos donné en paramètre dans l'entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos donnée en paramètre.
        /// </summary>
        /// <param name="enr">L'enregistrement en entrée.</param>
        /// <param name="entite">L'entité en sortie.</param>
        private static void CopieEnrToEntite(BRIDATOEnrSauveinfos enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos entite) {
            // A field-by-field copy into a new entity, with no shared state.
            entite.Id = enr.iId ;
            entite.Champs = enr.sChamps ;
            entite.Infos = enr.sInfos ;
        }

        #endregion

        #region Public

        /// <summary>
        /// Convertit une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos en enregistrement BRIDATOEnrSauveinfos.
        /// </summary>
        /// <param name="entite">L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss à convertir.</param>
        /// <returns>L'enregistrement du type BRIDATOEnrSauveinfos issu de la conversion de l'entité.</returns>
        public BRIDATOEnrSauveinfos EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos entite) {
            // A null entity gives null, while the save methods throw on null.
            if (entite == null) { return null; }

            // Id 0 means a new row, and no lookup is made. Other ids reuse the loaded record so
            // that the change history applies.
            BRIDATOEnrSauveinfos enr = (entite.Id == 0) ? new BRIDATOEnrSauveinfos() : SelectUnEnregistrement(entite.Id);
            // A positive id that is not found throws. A negative id that is not found gives a new
            // record.
            if (enr == null) {if (entite.Id > 0){ throw new Exception(string.Format("Impossible de trouver de SauveInfos avec l'id : {0}", entite.Id)); } else { enr = new BRIDATOEnrSauveinfos(); } }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Convertit des entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos en enregistrements BRIDATOEnrSauveinfos.
        /// </summary>
        /// <param name="entites">Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss à convertir.</param>
        /// <returns>Les enregistrements du type BRIDATOEnrSauveinfos issus de la conversion des entités.</returns>
        public BRIDATOEnrSauveinfos[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos> entites) {
            // Called once before the per-entity lookups.
            recupAll();
            List<BRIDATOEnrSauveinfos> lst = new List<BRIDATOEnrSauveinfos>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos entite in entites) {
                // Null entities are skipped. An unknown positive id stops the whole batch.
                if (entite != null) {
                    lst.Add(EntiteToEnr(entite));
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Convertit un enregistrement BRIDATOEnrSauveinfos en entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos.
        /// </summary>
        /// <param name="enr">L'enregistrement du type BRIDATOEnrSauveinfos à convertir.</param>
        /// <returns>L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos issue de la conversion de l'enregistrement.</returns>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos EnrToEntite(BRIDATOEnrSauveinfos enr) {
            // A null record gives a null entity.
            if (enr == null) { return null; }

            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Convertit des enregistrements BRIDATOEnrSauveinfos en entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos.
        /// </summary>
        /// <param name="enrs">Les enregistrements du type BRIDATOEnrSauveinfos à convertir.</param>
        /// <returns>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss issues de la conversion des enregistrements.</returns>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos[] EnrsToEntites(IEnumerable<BRIDATOEnrSauveinfos> enrs) {
            // Keeps the order and builds new entities on each call, including each read of
            // Entites.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos> lst = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos>();
            foreach (BRIDATOEnrSauveinfos enr in enrs) {
                lst.Add(EnrToEntite(enr));
            }
            return lst.ToArray();
        }

        #endregion

    #endregion

    #region Sauvegarde SauveInfos

        /// <summary>
        /// Sauvegarde une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos en Base de données.
        /// </summary>
        /// <param name="entite">L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss à sauvegarder.</param>
        /// <returns>L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss sauvegardée.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos entite) {
            // A null entity throws here instead of producing a null record.
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The result is rebuilt from the saved record.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde des entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos en Base de données.
        /// </summary>
        /// <param name="entites">Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss à sauvegarder.</param>
        /// <returns>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss sauvegardées.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos> entites) {
            // Nulls are dropped and unknown positive ids throw before anything is saved.
            BRIDATOEnrSauveinfos[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

    #endregion

    #region Sélection SauveInfos

        /// <summary>
        /// Selectionne une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss en Base de données par sa clé primaire.
        /// </summary>
        /// <param name="clePrimaire">La clé primaire à rechercher.</param>
        /// <returns>Une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfoss.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos SelectUneEntite(Object clePrimaire) {
          // Returns null when no record has this key.
          return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

    #endregion

    #region suppression SauveInfoss

        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="enregistrement">L'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrSauveinfos enregistrement) {
          // Kept as an override so every delete goes through this class.
          return base.DeleteEnregistrement(enregistrement);
        }


        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="clePrimaire">La clé primaire de l'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public override bool DeleteEnregistrement(Object clePrimaire) {
          // An int key goes straight to the base delete. Other key types are looked up first.
          if (!(clePrimaire is int)) { SelectUnEnregistrement(clePrimaire); }
          return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime une ou des enregistrements de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="condition">La condition de suppression.</param>
        /// <returns>True si les enregistrements ont été supprimé.</returns>
        public override bool DeleteEnregistrements(string condition) {
            // Loads the matching rows before the base delete uses the same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }


        /// <summary>
        /// Supprime les enregistrements donnés en paramètre de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="enregistrements">Les enregistrements à supprimer.</param>
        /// <returns>True si les enregistrements ont été supprimés.</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrSauveinfos[] enregistrements) {
            // A null or empty array returns true without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime une entité de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="entite">L'entité à supprimer.</param>
        /// <returns>True si l'entité a été supprimé.</returns>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SauveInfos entite) {
            // Uses the int overload. Throws when the entity is null.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="id">l'id de l'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public bool DeleteEnregistrement(int id) {
            // The id is an int and is written unquoted, for example (column=5).
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrSauveinfos).ChampPourRequete("iId"), id));
        }


    #endregion
  }

#endregion


}

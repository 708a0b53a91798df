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
    /// Table access for SAISIE_HT, keyed by an integer id (iId), with lookups and deletes by entry
    /// line code (iLctCode) and by tax code (sTvaCode).
    /// </summary>
    public class BRIDATOTableSaisie_ht : BRIDATOTable<BRIDATOEnrSaisie_ht>
    {
    #region Constructeur

        #region Surchargés

        /// <summary>
        /// Crée un BRIDATOTable de BRIDATOEnrSaisie_ht.
        /// </summary>
        /// <param name="bddcnx">La connexion à la Base de données.</param>
        public BRIDATOTableSaisie_ht(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Crée un BRIDATOTable de BRIDATOEnrSaisie_ht.
        /// </summary>
        /// <param name="bddcnx">La connexion à la Base de données.</param>
        /// <param name="barchive">True pour inclure les enregistrements archivés.</param>
        public BRIDATOTableSaisie_ht(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

    #endregion

    #region Méthodes protégées

        /// <summary>
        /// Retourne l'enregistrement 
        /// </summary>
        /// <returns>L'enregistrement du type BRIDATOEnrSaisie_ht..</returns>
        protected override Type getTypeEnregistrement() {
            // The base table uses this type to build records and read their column attributes.
            return typeof(BRIDATOEnrSaisie_ht);
        }


    #endregion

        /// <summary>
        /// Retourne les entités chargées dans la table.
        /// </summary>
        /// <value>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts de la table.</value>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt[] Entites { get { return EnrsToEntites(enregistrements); } }

    #region Fonctions de conversion.

        #region Privé

        /// <summary>
        /// Copie le contenu de l'entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt donnée en paramètre dans l'enregistrement BRIDATOEnrSaisie_ht donné en paramètre. 
        /// </summary>
        /// <param name="entite">L'entité en entrée.</param>
        /// <param name="enr">L'enregistrement en sortie.</param>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt entite, ref BRIDATOEnrSaisie_ht enr) {
            // The id is copied too, so the record's key follows the entity even when the record
            // was loaded under that id.
            enr.iId = entite.Id ;
            enr.rMtCalc = entite.MtCalc ;
            enr.rMtSaisie = entite.MtSaisie ;
            enr.iLctCode = entite.LctCode ;
            // The sTvaCode setter turns null into "" and cuts the code to 16 characters.
            enr.sTvaCode = entite.TvaCode ;
            enr.rMtAnterieur = entite.MtAnterieur ;
            enr.rMtCompta = entite.MtCompta ;
            enr.rMtRegul = entite.MtRegul ;
            // DateTime is a value type, so an entity with no rate date gives DateTime.MinValue
            // here.
            enr.dDateTaux = entite.DateTaux ;
            enr.rTaux = entite.Taux ;
            // The sRefRepart setter cuts to 100 characters and turns null into "".
            enr.sRefRepart = entite.RefRepart ;
        }

        /// <summary>
        /// Copie le contenu de l'enregistrement BRIDATOEnrSaisie_ht donné en paramètre dans l'entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt donnée en paramètre.
        /// </summary>
        /// <param name="enr">L'enregistrement en entrée.</param>
        /// <param name="entite">L'entité en sortie.</param>
        private static void CopieEnrToEntite(BRIDATOEnrSaisie_ht enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt entite) {
            // The copy is field by field into a new entity, so the entity and the record stay
            // separate objects.
            entite.Id = enr.iId ;
            entite.MtCalc = enr.rMtCalc ;
            entite.MtSaisie = enr.rMtSaisie ;
            entite.LctCode = enr.iLctCode ;
            entite.TvaCode = enr.sTvaCode ;
            entite.MtAnterieur = enr.rMtAnterieur ;
            entite.MtCompta = enr.rMtCompta ;
            entite.MtRegul = enr.rMtRegul ;
            entite.DateTaux = enr.dDateTaux ;
            entite.Taux = enr.rTaux ;
            entite.RefRepart = enr.sRefRepart ;
        }

        #endregion

        #region Public

        /// <summary>
        /// Convertit une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt en enregistrement BRIDATOEnrSaisie_ht.
        /// </summary>
        /// <param name="entite">L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts à convertir.</param>
        /// <returns>L'enregistrement du type BRIDATOEnrSaisie_ht issu de la conversion de l'entité.</returns>
        public BRIDATOEnrSaisie_ht EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt entite) {
            if (entite == null) { return null; }

            // Id 0 means a new row, and no lookup is made. Any other id reuses the loaded record
            // so that only changed fields are recorded.
            BRIDATOEnrSaisie_ht enr = (entite.Id == 0) ? new BRIDATOEnrSaisie_ht() : SelectUnEnregistrement(entite.Id);
            // A positive id that is not found throws an error. A negative id that is not found
            // gives a new record instead.
            if (enr == null) {if (entite.Id > 0){ throw new Exception(string.Format("Impossible de trouver de SaisieHt avec l'id : {0}", entite.Id)); } else { enr = new BRIDATOEnrSaisie_ht(); } }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Convertit des entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt en enregistrements BRIDATOEnrSaisie_ht.
        /// </summary>
        /// <param name="entites">Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts à convertir.</param>
        /// <returns>Les enregistrements du type BRIDATOEnrSaisie_ht issus de la conversion des entités.</returns>
        public BRIDATOEnrSaisie_ht[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt> entites) {
            // Called once before the loop of lookups by id.
            recupAll();
            List<BRIDATOEnrSaisie_ht> lst = new List<BRIDATOEnrSaisie_ht>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt entite in entites) {
                // Null entities are skipped. Any entity with a positive unknown id stops the whole
                // batch with an error, and no other item is converted.
                if (entite != null) {
                    lst.Add(EntiteToEnr(entite));
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Convertit un enregistrement BRIDATOEnrSaisie_ht en entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt.
        /// </summary>
        /// <param name="enr">L'enregistrement du type BRIDATOEnrSaisie_ht à convertir.</param>
        /// <returns>L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt issue de la conversion de l'enregistrement.</returns>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt EnrToEntite(BRIDATOEnrSaisie_ht enr) {
            // A null record gives a null entity, which can show up as a null item in
            // EnrsToEntites.
            if (enr == null) { return null; }

            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Convertit des enregistrements BRIDATOEnrSaisie_ht en entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt.
        /// </summary>
        /// <param name="enrs">Les enregistrements du type BRIDATOEnrSaisie_ht à convertir.</param>
        /// <returns>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts issues de la conversion des enregistrements.</returns>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt[] EnrsToEntites(IEnumerable<BRIDATOEnrSaisie_ht> enrs) {
            // Keeps the input order and builds new entities on every call, including every read of
            // Entites.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt> lst = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt>();
            foreach (BRIDATOEnrSaisie_ht enr in enrs) {
                lst.Add(EnrToEntite(enr));
            }
            return lst.ToArray();
        }

        #endregion

    #endregion

    #region Sauvegarde SaisieHt

        /// <summary>
        /// Sauvegarde une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts en Base de données.
        /// </summary>
        /// <param name="entite">L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts à sauvegarder.</param>
        /// <returns>L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts sauvegardée.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt entite) {
            // A null entity throws here, while EntiteToEnr would just return null.
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The result is rebuilt from the saved record, so it carries the stored, truncated
            // values.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde des entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt en Base de données.
        /// </summary>
        /// <param name="entites">Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts à sauvegarder.</param>
        /// <returns>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts sauvegardées.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt> entites) {
            // Nulls are dropped and unknown positive ids throw before anything is saved.
            BRIDATOEnrSaisie_ht[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

    #endregion

    #region Sélection SaisieHt

        /// <summary>
        /// Selectionne une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts en Base de données par sa clé primaire.
        /// </summary>
        /// <param name="clePrimaire">La clé primaire à rechercher.</param>
        /// <returns>Une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHts.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt SelectUneEntite(Object clePrimaire) {
          // Returns null when the key is not found.
          return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

    #endregion

    #region Sélection sur lien de contrainte

        /// <summary>
        /// Selectionne les enregistrements liés à l'enregistrement donné dans le paramètre.
        /// </summary>
        /// <param name="idLie">L'entité liant les enregistrements à sélectionner.</param>
        /// <returns>Les enregistrements sélectionnés.</returns>
        public BRIDATOEnrSaisie_ht[] SelectEnrsParLctCode(int idLie) {
            // The id is an int, so it is written into the condition unquoted. Example: 12 gives
            // (column=12).
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("iLctCode"), idLie));
            // The loaded set replaces what the table held before, so Entites then reflects only
            // this selection.
            return enregistrements;
        }


        /// <summary>
        /// Selectionne les enregistrements liés aux entités donnés dans le paramètre.
        /// <param name="idsLies">Les entités liant les enregistrements à sélectionner.</param>
        /// <returns>Les enregistrements sélectionnés.</returns>
        public BRIDATOEnrSaisie_ht[] SelectEnrsParLctCode(IEnumerable<int> idsLies) {
            // A null or empty list returns an empty array without querying, because IN () is not
            // valid SQL.
            if (idsLies == null || idsLies.Count() == 0) { return new BRIDATOEnrSaisie_ht[] { }; }
            string strIds = "";
            // Every id gets a leading comma and Substring(1) removes the first one. Example: 3 and
            // 7 give ",3,7", then "3,7".
            foreach (int id in idsLies) { strIds += "," + id.ToString(); }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("iLctCode"), strIds.Substring(1)));
            return enregistrements;
        }
        /// <summary>
        /// Retourne les tous les SaisieHt appartenant au lienType.
        /// </summary>
        /// <value>Retourne les tous les SaisieHt appartenant au lienType.</value>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt[] SelectEntitesParLctCode(IEnumerable<int> idLies) { return EnrsToEntites(SelectEnrsParLctCode(idLies)); }

        /// <summary>
        /// Retourne les tous les SaisieHt appartenant au lienType.
        /// </summary>
        /// <value>Retourne les tous les SaisieHt appartenant au lienType.</value>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt[] SelectEntitesParLctCode(int idLie) { return EnrsToEntites(SelectEnrsParLctCode(idLie)); }
        /// <summary>
        /// Selectionne les enregistrements liés à l'enregistrement donné dans le paramètre.
        /// </summary>
        /// <param name="idLie">L'entité liant les enregistrements à sélectionner.</param>
        /// <returns>Les enregistrements sélectionnés.</returns>
        public BRIDATOEnrSaisie_ht[] SelectEnrsParTvaCode(string idLie) {
            // Quotes are doubled inside the literal. A null code gives (column=''), which matches
            // the rows where the code was stored as "".
            SQLSelectEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("sTvaCode"), idLie?.Replace("'", "''")));
            return enregistrements;
        }


        /// <summary>
        /// Selectionne les enregistrements liés aux entités donnés dans le paramètre.
        /// <param name="idsLies">Les entités liant les enregistrements à sélectionner.</param>
        /// <returns>Les enregistrements sélectionnés.</returns>
        public BRIDATOEnrSaisie_ht[] SelectEnrsParTvaCode(IEnumerable<string> idsLies) {
            // The empty case is handled early so the IN list is never empty.
            if (idsLies == null || idsLies.Count() == 0) { return new BRIDATOEnrSaisie_ht[] { }; }
            string strIds = "";
            // Each code is quoted and escaped. Example: A and B'C give ", 'A', 'B''C'".
            // Substring(1) then drops only the comma and keeps the space.
            foreach (string strId in idsLies) { strIds += ", '" + strId.Replace("'", "''") + "'"; }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("sTvaCode"), strIds.Substring(1)));
            return enregistrements;
        }
        /// <summary>
        /// Retourne les tous les SaisieHt appartenant au lientva.
        /// </summary>
        /// <value>Retourne les tous les SaisieHt appartenant au lientva.</value>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt[] SelectEntitesParTvaCode(IEnumerable<string> idLies) { return EnrsToEntites(SelectEnrsParTvaCode(idLies)); }

        /// <summary>
        /// Retourne les tous les SaisieHt appartenant au lientva.
        /// </summary>
        /// <value>Retourne les tous les SaisieHt appartenant au lientva.</value>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt[] SelectEntitesParTvaCode(string idLie) { return EnrsToEntites(SelectEnrsParTvaCode(idLie)); }

    #endregion

    #region suppression SaisieHts

        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="enregistrement">L'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrSaisie_ht enregistrement) {
          // Kept as an override so every delete goes through this class.
          return base.DeleteEnregistrement(enregistrement);
        }


        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="clePrimaire">La clé primaire de l'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public override bool DeleteEnregistrement(Object clePrimaire) {
          // An int key goes straight to the base delete. Any other key type is looked up first.
          if (!(clePrimaire is int)) { SelectUnEnregistrement(clePrimaire); }
          return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime une ou des enregistrements de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="condition">La condition de suppression.</param>
        /// <returns>True si les enregistrements ont été supprimé.</returns>
        public override bool DeleteEnregistrements(string condition) {
            // Loads the rows that match the condition before the base delete runs with the same
            // condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }


        /// <summary>
        /// Supprime les enregistrements donnés en paramètre de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="enregistrements">Les enregistrements à supprimer.</param>
        /// <returns>True si les enregistrements ont été supprimés.</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrSaisie_ht[] enregistrements) {
            // A null or empty array returns true without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime une entité de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="entite">L'entité à supprimer.</param>
        /// <returns>True si l'entité a été supprimé.</returns>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SaisieHt entite) {
            // Uses the int overload. Throws when the entity is null.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="id">l'id de l'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public bool DeleteEnregistrement(int id) {
            // Deletes by condition on the key column, so it goes through the condition overload
            // above and loads the row first.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("iId"), id));
        }


        /// <summary>
        /// Supprime les enregistrements liés à l'enregistrement donné dans le paramètre.
        /// </summary>
        /// <param name="idLie">L'entité liant les enregistrements à supprimer.</param>
        /// <returns>True si les enregistrements ont été supprimés.</returns>
        public bool DeleteParLctCode(int idLie) {
            // Deletes every row for one entry line. Example: 12 removes all rows where the line
            // code is 12.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("iLctCode"), idLie));
        }


        /// <summary>
        /// Supprime les enregistrements liés aux enregistrements appartenant aux entités donnés dans le paramètre.
        /// </summary>
        /// <param name="idsLies">Les entités liant les enregistrements à supprimer.</param>
        /// <returns>True si les enregistrements ont été supprimés.</returns>
        public bool DeleteParLctCode(IEnumerable<int> idsLies) {
            // Returns true with no query when the list is empty, so no empty IN () is ever sent.
            if (idsLies == null || idsLies.Count() == 0) { return true; }
            string strIds = "";
            foreach (int id in idsLies) { strIds += "," + id.ToString(); }
            // Same comma-joined list as SelectEnrsParLctCode, for example "3,7".
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("iLctCode"), strIds.Substring(1)));
        }
        /// <summary>
        /// Supprime les enregistrements liés à l'enregistrement donné dans le paramètre.
        /// </summary>
        /// <param name="idLie">L'entité liant les enregistrements à supprimer.</param>
        /// <returns>True si les enregistrements ont été supprimés.</returns>
        public bool DeleteParTvaCode(string idLie) {
            // Codes are escaped the same way as in SelectEnrsParTvaCode. A null code targets the
            // rows with an empty code.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("sTvaCode"), idLie?.Replace("'", "''")));
        }


        /// <summary>
        /// Supprime les enregistrements liés aux enregistrements appartenant aux entités donnés dans le paramètre.
        /// </summary>
        /// <param name="idsLies">Les entités liant les enregistrements à supprimer.</param>
        /// <returns>True si les enregistrements ont été supprimés.</returns>
        public bool DeleteParTvaCode(IEnumerable<string> idsLies) {
            // The empty case returns true without deleting anything.
            if (idsLies == null || idsLies.Count() == 0) { return true; }
            string strIds = "";
            foreach (string strId in idsLies) { strIds += ", '" + strId.Replace("'", "''") + "'"; }
            // Uses the same quoted list as the selection, with a space left before the first item.
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrSaisie_ht).ChampPourRequete("sTvaCode"), strIds.Substring(1)));
        }

    #endregion
  }

#endregion

#region Enregistrement

    /// <summary>
    /// Maps this class to SAISIE_HT. The column attributes give the names, and a length for the
    /// text and date columns.
    /// </summary>
    [BRIDATOAttributTableBdd("SAISIE_HT", false, false)]
    public class BRIDATOEnrSaisie_ht : BRIDATOEnr
  { 

    #region Constructeur

        /// <summary>
        /// Crée un enregistrement de type BRIDATOEnrSaisie_ht.
        /// </summary>
    public BRIDATOEnrSaisie_ht() {}

    #endregion

    #region Methodes

        /// <summary>
        /// Retourne le type de la table associée.
        /// </summary>
        /// <returns>BRIDATOTableSaisie_ht</returns>
        public override Type getTypeBRIDATOTable() {return typeof(BRIDATOTableSaisie_ht);}
        /// <summary>
        /// Shows the id, so a new record shows "0".
        /// </summary>
        public override String ToString() { return  this.private_iId.ToString(); }

    #endregion

    #region Attributs privés

        /// <summary>
        /// Integer primary key. 0 is read by EntiteToEnr as "not yet saved".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SH_CODE", true, ACDSQLConst.ACDSQLNe, true, false, 1, 0)]
        private int private_iId = 0;
        /// <summary>
        /// Numeric columns that use "0" where the key and text columns use ACDSQLConst.ACDSQLNe.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SH_MT_CALC", false, "0", true, false, 1, 0)]
        private double private_rMtCalc = 0.0;
        [BRIDATOAttributRubriqueBdd("SH_MT_SAISIE", false, "0", true, false, 1, 0)]
        private double private_rMtSaisie = 0.0;
            /// <summary>
            /// Entry line code, the link used by SelectEnrsParLctCode and DeleteParLctCode.
            /// </summary>
            [BRIDATOAttributRubriqueBdd("LCT_CODE", false, "0", true, false, 1, 0)]
        private int private_iLctCode = 0;
        [BRIDATOAttributRubriqueBdd("SH_MT_ANTERIEUR", false, "0", true, false, 1, 0)]
        private double private_rMtAnterieur = 0.0;
        [BRIDATOAttributRubriqueBdd("SH_MT_COMPTA", false, "0", true, false, 1, 0)]
        private double private_rMtCompta = 0.0;
        [BRIDATOAttributRubriqueBdd("SH_MT_REGUL", false, "0", true, false, 1, 0)]
        private double private_rMtRegul = 0.0;
            /// <summary>
            /// Rate date, with length 8. It has no initializer and so starts at DateTime.MinValue.
            /// </summary>
            [BRIDATOAttributRubriqueBdd("SH_DATE_TAUX", false, ACDSQLConst.ACDSQLNe, true, false, 1, 8)]
        private DateTime private_dDateTaux;
        [BRIDATOAttributRubriqueBdd("SH_TAUX", false, "0", true, false, 1, 0)]
        private double private_rTaux = 0.0;
            /// <summary>
            /// Tax code, limited to 16 characters, used by the TvaCode lookups and deletes.
            /// </summary>
            [BRIDATOAttributRubriqueBdd("TVA_CODE", false, ACDSQLConst.ACDSQLNe, true, false, 1, 16)]
        private string private_sTvaCode = "";
        /// <summary>
        /// Allocation reference, limited to 100 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SH_REF_REPART", false, ACDSQLConst.ACDSQLNe, true, false, 1, 100)]
        private string private_sRefRepart = "";
    #endregion

    #region Propriétés

        public int iId
      {
        get { return private_iId; }
        set { 
          // Change tracking: the history is only updated when the value really changes.
          if (value !=private_iId) {
            private_iId = value;
            AjouteHistoriqueModification("private_iId");
          }
        }
      }
        public double rMtCalc
      {
        get { return private_rMtCalc; }
        set { 
          // Exact double comparison: any difference, even rounding noise, counts as a change. NaN
          // is never equal to itself, so assigning NaN is always recorded.
          if (value !=private_rMtCalc) {
            private_rMtCalc = value;
            AjouteHistoriqueModification("private_rMtCalc");
          }
        }
      }
        public double rMtSaisie
      {
        get { return private_rMtSaisie; }
        set { 
          if (value !=private_rMtSaisie) {
            private_rMtSaisie = value;
            AjouteHistoriqueModification("private_rMtSaisie");
          }
        }
      }
        public int iLctCode
      {
        get { return private_iLctCode; }
        set { 
          if (value !=private_iLctCode) {
            private_iLctCode = value;
            AjouteHistoriqueModification("private_iLctCode");
          }
        }
      }
        public string sTvaCode
      {
        get { return private_sTvaCode; }
        set { 
          // Null is stored as "", so lookups by code never meet a null column.
          if (string.IsNullOrEmpty(value)) value="";
          // The comparison runs before truncation, so a longer value with the same first 16
          // characters is still recorded as a change.
          if (value !=private_sTvaCode) {
            // Example: a 20-character code keeps its first 16 characters.
            if (!(string.IsNullOrEmpty(value))) if (value.Length > 16) value=value.Substring(0, 16);
            private_sTvaCode = value;
            AjouteHistoriqueModification("private_sTvaCode");
          }
        }
      }
        public double rMtAnterieur
      {
        get { return private_rMtAnterieur; }
        set { 
          if (value !=private_rMtAnterieur) {
            private_rMtAnterieur = value;
            AjouteHistoriqueModification("private_rMtAnterieur");
          }
        }
      }
        public double rMtCompta
      {
        get { return private_rMtCompta; }
        set { 
          if (value !=private_rMtCompta) {
            private_rMtCompta = value;
            AjouteHistoriqueModification("private_rMtCompta");
          }
        }
      }
        public double rMtRegul
      {
        get { return private_rMtRegul; }
        set { 
          if (value !=private_rMtRegul) {
            private_rMtRegul = value;
            AjouteHistoriqueModification("private_rMtRegul");
          }
        }
      }
        public DateTime dDateTaux
      {
        get { return private_dDateTaux; }
        set { 
          // Compares the full DateTime, including time of day, against the stored date.
          if (value !=private_dDateTaux) {
            private_dDateTaux = value;
            AjouteHistoriqueModification("private_dDateTaux");
          }
        }
      }
        public double rTaux
      {
        get { return private_rTaux; }
        set { 
          if (value !=private_rTaux) {
            private_rTaux = value;
            AjouteHistoriqueModification("private_rTaux");
          }
        }
      }
        public string sRefRepart
      {
        get { return private_sRefRepart; }
        set { 
          // Null becomes "", then the value is cut to 100 characters after the change check.
          if (string.IsNullOrEmpty(value)) value="";
          if (value !=private_sRefRepart) {
            if (!(string.IsNullOrEmpty(value))) if (value.Length > 100) value=value.Substring(0, 100);
            private_sRefRepart = value;
            AjouteHistoriqueModification("private_sRefRepart");
          }
        }
      }

    #endregion

  }

#endregion

}

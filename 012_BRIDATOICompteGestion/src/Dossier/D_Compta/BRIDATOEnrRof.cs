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
    /// Table access for ROF, whose key is a string (sId) and not a numeric id, unlike the other two
    /// tables in this folder.
    /// </summary>
    public class BRIDATOTableRof : BRIDATOTable<BRIDATOEnrRof>
    {
    #region Constructeur

        #region Surchargés

        /// <summary>
        /// Crée un BRIDATOTable de BRIDATOEnrRof.
        /// </summary>
        /// <param name="bddcnx">La connexion à la Base de données.</param>
        public BRIDATOTableRof(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Crée un BRIDATOTable de BRIDATOEnrRof.
        /// </summary>
        /// <param name="bddcnx">La connexion à la Base de données.</param>
        /// <param name="barchive">True pour inclure les enregistrements archivés.</param>
        public BRIDATOTableRof(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

    #endregion

    #region Méthodes protégées

        /// <summary>
        /// Retourne l'enregistrement 
        /// </summary>
        /// <returns>L'enregistrement du type BRIDATOEnrRof..</returns>
        protected override Type getTypeEnregistrement() {
            // The base table uses this type to know which record class to build and read the
            // mapping attributes from.
            return typeof(BRIDATOEnrRof);
        }


    #endregion

        /// <summary>
        /// Retourne les entités chargées dans la table.
        /// </summary>
        /// <value>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs de la table.</value>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof[] Entites { get { return EnrsToEntites(enregistrements); } }

    #region Fonctions de conversion.

        #region Privé

        /// <summary>
        /// Copie le contenu de l'entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof donnée en paramètre dans l'enregistrement BRIDATOEnrRof donné en paramètre. 
        /// </summary>
        /// <param name="entite">L'entité en entrée.</param>
        /// <param name="enr">L'enregistrement en sortie.</param>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof entite, ref BRIDATOEnrRof enr) {
            // Both setters used here turn null into "" and cut values to 13 characters, so the
            // record can differ from the entity that was passed in.
            enr.sId = entite.Id ;
            enr.sValeur = entite.Valeur ;
        }

        /// <summary>
        /// Copie le contenu de l'enregistrement BRIDATOEnrRof donné en paramètre dans l'entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof donnée en paramètre.
        /// </summary>
        /// <param name="enr">L'enregistrement en entrée.</param>
        /// <param name="entite">L'entité en sortie.</param>
        private static void CopieEnrToEntite(BRIDATOEnrRof enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof entite) {
            // The copy is field by field into a new entity, so later edits to the entity do not
            // change the loaded record.
            entite.Id = enr.sId ;
            entite.Valeur = enr.sValeur ;
        }

        #endregion

        #region Public

        /// <summary>
        /// Convertit une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof en enregistrement BRIDATOEnrRof.
        /// </summary>
        /// <param name="entite">L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs à convertir.</param>
        /// <returns>L'enregistrement du type BRIDATOEnrRof issu de la conversion de l'entité.</returns>
        public BRIDATOEnrRof EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof entite) {
            if (entite == null) { return null; }

            // The record already loaded for this key is reused so that the change history applies
            // to it. A key that is not found gives a new record and never an error.
            BRIDATOEnrRof enr = SelectUnEnregistrement(entite.Id);
            if (enr == null) {
                // This also happens for an empty key, because sId stores null as "".
                enr = new BRIDATOEnrRof();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Convertit des entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof en enregistrements BRIDATOEnrRof.
        /// </summary>
        /// <param name="entites">Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs à convertir.</param>
        /// <returns>Les enregistrements du type BRIDATOEnrRof issus de la conversion des entités.</returns>
        public BRIDATOEnrRof[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof> entites) {
            // Called once before the loop that looks up each entity by key.
            recupAll();
            List<BRIDATOEnrRof> lst = new List<BRIDATOEnrRof>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof entite in entites) {
                // Null entities are skipped, so the result can be shorter than the input and never
                // holds null.
                if (entite != null) {
                    lst.Add(EntiteToEnr(entite));
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Convertit un enregistrement BRIDATOEnrRof en entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof.
        /// </summary>
        /// <param name="enr">L'enregistrement du type BRIDATOEnrRof à convertir.</param>
        /// <returns>L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof issue de la conversion de l'enregistrement.</returns>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof EnrToEntite(BRIDATOEnrRof enr) {
            // A null record gives a null entity, so the batch conversion below can put null items
            // in its array.
            if (enr == null) { return null; }

            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Convertit des enregistrements BRIDATOEnrRof en entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof.
        /// </summary>
        /// <param name="enrs">Les enregistrements du type BRIDATOEnrRof à convertir.</param>
        /// <returns>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs issues de la conversion des enregistrements.</returns>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof[] EnrsToEntites(IEnumerable<BRIDATOEnrRof> enrs) {
            // Order is kept, and each call builds new entity objects, so two reads of Entites
            // never share instances.
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof> lst = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof>();
            foreach (BRIDATOEnrRof enr in enrs) {
                lst.Add(EnrToEntite(enr));
            }
            return lst.ToArray();
        }

        #endregion

    #endregion

    #region Sauvegarde Rof

        /// <summary>
        /// Sauvegarde une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs en Base de données.
        /// </summary>
        /// <param name="entite">L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs à sauvegarder.</param>
        /// <returns>L'entité du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs sauvegardée.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof entite) {
            // A null entity is refused here, while EntiteToEnr alone would just return null.
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The entity returned is rebuilt from the saved record, so it shows the truncated
            // values and not the ones passed in.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde des entités BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof en Base de données.
        /// </summary>
        /// <param name="entites">Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs à sauvegarder.</param>
        /// <returns>Les entités du type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs sauvegardées.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof> entites) {
            // A null item in the input is dropped here and is not saved.
            BRIDATOEnrRof[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

    #endregion

    #region Sélection Rof

        /// <summary>
        /// Selectionne une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs en Base de données par sa clé primaire.
        /// </summary>
        /// <param name="clePrimaire">La clé primaire à rechercher.</param>
        /// <returns>Une entité BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rofs.</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof SelectUneEntite(Object clePrimaire) {
          // Returns null when no record has this key.
          return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

    #endregion

    #region suppression Rofs

        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="enregistrement">L'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrRof enregistrement) {
          // Kept as an override so every delete path goes through this class.
          return base.DeleteEnregistrement(enregistrement);
        }


        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="clePrimaire">La clé primaire de l'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public override bool DeleteEnregistrement(Object clePrimaire) {
          //par sécurité si la clé primaire est une chaine il ne peut pas y avoir d'effacement en cascade.
          if (!(clePrimaire is string)) { SelectUnEnregistrement(clePrimaire); }
          // With a string key the base delete runs without first loading the record.
          return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime une ou des enregistrements de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="condition">La condition de suppression.</param>
        /// <returns>True si les enregistrements ont été supprimé.</returns>
        public override bool DeleteEnregistrements(string condition) {
            // The matching records are loaded first with the same condition, so the table holds
            // what the base delete is about to remove.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }


        /// <summary>
        /// Supprime les enregistrements donnés en paramètre de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="enregistrements">Les enregistrements à supprimer.</param>
        /// <returns>True si les enregistrements ont été supprimés.</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrRof[] enregistrements) {
            // A null or empty array returns true without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime une entité de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="entite">L'entité à supprimer.</param>
        /// <returns>True si l'entité a été supprimé.</returns>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Rof entite) {
            // Throws NullReferenceException when the entity is null, because Id is read first.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime un enregistrement de la table (suppression physique en Base de données).
        /// </summary>
        /// <param name="id">l'id de l'enregistrement à supprimer.</param>
        /// <returns>True si l'enregistrement a été supprimé.</returns>
        public bool DeleteEnregistrement(string id) {
            // Single quotes are doubled so the key stays one SQL string: O'B becomes 'O''B'. A
            // null id puts an empty literal '' in the condition.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrRof).ChampPourRequete("sId"), id?.Replace("'", "''")));
        }


    #endregion
  }

#endregion

#region Enregistrement

    /// <summary>
    /// Maps this class to the ROF table. The field attributes below give the column names and
    /// lengths.
    /// </summary>
    [BRIDATOAttributTableBdd("ROF", false, false)]
    public class BRIDATOEnrRof : BRIDATOEnr
  { 

    #region Constructeur

        /// <summary>
        /// Crée un enregistrement de type BRIDATOEnrRof.
        /// </summary>
    public BRIDATOEnrRof() {}

    #endregion

    #region Methodes

        /// <summary>
        /// Retourne le type de la table associée.
        /// </summary>
        /// <returns>BRIDATOTableRof</returns>
        public override Type getTypeBRIDATOTable() {return typeof(BRIDATOTableRof);}
        /// <summary>
        /// Shows the key, so the text is "" for a new record.
        /// </summary>
        public override String ToString() { return  this.private_sId.ToString(); }

    #endregion

    #region Attributs privés

        /// <summary>
        /// Primary key column, limited to 13 characters, and the sId setter enforces that length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ROF_TYP", true, ACDSQLConst.ACDSQLNe, true, false, 1, 13)]
        private string private_sId = "";
        /// <summary>
        /// Value column, also limited to 13 characters by the sValeur setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ROF_VALEUR", false, ACDSQLConst.ACDSQLNe, true, false, 1, 13)]
        private string private_sValeur = "";
    #endregion

    #region Propriétés

        public string sId
      {
        get { return private_sId; }
        set { 
          // Null is stored as "", so this property never returns null.
          if (string.IsNullOrEmpty(value)) value="";
          // The comparison is made before truncation, so a 20-character value whose first 13
          // characters match the stored one is still recorded as a modification.
          if (value !=private_sId) {
            // Example: a 15-character value keeps its first 13 characters.
            if (!(string.IsNullOrEmpty(value))) if (value.Length > 13) value=value.Substring(0, 13);
            private_sId = value;
            // Only real changes are recorded, and the history name is the private field name, not
            // the property name.
            AjouteHistoriqueModification("private_sId");
          }
        }
      }
        public string sValeur
      {
        get { return private_sValeur; }
        set { 
          // Null is stored as "", like sId.
          if (string.IsNullOrEmpty(value)) value="";
          if (value !=private_sValeur) {
            // Same 13-character cut as the key. Anything longer is lost without any error.
            if (!(string.IsNullOrEmpty(value))) if (value.Length > 13) value=value.Substring(0, 13);
            private_sValeur = value;
            AjouteHistoriqueModification("private_sValeur");
          }
        }
      }

    #endregion

  }

#endregion

}

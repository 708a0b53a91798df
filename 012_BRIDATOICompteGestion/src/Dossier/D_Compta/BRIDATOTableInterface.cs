using System;
using System.Linq;
using System.Collections.Generic;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// BRIDATOTable Représentant Interface "interface" table data
    /// </summary>
	public class BRIDATOTableInterface : BRIDATOTable<BRIDATOEnrInterface>
	{
		#region Constructeur
		/// <summary>
		/// Constructeur classe BRIDATOTableInterface
		///</summary>
        /// <param name="bddcnx">Type BRIDATOBddCnx de connexion à une base de données</param>
        /// <param name="barchive">Est une archive ?</param>
		public BRIDATOTableInterface(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {}
		/// <summary>
		/// This overload is used when the archive flag is given; a call with only the connection
		/// resolves to the one-argument constructor, which opens the table as non-archive.
		/// </summary>
		public BRIDATOTableInterface(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive)
		{}
		#endregion

		#region Interface IACDTable
		/// <summary>
		/// Retourne le type de l'énregistrement associé à cette classe
		/// Pour BRIDATOTableInterface, le type sera BRIDATOEnrInterface
		/// </summary>
		/// <returns>Le type d'un énregistrement associé à cette classe</returns>
		protected override Type getTypeEnregistrement()
		{ return typeof(BRIDATOEnrInterface); }
		#endregion

        #region Interface IACDTableEntite
        /// <summary>
        /// Retourne un tableau d'entité pour la table
        /// </summary>
        /// <returns>Un tableau d'énregistrement pour la table chargée</returns>
        public Interface[] Entites
        {
            // Converts only what the last select or recupAll loaded on this instance.
            get { return EnrsToEntites(enregistrements); }
        }
        #endregion

        #region Interface IACDTableEnregistrement / Fonction interne de conversion

        /// <summary>
        /// Copie les attributs de l'entité dans l'énregistrement {Interface => BRIDATOEnrInterface}
        /// </summary>
        /// <param name="entite">Entité à copier</param>
        /// <param name="enr">Enregistrement modifié par la copie des attributs</param>
        private void CopieEntiteToEnr(Interface entite, ref BRIDATOEnrInterface enr)
        {
            // The key is a string here, and the sId setter truncates it to 32 characters, so two
            // longer ids that share a 32-character prefix map to the same row.
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            // The four account bounds are copied as text; the setters cut each one to 13
            // characters.
            enr.sCptCDeb = entite.CptCDeb;
            enr.sCptCFin = entite.CptCFin;
            enr.sCptFDeb = entite.CptFDeb;
            enr.sCptFFin = entite.CptFFin;
            enr.bRadical = entite.Radical;
            enr.sTypeSep = entite.TypeSep;
            enr.bFormatWin = entite.FormatWin;
            enr.bRazFichiers = entite.RazFichiers;
            enr.bCent = entite.Cent;
            enr.iIbCode = entite.IbCode;
            enr.iIeCode = entite.IeCode;
            enr.bSupprZero = entite.SupprZero;
            enr.sCommentaire = entite.Commentaire;
        }

        /// <summary>
        /// Copie les attributs de l'énregistrement dans l'entité {BRIDATOEnrInterface => Interface}
        /// </summary>
        /// <param name="enr">Enregistrement à copier</param>
        /// <param name="entite">Entité modifiée par la copie des attributs</param>
        private static void CopieEnrToEntite(BRIDATOEnrInterface enr, ref Interface entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.CptCDeb = enr.sCptCDeb;
            entite.CptCFin = enr.sCptCFin;
            entite.CptFDeb = enr.sCptFDeb;
            entite.CptFFin = enr.sCptFFin;
            entite.Radical = enr.bRadical;
            entite.TypeSep = enr.sTypeSep;
            entite.FormatWin = enr.bFormatWin;
            entite.RazFichiers = enr.bRazFichiers;
            entite.Cent = enr.bCent;
            entite.IbCode = enr.iIbCode;
            entite.IeCode = enr.iIeCode;
            entite.SupprZero = enr.bSupprZero;
            entite.Commentaire = enr.sCommentaire;
        }

        /// <summary>
        /// Converti une entité en énregistrement
        /// </summary>
        /// <param name="entite">Entité à convertir en énregistrement</param>
        /// <returns>Enregistrement BRIDATOEnrInterface</returns>
        public BRIDATOEnrInterface EntiteToEnr(Interface entite)
        {
            BRIDATOEnrInterface rslt;
            if (entite == null) return null;
            // There is no new-record marker for a string key: the row is always looked up, and an
            // id that is not found quietly becomes an insert instead of raising an error.
            rslt = SelectUnEnregistrement(entite.Id);
            if (rslt == null)
            {
                rslt = new BRIDATOEnrInterface();
            }
            // The copy overwrites all fifteen mapped columns, so the entity must carry complete
            // values, not only the changed ones.
            CopieEntiteToEnr(entite, ref rslt);
            return rslt;
        }

        /// <summary>
        /// Converti un tableau d'entité en un tableau d'énregistrement
        /// </summary>
        /// <param name="entites">Les entités à convertir</param>
        /// <returns>Tableau d'énregistrement BRIDATOEnrInterface</returns>
        public BRIDATOEnrInterface[] EntiteToEnr(IEnumerable<Interface> entites)
        {
            // Loads the whole table so the per-entity lookups can find existing rows in the loaded
            // set.
            recupAll();
            List<BRIDATOEnrInterface> enrs = new List<BRIDATOEnrInterface>();
            foreach (Interface entite in entites)
            {
                // Null entities are dropped, so the result can be shorter than the input.
                if (entite != null) enrs.Add(EntiteToEnr(entite));
            }
            return enrs.ToArray();
        }

        /// <summary>
        /// Converti un énregistrement en entité métier
        /// </summary>
        /// <param name="enr">Enregistrement à convertir</param>
        /// <returns>Entité Interface créé depuis un Enregistrement</returns>
        public static Interface EnrToEntite(BRIDATOEnrInterface enr)
        {
            if (enr == null) return null;
            Interface entite = new Interface();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Converti un tableau d'énregistrement en entité métier
        /// </summary>
        /// <param name="enrs">Enregistrements à convertir</param>
        /// <returns>Entite Interface</returns>
        public static Interface[] EnrsToEntites(IEnumerable<BRIDATOEnrInterface> enrs)
        {
            List<Interface> entites = new List<Interface>();
            foreach (BRIDATOEnrInterface enr in enrs)
            {
                // A null record stays as a null entry, so the output keeps the length and order of
                // the input.
                Interface entite = null;
                if (enr != null)
                {
                    entite = new Interface();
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
        public Interface SauvegardeEnregistrement(Interface entite)
        {
            // A null entity is rejected here because EntiteToEnr would return null for it.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The saved record is converted again so that the caller receives the values as they
            // stand after the save.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde le tableau d'entité en base de données
        /// </summary>
        /// <param name="entites">Entités à sauvegarder</param>
        /// <returns>Entités sauvegardées</returns>
        public Interface[] SauvegardeEnregistrements(IEnumerable<Interface> entites)
        {
            BRIDATOEnrInterface[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion

        #region Fonction interface
        /// <summary>
        /// Sélectionne l'enregistrement BRIDATO en fonction de sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement</param>
        /// <returns>Retourne un type System.Object comme Interface</returns>
        public Interface SelectUneEntite(Object clePrimaire)
        {
            BRIDATOEnrInterface rslt = SelectUnEnregistrement(clePrimaire);
            return EnrToEntite(rslt);
        }
        #endregion

        #region Spécifique pour garder synchronisé avec les entités !
        /// <summary>
        /// Supprime l'enregistrement en base de donnée
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer</param>
        /// <returns>True | False</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrInterface enregistrement)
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
            // Keys that are not strings are looked up first so the base delete has the record
            // loaded; string keys go straight to the base call.
            if(!(clePrimaire is String)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime un ou des enregistrement(s) en fonction de la condition passée en paramètre
        /// </summary>
        /// <param name="condition">Condition SQL servant à la suppression d'enregistrement(s)</param>
        /// <returns>True | False</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects before deleting so that the loaded set holds the rows targeted by the
            // condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime un tableau d'enregistrements en base de données en fonction d'un tableau d'enregistrements
        /// </summary>
        /// <param name="enregistrements">Tableau d'enregistrements à supprimer</param>
        /// <returns>True | False</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrInterface[] enregistrements)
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
        public bool DeleteEnregistrement(Interface entite)
        {
            // The entity must not be null, since its Id is read without a check.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime la ligne en base de données avec sa clé primaire
        /// </summary>
        /// <returns>True | False</returns>
        public bool DeleteEnregistrement(String id)
        {
            // A null id becomes an empty string, and single quotes are doubled so that the id
            // stays inside its SQL string literal; for example O'K becomes 'O''K'.
            return (this).DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrInterface).ChampPourRequete("sId"), (id ?? "").Replace("'", "''")));
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Data access for ARCHIVAGE_ANALYTIQUE. It converts between BRIDATOEnrArchivage_analytique
    /// records and Archivage_analytique entities and wraps save, select and delete.
    /// </summary>
    public class BRIDATOTableArchivage_analytique : SQL.BRIDATOTable<BRIDATOEnrArchivage_analytique>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="bddcnx">connexion à la base</param>
        public BRIDATOTableArchivage_analytique(SQL.BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// With barchive at its default, a call with only bddcnx matches the one-argument
        /// constructor above, so this overload is reached only when barchive is passed explicitly.
        /// </summary>
        public BRIDATOTableArchivage_analytique(SQL.BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// Renvoie le type Enregistrement pour l'instanciation par création instance
        /// </summary>
        /// <returns>Le type enregistrement</returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrArchivage_analytique);
        }

        #region Acces Données

        public Archivage_analytique[] Entites
        {
            // Converts whatever the last select left in the loaded set, so its content depends on
            // the previous query.
            get { return EnrsToEntites(this.enregistrements); }
        }

        /// <summary>
        /// Copie l'entité dans l'enregistrement
        /// </summary>
        /// <param name="entite">Entité à copier</param>
        /// <param name="enr">Enregistrement où copier l'entité</param>
        private void CopieEntiteToEnr(Archivage_analytique entite, ref BRIDATOEnrArchivage_analytique enr)
        {
            enr.iId = entite.Id;
            enr.iMois = entite.Mois;
            enr.iAnnee = entite.Annee;
            enr.sAnaN1 = entite.AnaN1;
            enr.sAnaN2 = entite.AnaN2;
            enr.sAnaN3 = entite.AnaN3;
            enr.rDeb = entite.Deb;
            enr.rCre = entite.Cre;
            enr.sCptCode = entite.CptCode;
        }

        /// <summary>
        /// Copie l'enregistrement dans l'entité
        /// </summary>
        /// <param name="enr">Enregistrement à copier</param>
        /// <param name="entite">Entité où copier les données</param>
        private static void CopieEnrToEntite(BRIDATOEnrArchivage_analytique enr, ref Archivage_analytique entite)
        {
            entite.Id = enr.iId;
            entite.Mois = enr.iMois;
            entite.Annee = enr.iAnnee;
            entite.AnaN1 = enr.sAnaN1;
            entite.AnaN2 = enr.sAnaN2;
            entite.AnaN3 = enr.sAnaN3;
            entite.Deb = enr.rDeb;
            entite.Cre = enr.rCre;
            entite.CptCode = enr.sCptCode;
        }

        /// <summary>
        /// Rempli l'enregistrement en fonction de l'entité (crée l'enregistrement au besoin) mais le sauvegarde pas
        /// </summary>
        /// <param name="entite">Entité copiée dans l'enregistrement</param>
        /// <returns>Enregistrement ayant les valeurs de l'entité</returns>
        public BRIDATOEnrArchivage_analytique EntiteToEnr(Archivage_analytique entite)
        {
            if (entite == null) return null;
            // Id 0 means a new entity and creates a fresh record. Any other id reloads the stored
            // record, so only the fields copied below are overwritten.
            BRIDATOEnrArchivage_analytique enr = (entite.Id == 0 ? new BRIDATOEnrArchivage_analytique() : SelectUnEnregistrement(entite.Id));
            if (enr == null)
            {
                // A positive id that is not found is an error, because saving would otherwise
                // insert a duplicate row silently. A negative id not found falls back to a new
                // record.
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de Archivage_analytique avec l'id : {0}", entite.Id));
                }
                enr = new BRIDATOEnrArchivage_analytique();
            }
            this.CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Crée (au besoin) les enregistrements en fonction des entités
        /// </summary>
        public BRIDATOEnrArchivage_analytique[] EntiteToEnr(IEnumerable<Archivage_analytique> entites)
        {
            // Loads the whole table up front before the per-entity lookups in EntiteToEnr.
            this.recupAll();
            List<BRIDATOEnrArchivage_analytique> lEnrs = new List<BRIDATOEnrArchivage_analytique>();
            foreach (Archivage_analytique entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and
                // positions do not line up.
                if (entite != null)
                {
                    lEnrs.Add(EntiteToEnr(entite));
                }
            }
            return lEnrs.ToArray();
        }

        /// <summary>
        /// Renvoie une entité à partir d'un enregistrement
        /// </summary>
        /// <param name="enr">Enregistrement à convertir en entité</param>
        /// <returns>L'entité correspondante ou nulle si l'enregistrement est nul</returns>
        public static Entites.Dossier.D_Compta.Archivage_analytique EnrToEntite(BRIDATOEnrArchivage_analytique enr)
        {
            if (enr == null) return null;
            Archivage_analytique entite = new Archivage_analytique();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Renvoie un tableau d'entités à partir des enregistrements
        /// </summary>
        /// <param name="enrs">Liste des enregistrements à convertir en entité</param>
        /// <returns>Les entités de type de celle mappé par le type générique de la classe</returns>
        public static Archivage_analytique[] EnrsToEntites(IEnumerable<BRIDATOEnrArchivage_analytique> enrs)
        {
            List<Archivage_analytique> lEntites = new List<Archivage_analytique>();
            foreach (BRIDATOEnrArchivage_analytique enr in enrs)
            {
                // Unlike the input of EntiteToEnr, null records are kept as null entries, so
                // output and input keep the same length and order.
                Entites.Dossier.D_Compta.Archivage_analytique entite = (enr == null ? null : new Entites.Dossier.D_Compta.Archivage_analytique());
                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                lEntites.Add(entite);
            }
            return lEntites.ToArray();
        }

        /// <summary>
        /// Sauvegarde l'entité passée en paramètre
        /// </summary>
        /// <param name="entite">Entité à sauvegarder</param>
        /// <returns>Entite sauvegarder</returns>
        public Archivage_analytique SauvegardeEnregistrement(Archivage_analytique entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The entity returned is rebuilt from the saved record, so it carries the id produced
            // by the save and any truncation done by the setters.
            return EnrToEntite(this.SauvegardeEnregistrement(this.EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde plusieurs entités à la fois
        /// </summary>
        /// <param name="entites">Entités à sauvegarder</param>
        /// <returns>Entités sauvegardées</returns>
        public Archivage_analytique[] SauvegardeEnregistrements(IEnumerable<Archivage_analytique> entites)
        {
            BRIDATOEnrArchivage_analytique[] enrs = this.EntiteToEnr(entites);
            return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Sélectionne une entité par sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire pour la sélection de l'entité</param>
        /// <returns>Entité trouvée ou nulle si aucune entité ne répond à cette clé primaire</returns>
        public Archivage_analytique SelectUneEntite(Object clePrimaire)
        {
            return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
        }

        #endregion

        #region Suppression Enregistrement

        /// <summary>
        /// Supprime l'enregistrement depuis un enr
        /// </summary>
        /// <param name="enregistrement">l'enregistrement</param>
        /// <returns>Indique si l'enregistrement a été supprimé</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrArchivage_analytique enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime l'enregistrement depuis une clé primaire
        /// </summary>
        /// <param name="clePrimaire">la clé primaire</param>
        /// <returns>Indique si l'enregistrement a été supprimé</returns>
        public override bool DeleteEnregistrement(Object clePrimaire)
        {
            // A key that is not an int triggers a select first, filling the loaded set before the
            // base deletion runs.
            if (!(clePrimaire is int)) this.SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime les enregistrements depuis une condition où
        /// </summary>
        /// <param name="condition">Condition des enregistrements à supprimer</param>
        /// <returns>Indique si les enregistrements ont été supprimés</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the matching rows before deleting, so the loaded set reflects what the
            // condition covers.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime plusieurs enregistrements depuis un tableau d'enregistrements
        /// </summary>
        /// <param name="enregistrements">Tableau d'enregistrements à supprimer</param>
        /// <returns>Indique si le d'enregistrements ont été supprimés</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrArchivage_analytique[] enregistrements)
        {
            // An empty or null array counts as success without reaching the base deletion.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprimes l'entité passée en paramètre
        /// </summary>
        /// <param name="entite">Entité à supprimer</param>
        /// <returns>Vrai si l'entité à été supprimée</returns>
        public bool DeleteEnregistrement(Archivage_analytique entite)
        {
            // A null entity throws here, since Id is read without a check.
            return this.DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprimes l'entité dont l'id est passé en paramètre
        /// </summary>
        /// <param name="id">Id de l'entité à supprimer</param>
        /// <returns>Vrai si l'entité à été supprimée</returns>
        public bool DeleteEnregistrement(int id)
        {
            // Deletes through a condition on the key column rather than by key, for example
            // "(ARC_ANA_CODE=42)", using the column name from the field mapping.
            return this.DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage_analytique), "iId"), id));
        }

        #endregion
    }
}

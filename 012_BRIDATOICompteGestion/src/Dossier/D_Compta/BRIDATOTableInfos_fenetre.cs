using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Classe BRIDATOTable.
    /// </summary>
    public class BRIDATOTableInfos_fenetre : BRIDATOTable<BRIDATOEnrInfos_fenetre>
    {
        /// <summary>
        /// Instancie une nouvelle instance de la classe Table Infos_fenetre en accès non historisé.
        /// </summary>
        public BRIDATOTableInfos_fenetre(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        { }

        /// <summary>
        /// Instancie une nouvelle instance de la classe Table Infos_fenetre.
        /// </summary>
        public BRIDATOTableInfos_fenetre(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive)
        { }

        /// <summary>
        /// Récupère le type Enregistrement.
        /// </summary>
        /// <returns>Le Type de l'enregistrement.</returns>
        protected override Type getTypeEnregistrement()
        {
            // The base class builds records of this type; it must match the generic argument of
            // BRIDATOTable.
            return typeof(BRIDATOEnrInfos_fenetre);
        }

        /// <summary>
        /// Renvoie un tableau des entités.
        /// </summary>
        public InfosFenetre[] Entites
        {
            get
            {
                // Converted on each read, so each call returns new entity objects; changing them
                // does not change the loaded records.
                return EnrsToEntites(enregistrements);
            }
        }

        #region Copie Entites et Enregistrements

        /// <summary>
        /// Copie les valeurs de l'entité dans l'enregistrement.
        /// </summary>
        /// <param name="entite">L'entité où puiser les données.</param>
        /// <param name="enr">L'enregistrement à remplir.</param>
        private void CopieEntiteToEnr(InfosFenetre entite, ref BRIDATOEnrInfos_fenetre enr)
        {
            // The key is copied too, so the record gets the entity's Id even when it was new.
            enr.iId = entite.Id;
            enr.sFenetre = entite.Fenetre;
            enr.sInfo = entite.Info;
            enr.sInfoSup = entite.InfoSup;
        }

        /// <summary>
        /// Copie les valeurs de l'enregistrement dans l'entité.
        /// </summary>
        /// <param name="enr">L'enregistrement où puiser les données.</param>
        /// <param name="entite">L'entité à remplir.</param>
        private static void CopieEnrToEntite(BRIDATOEnrInfos_fenetre enr, ref InfosFenetre entite)
        {
            // Every field is overwritten; the entity keeps nothing from earlier values.
            entite.Id = enr.iId;
            entite.Fenetre = enr.sFenetre;
            entite.Info = enr.sInfo;
            entite.InfoSup = enr.sInfoSup;
        }
        #endregion

        #region Entity/Enregistrement

        /// <summary>
        /// Transforme une entité en enregistrement.Si l'entité n'existe pas on crée l'enregistrement. Elle à la valeur null on retourne null.
        /// </summary>
        /// <param name="entite">L'entité à transformer en enregistrement.</param>
        /// <returns>L'enregistrement renseigné.</returns>
        public BRIDATOEnrInfos_fenetre EntiteToEnr(InfosFenetre entite)
        {
            // Null gives null rather than an exception; the save path below checks for null first.
            if (entite == null)
                return null;

            // Renseigne la clé primaire pour aller récupérer l'enregistrement
            BRIDATOEnrInfos_fenetre enr = entite.Id == 0 ? new BRIDATOEnrInfos_fenetre() : SelectUnEnregistrement(entite.Id);

            // Only reached with Id not 0: the lookup found nothing.
            if (enr == null)
            {
                // A positive Id that is not found is an error, but a negative Id not found falls
                // through and a new record is built.
                if (entite.Id > 0)
                    throw new Exception($"Impossible de trouver de InfosFenetre avec l'id : {entite.Id}");

                // The new record still gets the negative Id copied in by CopieEntiteToEnr below.
                enr = new BRIDATOEnrInfos_fenetre();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <summary>
        /// Transforme une liste ienumerable d'entité en tableau d'enregistrement.
        /// </summary>
        /// <param name="entites">La liste des entités à récuperer.</param>
        /// <returns>Le tableau des enregistements.</returns>
        public BRIDATOEnrInfos_fenetre[] EntiteToEnr(IEnumerable<InfosFenetre> entites)
        {
            // All records are loaded before each entity is converted.
            recupAll();

            List<BRIDATOEnrInfos_fenetre> enregistrements = new List<BRIDATOEnrInfos_fenetre>();

            foreach (InfosFenetre entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and
                // positions do not line up: input [a, null, b] gives two records.
                if (entite != null)
                    enregistrements.Add(EntiteToEnr(entite));
            }

            return enregistrements.ToArray();
        }

        /// <summary>
        /// Transforme un enregistrement en entité.
        /// </summary>
        /// <param name="enr">L'enregistrement à transformer en entité.</param>
        /// <returns>L'entité renseigné.</returns>
        public static InfosFenetre EnrToEntite(BRIDATOEnrInfos_fenetre enr)
        {
            if (enr == null)
                return null;

            InfosFenetre entite = new InfosFenetre();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Transforme une liste ienumerable d'enregistrements en tableau d'entités.
        /// </summary>
        /// <param name="enrs">La liste des ienumerable d'enregistrements.</param>
        /// <returns>Le tableau des entités.</returns>
        public static InfosFenetre[] EnrsToEntites(IEnumerable<BRIDATOEnrInfos_fenetre> enrs)
        {
            List<InfosFenetre> entites = new List<InfosFenetre>();

            // Unlike the reverse conversion, null records are kept as null entries, so the output
            // always has the same length and order as the input.
            foreach (BRIDATOEnrInfos_fenetre enr in enrs)
            {
                InfosFenetre entite = null;

                if (enr != null)
                {
                    entite = new InfosFenetre();
                    CopieEnrToEntite(enr, ref entite);
                }

                entites.Add(entite);
            }

            return entites.ToArray();
        }
        #endregion

        #region Sauvegarde
        /// <summary>
        /// Sauvegarde l'enregistrement associé de l'entité spécifiée. Transforme une entité en Enregistrement et sauvegarde l'enregistrement.
        /// </summary>
        /// <param name="entite">L'entité à sauvegarder.</param>
        /// <returns>L'entité sauvegardée.</returns>
        public InfosFenetre SauvegardeEnregistrement(InfosFenetre entite)
        {
            // Checked here because EntiteToEnr would return null, not fail, for a null entity.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            // The returned entity is rebuilt from the saved record, so values the save sets, such
            // as a key, show up in it; the argument is not updated.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde le tableau d'enregistrement. Transforme les entité en enregistrements et sauvegarde les enregistrements.
        /// </summary>
        /// <param name="entites">Le tableau d'entités à sauvegarder.</param>
        /// <returns>Le tableau d'entités sauvegardées.</returns>
        public InfosFenetre[] SauvegardeEnregistrements(IEnumerable<InfosFenetre> entites)
        {
            // Null entities are dropped here, so the result can hold fewer items than were passed
            // in.
            BRIDATOEnrInfos_fenetre[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion

        /// <summary>
        /// Charge et renvoie l'entite demandée à partir de sa clé primaire.
        /// </summary>
        /// <param name="clePrimaire">La clé primaire de l'entité.</param>
        /// <returns>L'entité à partir de sa clé primaire.</returns>
        public InfosFenetre SelectUneEntite(object clePrimaire)
        {
            // An unknown key gives null, not an exception.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #region Méthodes de supression

        /// <summary>
        /// Supprime l'enregistrement spécifié à partir de la table.
        /// </summary>
        /// <param name="enregistrement">L'enregistrement à supprimer.</param>
        /// <returns>
        /// True si l'enregistrement est suprimé avec succès.
        /// </returns>
        public override Boolean DeleteEnregistrement(BRIDATOEnrInfos_fenetre enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime l'enregistrement possèdant la clé spécifiée.
        /// </summary>
        /// <param name="clePrimaire">La clé primaire de l'enregistrement.</param>
        /// <returns>
        /// True si l'enregistrement est suprimé avec succès.
        /// </returns>
        public override Boolean DeleteEnregistrement(Object clePrimaire)
        {
            // A key that is not an Int32 is looked up first; the result of the lookup is not used.
            if (!(clePrimaire is Int32))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime le ou les enregistrements qui vérifient la condition.
        /// </summary>
        /// <param name="condition">La condition SQL qui identifie le ou les enregistrements à supprimer.</param>
        /// <returns>
        /// True si les enregistrements sont suprimés avec succès.
        /// </returns>
        public override Boolean DeleteEnregistrements(string condition)
        {
            // The matching records are selected before the delete with the same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime les enregistrements spécifiés à partir de la table.
        /// </summary>
        /// <param name="enregistrements">Les enregistrements à supprimer.</param>
        /// <returns>
        /// True si les enregistrements sont suprimés avec succès.
        /// </returns>
        public override Boolean DeleteEnregistrements(BRIDATOEnrInfos_fenetre[] enregistrements)
        {
            // Null or empty input returns true without calling the base, so nothing is sent to the
            // database.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprime l'enregistrement spécifié à partir de la table.
        /// </summary>
        /// <param name="entite">L'entité à supprimer.</param>
        /// <returns>
        /// True si l'enregistrement est suprimé avec succès.
        /// </returns>
        public Boolean DeleteEnregistrement(InfosFenetre entite)
        {
            // Throws NullReferenceException when entite is null. Id is an Int32, so this calls the
            // Int32 overload below, not the Object one.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime l'enregistrement possèdant la clé spécifiée.
        /// </summary>
        /// <param name="id">L'id de l'enregistrement.</param>
        /// <returns>
        /// True si l'enregistrement est suprimé avec succès.
        /// </returns>
        public Boolean DeleteEnregistrement(Int32 id)
        {
            // Deletes by a built condition; for id 5 it is "(<IF_CODE column>=5)". An id that
            // matches no row goes through the same path.
            return DeleteEnregistrements($"({BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrInfos_fenetre), nameof(BRIDATOEnrInfos_fenetre.iId))}={id})");
        }

        #endregion
    }
}

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using System.Linq;
using System.Collections.Generic;
using System;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Table access for the column layouts used to import accounting entries from a file; each
    /// record maps one layout row of INTERFACE_ECRITURE.
    /// </summary>
    public class BRIDATOTableInterface_ecriture
        : BRIDATOTable<BRIDATOEnrInterface_ecriture>
    {
        /// <summary>
        /// Overload without the archive flag; it always works on the non-archive database.
        /// </summary>
        public BRIDATOTableInterface_ecriture(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        { }

        /// <param name="bddcnx">objet connexion base de donnée doit déja etre ouvert</param>
        /// <param name="barchive"> défini si on utilise la bd hors represenattion ou en respresentation par defaut false </param>
        public BRIDATOTableInterface_ecriture(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrInterface_ecriture);
        }

        /// <summary>
        /// Retourne tous les enregistrement sous la forme d'une entité de type <see cref="InterfaceEcriture"></see>
        /// </summary>
        public InterfaceEcriture[] Entites { get { return EnrsToEntites(enregistrements); } }

        /// <summary>
        /// Every stored field is overwritten, so an entity that leaves a position at 0 also resets
        /// it in the record.
        /// </summary>
        private void CopieEntiteToEnr(InterfaceEcriture entite, ref BRIDATOEnrInterface_ecriture enr)
        {

            enr.iId = entite.Id;
            enr.sNom = entite.Nom;
            enr.iJnlPos = entite.JnlPos;
            enr.iCptPos = entite.CptPos;
            enr.iAnneePos = entite.AnneePos;
            enr.iMoisPos = entite.MoisPos;
            enr.iJourPos = entite.JourPos;
            enr.iDebPos = entite.DebPos;
            enr.iCrePos = entite.CrePos;
            enr.iAnneeEchPos = entite.AnneeEchPos;
            enr.iMoisEchPos = entite.MoisEchPos;
            enr.iJourEchPos = entite.JourEchPos;
            enr.iPiecePos = entite.PiecePos;
            enr.iLibellePos = entite.LibellePos;
            enr.iIntitulePos = entite.IntitulePos;
            enr.iTiersPos = entite.TiersPos;
            enr.iCarIgnore = entite.CarIgnore;
            enr.iEntete = entite.Entete;
            enr.sFormatDate = entite.FormatDate;
            enr.sDcVal = entite.DcVal;
            enr.iDcPos = entite.DcPos;
        }

        /// <summary>
        /// Must stay in step with the field list of the object initializer in EnrsToEntites, which
        /// copies the same fields inline.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrInterface_ecriture enr, ref InterfaceEcriture entite)
        {
            entite.Id = enr.iId;
            entite.Nom = enr.sNom;
            entite.JnlPos = enr.iJnlPos;
            entite.CptPos = enr.iCptPos;
            entite.AnneePos = enr.iAnneePos;
            entite.MoisPos = enr.iMoisPos;
            entite.JourPos = enr.iJourPos;
            entite.DebPos = enr.iDebPos;
            entite.CrePos = enr.iCrePos;
            entite.AnneeEchPos = enr.iAnneeEchPos;
            entite.MoisEchPos = enr.iMoisEchPos;
            entite.JourEchPos = enr.iJourEchPos;
            entite.PiecePos = enr.iPiecePos;
            entite.LibellePos = enr.iLibellePos;
            entite.IntitulePos = enr.iIntitulePos;
            entite.TiersPos = enr.iTiersPos;
            entite.CarIgnore = enr.iCarIgnore;
            entite.Entete = enr.iEntete;
            entite.FormatDate = enr.sFormatDate;
            entite.DcVal = enr.sDcVal;
            entite.DcPos = enr.iDcPos;
        }

        /// <summary>
        /// Créer un enregistrement de la table depuis une entité de type <see cref="InterfaceEcriture"></see>
        /// </summary>
        /// <param name="entite">une entité de type <see cref="InterfaceEcriture"></see> </param>
        /// <returns>Un enregistrement de type <see cref="BRIDATOEnrInterface_ecriture"></see></returns>
        public BRIDATOEnrInterface_ecriture EntiteToEnr(InterfaceEcriture entite)
        {
            if (entite == null) return null;

            // An Id of 0 means a new layout, so no lookup is made; any other Id must match an
            // existing row.
            BRIDATOEnrInterface_ecriture enr = (entite.Id == 0) ? new BRIDATOEnrInterface_ecriture() : SelectUnEnregistrement(entite.Id);

            // A missing row is an error only for a positive Id; a negative Id falls through to a
            // new record, like 0.
            if (enr == null)
            {
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de InterfaceEcriture avec l'id : {0}", entite.Id));
                }
                else
                {
                    enr = new BRIDATOEnrInterface_ecriture();
                }
            }

            // Copying into the loaded record lets its setters record only the fields whose value
            // actually changes.
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        /// <summary>
        /// Créer un tableau d'enregistrements de la table depuis un tableau d'entités de type <see cref="InterfaceEcriture"></see>
        /// </summary>
        /// <param name="entites">Un tableau d'entités de type <see cref="InterfaceEcriture"></see> </param>
        /// <returns>Un tableau d'enregistrements de type <see cref="BRIDATOEnrInterface_ecriture"></see></returns>
        public BRIDATOEnrInterface_ecriture[] EntiteToEnr(IEnumerable<InterfaceEcriture> entites)
        {
            // All rows are loaded first, presumably so the per-entity lookups that follow can be
            // served from the loaded set rather than one query each.
            recupAll();

            List<BRIDATOEnrInterface_ecriture> enrs = new List<BRIDATOEnrInterface_ecriture>();

            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and
                // indexes no longer line up.
                if (entite != null) enrs.Add(EntiteToEnr(entite));
            }

            return enrs.ToArray();
        }

        /// <summary>
        /// Créer une entité de type <see cref="InterfaceEcriture"></see> depuis un enregistrement de la table
        /// </summary>
        /// <param name="enr">Un enregistrement de type <see cref="BRIDATOEnrInterface_ecriture"></see></param>
        /// <returns>Une entité de type <see cref="InterfaceEcriture"></see> </returns>
        public static InterfaceEcriture EnrToEntite(BRIDATOEnrInterface_ecriture enr)
        {
            if (enr == null) return null;

            InterfaceEcriture entite = new InterfaceEcriture();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Créer un tableau d'entités de type <see cref="InterfaceEcriture"></see> depuis un tableau d'enregistrements de la table
        /// </summary>
        /// <param name="enrs">Un tableau d'enregistrements de type <see cref="BRIDATOEnrInterface_ecriture"></see></param>
        /// <returns>Un tableau d'entités de type <see cref="InterfaceEcriture"></see> </returns>
        public static InterfaceEcriture[] EnrsToEntites(IEnumerable<BRIDATOEnrInterface_ecriture> enrs)
        {
            List<InterfaceEcriture> entites = new List<InterfaceEcriture>();

            // Unlike EntiteToEnr, null records are kept as null entries, so the output has the
            // same length and order as the input.
            foreach (var enr in enrs)
            {
                entites.Add((enr == null) ? null : new InterfaceEcriture() { Id = enr.iId, Nom = enr.sNom, JnlPos = enr.iJnlPos, CptPos = enr.iCptPos, AnneePos = enr.iAnneePos, MoisPos = enr.iMoisPos, JourPos = enr.iJourPos, DebPos = enr.iDebPos, CrePos = enr.iCrePos, AnneeEchPos = enr.iAnneeEchPos, MoisEchPos = enr.iMoisEchPos, JourEchPos = enr.iJourEchPos, PiecePos = enr.iPiecePos, LibellePos = enr.iLibellePos, IntitulePos = enr.iIntitulePos, TiersPos = enr.iTiersPos, CarIgnore = enr.iCarIgnore, Entete = enr.iEntete, FormatDate = enr.sFormatDate, DcVal = enr.sDcVal, DcPos = enr.iDcPos });
            }

            return entites.ToArray();
        }

        /// <summary>
        /// Créer ou modifier un enregistrement dans la table depuis une entité de type <see cref="InterfaceEcriture"></see>
        /// </summary>
        /// <param name="entite">Une entité de type <see cref="InterfaceEcriture"></see></param>
        /// <returns>L'entité correspondant à l'enregistrement après sauvegarde dans la table</returns>
        public InterfaceEcriture SauvegardeEnregistrement(InterfaceEcriture entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The returned entity is rebuilt from the saved record, so it carries the identifier
            // assigned on insert.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Créer ou modifier un tableau d'enregistrements dans la table depuis un tableau d'entités de type <see cref="InterfaceEcriture"></see>
        /// </summary>
        /// <param name="entites">Un tableau d'entités de type <see cref="InterfaceEcriture"></see></param>
        /// <returns>Un tableau d'entités correspondant aux enregistrements après sauvegarde dans la table</returns>
        public InterfaceEcriture[] SauvegardeEnregistrements(IEnumerable<InterfaceEcriture> entites)
        {
            BRIDATOEnrInterface_ecriture[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Retourne l'entité de type <see cref="InterfaceEcriture"></see>  correspondant à la clé primaire passée en paramètre
        /// </summary>
        /// <param name="clePrimaire">la valeur de la clé primaire de l'enregistrement sélectionné</param>
        /// <returns>L'entité sélectionnée</returns>
        public InterfaceEcriture SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Supprimer un enregistrement de la table
        /// </summary>
        /// <param name="enregistrement">L'enregistrement à supprimer</param>
        public override bool DeleteEnregistrement(BRIDATOEnrInterface_ecriture enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprimer l'enregistrement possédant la valeur de clé primaire passée en paramètre
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // For a key that is not an Int32 the record is selected first; the result is not used
            // here.
            if (!(clePrimaire is Int32)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The matching rows are selected before the base deletion runs with the same
            // condition.
            SQLSelectEnregistrements(condition);

            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrInterface_ecriture[] enregistrements)
        {
            // An empty or null array is treated as a successful deletion without reaching the
            // database.
            if (enregistrements == null || enregistrements.Count() == 0) return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprimer l'enregistrement correspondant à l'entité passée en paramètre
        /// </summary>
        /// <param name="entite">L'entité correspondant à l'enregistrement à supprimer</param>
        public bool DeleteEnregistrement(InterfaceEcriture entite)
        {
            // Throws if the entity is null, since its Id is read directly.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Builds a condition such as (IE_CODE=5) from the mapped column name; the id is an
            // int, so no quoting is needed.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInterface_ecriture).ChampPourRequete(nameof(BRIDATOEnrInterface_ecriture.iId)), id));
        }
    }
}

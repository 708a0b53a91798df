/*
 * Converts journal-entry import layouts between BRIDATOEnrInterface_ecriture records and
 * InterfaceEcriture entities, and saves, selects and deletes them through the generic base table.
 * On the way in, an entity is matched to a record by Id (a new record when Id is 0), every field
 * is copied across, and the record is saved by the base class. The saved record is then turned
 * back into a fresh entity. Deletions by entity or by Id become a SQL condition on the key column,
 * so they go through the condition-based delete path.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Table class for the journal-entry import layout. It converts between
    /// BRIDATOEnrInterface_ecriture records and InterfaceEcriture entities, saves them and deletes
    /// them.
    /// </summary>
    public class BRIDATOTableInterface_ecriture : BRIDATOTable<BRIDATOEnrInterface_ecriture>
    {

        /// <summary>
        /// Binds the table to the given connection; the false flag is passed to the base
        /// constructor unchanged.
        /// </summary>
        public BRIDATOTableInterface_ecriture(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        /// <summary>
        /// Tells the generic base which record class this table works with; it must stay in step
        /// with the generic type argument.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrInterface_ecriture);
        }

        #region accesseurs
        // Accesseur sur la collection d'BRIDATOEnregistrements typés

        /// <summary>
        /// retourne une collection d'entites contenus dans la collection d'enregistrements de la table
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture[] Entites { get { return EnrsToEntites(enregistrements); } }
        #endregion

        #region Fonctions de conversion ACDenr/Entite
        /// <summary>
        /// Copies every layout field from the entity onto the record. It must list the same fields
        /// as CopieEnrToEntite: a field left out of either one is dropped on a round trip through
        /// SauvegardeEnregistrement, which converts in both directions.
        /// </summary>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture entite, ref BRIDATOEnrInterface_ecriture enr)
        {
            // The Id is copied as well. For a record looked up by that Id it is the same value;
            // for a new record it carries the entity's Id, which is 0 or a negative value that was
            // not found.
            enr.iId = entite.Id;
            enr.iJnlPos = entite.JnlPos;
            enr.iJnlLg = entite.JnlLg;
            enr.iCptPos = entite.CptPos;
            enr.iCptLg = entite.CptLg;
            enr.iIntPos = entite.IntPos;
            enr.iIntLg = entite.IntLg;
            enr.iAnneePos = entite.AnneePos;
            enr.iAnneeLg = entite.AnneeLg;
            enr.iMoisPos = entite.MoisPos;
            enr.iMoisLg = entite.MoisLg;
            enr.iJourPos = entite.JourPos;
            enr.iJourLg = entite.JourLg;
            enr.iPiecePos = entite.PiecePos;
            enr.iPieceLg = entite.PieceLg;
            enr.iDebPos = entite.DebPos;
            enr.iDebLg = entite.DebLg;
            enr.iCrePos = entite.CrePos;
            enr.iCreLg = entite.CreLg;
            enr.iDcPos = entite.DcPos;
            enr.iDcLg = entite.DcLg;
            enr.sDcVal = entite.DcVal;
            enr.iDevPos = entite.DevPos;
            enr.iDevLg = entite.DevLg;
            enr.bTri = entite.Tri;
            enr.sFormatDate = entite.FormatDate;
            enr.iLetPos = entite.LetPos;
            enr.iLetLg = entite.LetLg;
            enr.iEntete = entite.Entete;
            enr.iAnneeEchPos = entite.AnneeEchPos;
            enr.iAnneeEchLg = entite.AnneeEchLg;
            enr.iMoisEchPos = entite.MoisEchPos;
            enr.iMoisEchLg = entite.MoisEchLg;
            enr.iJourEchPos = entite.JourEchPos;
            enr.iJourEchLg = entite.JourEchLg;
            enr.sFormatDateEch = entite.FormatDateEch;
            enr.sCarIgnore = entite.CarIgnore;
            enr.sSepTxt = entite.SepTxt;
            enr.bRupturePiece = entite.RupturePiece;
            enr.iSec1Pos = entite.Sec1Pos;
            enr.iSec1Lg = entite.Sec1Lg;
            enr.iSec2Pos = entite.Sec2Pos;
            enr.iSec2Lg = entite.Sec2Lg;
            enr.iSec3Pos = entite.Sec3Pos;
            enr.iSec3Lg = entite.Sec3Lg;
            enr.iLibAnaPos = entite.LibAnaPos;
            enr.iLibAnaLg = entite.LibAnaLg;
            enr.iLibCptPos = entite.LibCptPos;
            enr.iLibCptLg = entite.LibCptLg;
            enr.iAuxClpos = entite.AuxClpos;
            enr.iAuxCllg = entite.AuxCllg;
            enr.sAuxCliRadical = entite.AuxCliRadical;
            enr.iAuxFourPos = entite.AuxFourPos;
            enr.iAuxFourLg = entite.AuxFourLg;
            enr.sAuxFourRadical = entite.AuxFourRadical;
            enr.iUnitePos = entite.UnitePos;
            enr.iUniteLg = entite.UniteLg;
            enr.iQuPos = entite.QuPos;
            enr.iQuLg = entite.QuLg;
            enr.iRgltPos = entite.RgltPos;
            enr.iRgltLg = entite.RgltLg;
            enr.sRgltTypes = entite.RgltTypes;
        }

        /// <summary>
        /// The mirror of CopieEntiteToEnr. It is static because it only reads the record, so the
        /// static converters below can use it without a table instance.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrInterface_ecriture enr, ref BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture entite)
        {
            entite.Id = enr.iId;
            entite.JnlPos = enr.iJnlPos;
            entite.JnlLg = enr.iJnlLg;
            entite.CptPos = enr.iCptPos;
            entite.CptLg = enr.iCptLg;
            entite.IntPos = enr.iIntPos;
            entite.IntLg = enr.iIntLg;
            entite.AnneePos = enr.iAnneePos;
            entite.AnneeLg = enr.iAnneeLg;
            entite.MoisPos = enr.iMoisPos;
            entite.MoisLg = enr.iMoisLg;
            entite.JourPos = enr.iJourPos;
            entite.JourLg = enr.iJourLg;
            entite.PiecePos = enr.iPiecePos;
            entite.PieceLg = enr.iPieceLg;
            entite.DebPos = enr.iDebPos;
            entite.DebLg = enr.iDebLg;
            entite.CrePos = enr.iCrePos;
            entite.CreLg = enr.iCreLg;
            entite.DcPos = enr.iDcPos;
            entite.DcLg = enr.iDcLg;
            entite.DcVal = enr.sDcVal;
            entite.DevPos = enr.iDevPos;
            entite.DevLg = enr.iDevLg;
            entite.Tri = enr.bTri;
            entite.FormatDate = enr.sFormatDate;
            entite.LetPos = enr.iLetPos;
            entite.LetLg = enr.iLetLg;
            entite.Entete = enr.iEntete;
            entite.AnneeEchPos = enr.iAnneeEchPos;
            entite.AnneeEchLg = enr.iAnneeEchLg;
            entite.MoisEchPos = enr.iMoisEchPos;
            entite.MoisEchLg = enr.iMoisEchLg;
            entite.JourEchPos = enr.iJourEchPos;
            entite.JourEchLg = enr.iJourEchLg;
            entite.FormatDateEch = enr.sFormatDateEch;
            entite.CarIgnore = enr.sCarIgnore;
            entite.SepTxt = enr.sSepTxt;
            entite.RupturePiece = enr.bRupturePiece;
            entite.Sec1Pos = enr.iSec1Pos;
            entite.Sec1Lg = enr.iSec1Lg;
            entite.Sec2Pos = enr.iSec2Pos;
            entite.Sec2Lg = enr.iSec2Lg;
            entite.Sec3Pos = enr.iSec3Pos;
            entite.Sec3Lg = enr.iSec3Lg;
            entite.LibAnaPos = enr.iLibAnaPos;
            entite.LibAnaLg = enr.iLibAnaLg;
            entite.LibCptPos = enr.iLibCptPos;
            entite.LibCptLg = enr.iLibCptLg;
            entite.AuxClpos = enr.iAuxClpos;
            entite.AuxCllg = enr.iAuxCllg;
            entite.AuxCliRadical = enr.sAuxCliRadical;
            entite.AuxFourPos = enr.iAuxFourPos;
            entite.AuxFourLg = enr.iAuxFourLg;
            entite.AuxFourRadical = enr.sAuxFourRadical;
            entite.UnitePos = enr.iUnitePos;
            entite.UniteLg = enr.iUniteLg;
            entite.QuPos = enr.iQuPos;
            entite.QuLg = enr.iQuLg;
            entite.RgltPos = enr.iRgltPos;
            entite.RgltLg = enr.iRgltLg;
            entite.RgltTypes = enr.sRgltTypes;
        }

        /// <summary>
        /// Picks the target record from the Id. Id 0 gives a new record. Id 12 looks up record 12
        /// and throws if it is absent. A negative Id is looked up too, and if nothing is found it
        /// falls back to a new record instead of throwing. A null entity returns null.
        /// </summary>
        public BRIDATOEnrInterface_ecriture EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture entite)
        {
            if (entite == null) return null;
            // Reusing the looked-up record means the copied values are applied to the existing
            // row, so the save updates that row instead of inserting a new one.
            BRIDATOEnrInterface_ecriture enr = entite.Id == 0 ? new BRIDATOEnrInterface_ecriture() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0)
                    throw new Exception(String.Format("Impossible de trouver de InterfaceEcriture avec l'id : {0}", entite.Id));
                enr = new BRIDATOEnrInterface_ecriture();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Loads all rows of the table in one go before the loop, so the per-entity lookups by Id
        /// in the single-entity overload can be served from what is already loaded. Null entities
        /// are skipped, so the result can be shorter than the input and its positions need not
        /// match the input.
        /// </summary>
        public BRIDATOEnrInterface_ecriture[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture> entites)
        {
            // on se met toujours avec toutes les lignes de la table en mémoire dans la foulée
            recupAll();
            List<BRIDATOEnrInterface_ecriture> retour = new List<BRIDATOEnrInterface_ecriture>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture entite in entites)
                if (entite != null) retour.Add(EntiteToEnr(entite));
            return retour.ToArray();
        }

        /// <summary>
        /// Always builds a new entity, so changes made to it do not reach the record until it is
        /// converted and saved again.
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture EnrToEntite(BRIDATOEnrInterface_ecriture enr)
        {
            if (enr == null) return null;
            BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture entite = new BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Unlike the batch EntiteToEnr, null records are kept as null entries, so output index i
        /// always matches input index i.
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture[] EnrsToEntites(IEnumerable<BRIDATOEnrInterface_ecriture> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture> retour = new List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture>();
            foreach (BRIDATOEnrInterface_ecriture enr in enrs)
                retour.Add(enr == null ? null : EnrToEntite(enr));
            return retour.ToArray();
        }
        #endregion

        #region Sauvegarde
        /// <summary>
        /// sauvegarde l'entite en entrée
        /// </summary>
        /// <param name="entite">l'entité à sauvegarder</param>
        /// <returns>l'entité mis à jour</returns>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture entite)
        {
            // A null entity is rejected here because EntiteToEnr would return null instead of a
            // record to save.
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Entity to record, base save, then back to a new entity, so the caller gets the
            // values as they stand after the save rather than its own object.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// sauvegarde les entites en entrée
        /// </summary>
        /// <param name="entites">les entités à sauvegarder</param>
        /// <returns>les entités mises à jour</returns>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture> entites)
        {
            // Null entities were already dropped by EntiteToEnr, so the returned array lines up
            // with the non-null inputs only.
            BRIDATOEnrInterface_ecriture[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        #endregion

        #region Selection (+mise en mémoire de TOUTES les lignes de la table)
        /// <summary>
        /// Permet de récupérer une entite à partir de la base de données ou
        /// du cache de cette table si l'entité a déjà été récupérée
        /// </summary>
        /// <param name="clePrimaire">la clé de l'enregistrement à récupérer dans la base de données</param>
        /// <returns></returns>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture SelectUneEntite(object clePrimaire)
        {
            // Returns null when the lookup yields no record, because EnrToEntite maps null to
            // null.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        #endregion

        #region DeleteEnregistrement(s)
        /// <summary>
        /// Passes straight through to the base delete for an already loaded record.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrInterface_ecriture enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Only non-Int32 keys are preloaded here. A call with a value whose static type is int
        /// goes to the Int32 overload below, so this overload sees an Int32 only when the key is
        /// boxed as object, and in that case it skips the preload.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // chargement de l'enregistrement dans le cache avant suppression
            if (!(clePrimaire is Int32))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Runs a select with the same condition before the delete, so the affected records are
        /// loaded first, as the existing comment says.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            // chargement en amont dans le cache des enregistrements concernés
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrInterface_ecriture[] enregistrements)
        {
            // A null or empty array counts as success without calling the base class.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite must not be null, since its Id is read directly. The call resolves to the Int32
        /// overload and therefore to the condition-based delete.
        /// </summary>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture entite)
        {
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>
        /// Builds a condition of the form "(column=id)", with the column name supplied by
        /// ChampPourRequete for the iId member. For example, id 42 gives "(column=42)".
        /// DeleteEnregistrements(string) then preloads the matching rows and deletes them.
        /// </summary>
        public bool DeleteEnregistrement(Int32 id)
        {
            // suppression des enregistrement correspondant à la condition
            return DeleteEnregistrements(String.Format("({0}={1})",
                Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrInterface_ecriture), "iId"),
                    id));
        }
        #endregion

    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary> 
    /// Classe de table BRIDATO_BANQUE_PARAM
    /// </summary> 
    public class BRIDATOTableBridato_banque_param : BRIDATOTable<BRIDATOEnrBridato_banque_param>
    {
        /// <summary>
        /// Same pair of constructors as the line table. A call with one argument picks this one,
        /// with archive mode off.
        /// </summary>
        public BRIDATOTableBridato_banque_param(BRIDATOBddCnx bddcnx):base(bddcnx, false)
        {
        }

        /// <summary>
        /// This constructor is only chosen when the archive flag is passed explicitly.
        /// </summary>
        public BRIDATOTableBridato_banque_param(BRIDATOBddCnx bddcnx, bool barchive = false):base(bddcnx,barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBridato_banque_param);
        }

        #region Convertion Entite <-> Enregistrement

        /// <summary>
        /// This builds fresh entity copies from the loaded records on every read. Changes made to
        /// them are not saved unless they are passed back in for saving.
        /// </summary>
        public BridatoBanqueParam[] Entites { get { return EnrsToEntites(enregistrements); } }

        #region Copie Entite <-> Enregistrement
        /// <summary>
        /// This copies every mapped field onto the record through its setters, so only real value
        /// changes are logged. Fields added to the entity must be added here and in the reverse
        /// copy.
        /// </summary>
        void CopieEntiteToEnr(BridatoBanqueParam entite, ref BRIDATOEnrBridato_banque_param enr)
        {
            enr.iId = entite.Id;
            enr.sLib = entite.Lib;
            enr.rMt = entite.Mt;
            enr.sDr = entite.Dr;
            enr.sCpt = entite.Cpt;
            enr.iJourMin = entite.JourMin;
            enr.iJourMax = entite.JourMax;
            enr.rTolerance = entite.Tolerance;
            enr.sLibEcr = entite.LibEcr;
            enr.sBridatoCodeOpe = entite.BridatoCodeOpe;
            enr.iRegCode = entite.RegCode;
            enr.sRegParam = entite.RegParam;
            enr.sJnl = entite.Jnl;
        }
        static void CopieEnrToEntite(BRIDATOEnrBridato_banque_param enr, ref BridatoBanqueParam entite)
        {
            entite.Id = enr.iId;
            entite.Lib = enr.sLib;
            entite.Mt = enr.rMt;
            entite.Dr = enr.sDr;
            entite.Cpt = enr.sCpt;
            entite.JourMin = enr.iJourMin;
            entite.JourMax = enr.iJourMax;
            entite.Tolerance = enr.rTolerance;
            entite.LibEcr = enr.sLibEcr;
            entite.BridatoCodeOpe = enr.sBridatoCodeOpe;
            entite.RegCode = enr.iRegCode;
            entite.RegParam = enr.sRegParam;
            entite.Jnl = enr.sJnl;
        }
        #endregion // Copie Entite <-> Enregistrement

        #region EntiteToEnr
        /// <summary>
        /// Permet de transformer une entite BridatoBanqueParam en enregistrement BRIDATOEnrBridato_banque_param
        /// </summary>
        /// <param name="entite">L'entité à transformer</param>
        /// <returns>L'enregistrement créé à partir de l'entité</returns>
        public BRIDATOEnrBridato_banque_param EntiteToEnr(BridatoBanqueParam entite)
        {
            if (entite == null)
                return null;

            // Id 0 means a new row. A non-zero id reloads the stored row, so that changes are
            // logged against its current values.
            BRIDATOEnrBridato_banque_param enr = entite.Id == 0 ? new BRIDATOEnrBridato_banque_param() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // A positive id that is missing from the table throws instead of being inserted as
                // a new row. A negative id is treated as new.
                if(entite.Id > 0) throw new Exception($"Impossible de trouver de BridatoBanqueParam avec l'id : {entite.Id}");
                enr = new BRIDATOEnrBridato_banque_param();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }


        /// <summary>
        /// Permet de transformer une liste d'entite BridatoBanqueParam en un tableau d'enregistrement BRIDATOEnrBridato_banque_param
        /// </summary>
        /// <param name="entites">La liste à transformer</param>
        ///  <returns>Le tableau créé à partir des entités</returns>
        public BRIDATOEnrBridato_banque_param[] EntiteToEnr(IEnumerable<BridatoBanqueParam> entites)
        {
            // All rows are loaded before the loop, even when the input is empty.
            recupAll();
            List<BRIDATOEnrBridato_banque_param> listeEnregistrement = new List<BRIDATOEnrBridato_banque_param>();
            foreach (BridatoBanqueParam entite in entites)
            {
                // Null entities are skipped, so the record array may be shorter than the input.
                if (entite == null)
                    continue;
                listeEnregistrement.Add(EntiteToEnr(entite));
            }

            return listeEnregistrement.ToArray();
        }
        #endregion // EntiteToEnr

        #region EnrToEntite
        /// <summary>
        /// Permet de transformer un enregistrement BRIDATOEnrBridato_banque_param en entite BridatoBanqueParam
        /// </summary>
        /// <param name="enr">Enregistrement à transformer</param>
        /// <returns>L'entité créée à partir de l'enregistrement</returns>
        public static BridatoBanqueParam EnrToEntite(BRIDATOEnrBridato_banque_param enr)
        {
            if (enr == null)
                return null;

            BridatoBanqueParam entite = new BridatoBanqueParam();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Permet de transformer un tableau d'enregistrement BRIDATOEnrBridato_banque_param en liste d'entité BridatoBanqueParam
        /// </summary>
        /// <param name="enrs">Tableau à transformer</param>
        /// <returns>La liste des entités créées à partir des enregistrements</returns>
        public static BridatoBanqueParam[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque_param> enrs)
        {
            List<BridatoBanqueParam> listeEntites = new List<BridatoBanqueParam>();
            foreach (BRIDATOEnrBridato_banque_param enr in enrs)
            {
                // Null records stay as null entries, which keeps the output aligned with the
                // input.
                var entite = enr == null ? null : new BridatoBanqueParam();
                if (enr != null)
                    CopieEnrToEntite(enr, ref entite);
                listeEntites.Add(entite);
            }

            return listeEntites.ToArray();
        }
        #endregion // EnrToEntite


        #endregion // Convertion Entite <-> Enregistrement

        #region Sauvegarde

        /// <summary>
        /// Permet de sauvegarder une entité BridatoBanqueParam
        /// </summary>
        /// <param name="entite">L'entité à sauvegarder</param>
        /// <returns>Entite sauvegardée</returns>
        public BridatoBanqueParam SauvegardeEnregistrement(BridatoBanqueParam entite)
        {
            // A null entity would convert to a null record, so it is refused before any save.
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The entity is rebuilt from the saved record, so the caller sees the stored values
            // and the key.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Permet de sauvegarder une liste d'entité BridatoBanqueParam
        /// </summary>
        /// <param name="entites">Les entités à sauvegarder</param>
        /// <returns>Listes des entités sauvegardées</returns>
        public BridatoBanqueParam[] SauvegardeEnregistrements(IEnumerable<BridatoBanqueParam> entites)
        {
            var enrs = EntiteToEnr(entites);

            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        #endregion

        #region Select

        /// <summary>
        /// Permet de sélectionner une entité depuis la base de donnée en précisant l'identifiant de l'enregistrement
        /// </summary>
        /// <param name="clePrimaire">Identifiant de l'enregistrement</param>
        /// <returns>Entite correspondant à l'identifiant ou null si aucun enregistrement n' a été trouvé.</returns>
        public BridatoBanqueParam SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #endregion

        #region Delete
        public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque_param enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Permet de supprimer l'enregistrement en précisant la clé primaire
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement</param>
        /// <returns>vrai si réussi ou l'enregistrement n'existait pas, faux en cas d'échec</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Only keys that are not ints are selected before the base delete.
            if(!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Permet de supprimer les enregistrements en fonction d'une condition
        /// </summary>
        /// <param name="condition">Condition sur laquelle les enregistrements seront supprimés</param>
        /// <returns>vrai si réussi, faux en cas d'échec</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Rows matching the condition are selected before the delete runs.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Permet de supprimer les enregistrements en fournissant un tableau d'enregistrements
        /// </summary>
        /// <param name="enregistrements">Tableau d'enregistrements à supprimer</param>
        /// <returns>vrai si réussi, faux en cas d'échec</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque_param[] enregistrements)
        {
            // A null or empty array is treated as a successful delete and the base delete is never
            // called.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }
        #endregion // Delete

        #region Methodes via enregistrement

        /// <summary>
        /// Permet de supprimer un enregistrement BRIDATOEnrBridato_banque_param
        /// </summary>
        /// <param name="entite">L'entite à supprimer</param>
        /// <returns>true si la suppression est réussie</returns>
        public bool DeleteEnregistrement(BridatoBanqueParam entite)
        {
            // The entity must not be null. Its Id is passed to the int overload.
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>
        /// Permet de supprimer un enregistrement BRIDATOEnrBridato_banque_param
        /// </summary>
        /// <param name="id">L'identifiant de l'enregistrement à supprimer</param>
        /// <returns>true si la suppression est réussie</returns>
        public bool DeleteEnregistrement(int id)
        {
            // The condition is built as "(<iId column>=id)" and goes through the condition delete,
            // which selects the rows first.
            return DeleteEnregistrements($"({BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBridato_banque_param), "iId")}={id})");
        }
        #endregion // Methodes via entite
    }
}

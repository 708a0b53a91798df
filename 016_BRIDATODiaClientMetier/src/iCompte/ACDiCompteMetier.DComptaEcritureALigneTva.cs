/*
 * Gives access to the accounting dossier's tables through thin methods that each forward to one
 * table object reached via this.ContexteD_Compta, such as TableEcriture, TableJournal or
 * TableLigneEcriture. No method adds logic of its own. Reads return the table's entity or array,
 * saves return the table's result for the passed entity, and deletes return the table's bool.
 * ContexteD_Compta is the only state these methods share, so each acts on whatever context that
 * property yields at call time. Listing methods call recupAll before reading Entites, while
 * filtered reads and deletes go straight to a dedicated Select or Delete method of the table.
 * Deletes are private, so only members of this partial class can remove rows, while reads and
 * saves are public.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier  : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        #region METHODES de la classe Ecriture
        /// <summary>
        /// Passes the entity unchanged to TableEcriture.SauvegardeEnregistrement and returns that
        /// call's result. Callers should keep the returned Ecriture rather than assume the one they
        /// passed reflects the saved state, since that depends on the table.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture SauverEcriture(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture entite)
        {
            return this.ContexteD_Compta.TableEcriture.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private, so deleting one Ecriture by its int key is reachable only from members of
        /// ACDiCompteMetier. The bool comes straight from DeleteEnregistrement, with no check or
        /// exception handling added here.
        /// </summary>
        private bool SupprimerEcriture(int id)
        {
            return this.ContexteD_Compta.TableEcriture.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Removes Ecriture rows by their string journal code link, unlike the int key used by
        /// SupprimerEcriture. The single bool reports the table's outcome for the whole set, so
        /// callers cannot learn from it how many rows went.
        /// </summary>
        private bool SupprimerEcrituresParJnlCode(string lieId)
        {
            return this.ContexteD_Compta.TableEcriture.DeleteParJnlCode(lieId);
        }

        #endregion
        #region METHODES de la classe EcritureType
        /// <summary>
        /// EcritureType is keyed by a string, so callers pass the code itself. For a code with no
        /// row, the result is whatever SelectUneEntite gives for a miss, passed through unchanged.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EcritureType RecupEcritureType(string id)
        {
            return this.ContexteD_Compta.TableEcritureType.SelectUneEntite(id);
        }

        /// <summary>
        /// A two-step read: the table is first loaded, then its Entites array is returned from the
        /// same table object.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EcritureType[] RecupEcritureTypes()
        {
            // Must run before Entites is read, because the method relies on this load to fill the
            // array it hands back. Swapping the two lines would read Entites before the load.
            this.ContexteD_Compta.TableEcritureType.recupAll();
            return this.ContexteD_Compta.TableEcritureType.Entites;
        }

        /// <summary>
        /// Forwards to TableEcritureType.SauvegardeEnregistrement and returns its result, like
        /// every Sauver method here.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EcritureType SauverEcritureType(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EcritureType entite)
        {
            return this.ContexteD_Compta.TableEcritureType.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Deletes by the same string code that RecupEcritureType reads with. It is private, so
        /// outside callers can read and save EcritureType rows but not remove them.
        /// </summary>
        private bool SupprimerEcritureType(string id)
        {
            return this.ContexteD_Compta.TableEcritureType.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe EncTva
        /// <summary>
        /// EncTva uses an int key, unlike the string key of EcritureType, so the two lookups are
        /// not interchangeable.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EncTva RecupEncTva(int id)
        {
            return this.ContexteD_Compta.TableEncTva.SelectUneEntite(id);
        }

        /// <summary>
        /// Loads the whole EncTva table, then returns its Entites.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EncTva[] RecupEncTvas()
        {
            // The load must come first so that the Entites read on the next line reflects it.
            this.ContexteD_Compta.TableEncTva.recupAll();
            return this.ContexteD_Compta.TableEncTva.Entites;
        }

        /// <summary>
        /// Selects EncTva rows along their string TVA code link. An unknown code yields whatever
        /// SelectEntitesParTvaCode returns for no match.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EncTva[] RecupEncTvasParTvaCode(string lieId)
        {
            return this.ContexteD_Compta.TableEncTva.SelectEntitesParTvaCode(lieId);
        }

        /// <summary>
        /// Selects along the int CtCode link instead. This filter and the TVA code filter are
        /// separate table queries and are never combined here. For example, lieId 7 becomes
        /// SelectEntitesParCtCode(7).
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EncTva[] RecupEncTvasParCtCode(int lieId)
        {
            return this.ContexteD_Compta.TableEncTva.SelectEntitesParCtCode(lieId);
        }

        /// <summary>
        /// The returned EncTva is the table's result, not necessarily the argument.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EncTva SauverEncTva(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.EncTva entite)
        {
            return this.ContexteD_Compta.TableEncTva.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Single-row delete by int key, reporting the table's bool.
        /// </summary>
        private bool SupprimerEncTva(int id)
        {
            return this.ContexteD_Compta.TableEncTva.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Set delete keyed by the string TVA code, the same link RecupEncTvasParTvaCode reads.
        /// </summary>
        private bool SupprimerEncTvasParTvaCode(string lieId)
        {
            return this.ContexteD_Compta.TableEncTva.DeleteParTvaCode(lieId);
        }

        /// <summary>
        /// Set delete keyed by the int CtCode link. Which rows match is decided entirely by
        /// DeleteParCtCode.
        /// </summary>
        private bool SupprimerEncTvasParCtCode(int lieId)
        {
            return this.ContexteD_Compta.TableEncTva.DeleteParCtCode(lieId);
        }

        #endregion
        #region METHODES de la classe ExtraComptable
        /// <summary>
        /// Looks up one ExtraComptable by int key through SelectUneEntite.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable RecupExtraComptable(int id)
        {
            return this.ContexteD_Compta.TableExtraComptable.SelectUneEntite(id);
        }

        /// <summary>
        /// Same load-then-read pattern as the other list methods, on TableExtraComptable.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable[] RecupExtraComptables()
        {
            // Fills the table before Entites is returned on the next line.
            this.ContexteD_Compta.TableExtraComptable.recupAll();
            return this.ContexteD_Compta.TableExtraComptable.Entites;
        }

        /// <summary>
        /// Hands the entity to SauvegardeEnregistrement and returns that call's result.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable SauverExtraComptable(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ExtraComptable entite)
        {
            return this.ContexteD_Compta.TableExtraComptable.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete, so only this class can remove ExtraComptable rows.
        /// </summary>
        private bool SupprimerExtraComptable(int id)
        {
            return this.ContexteD_Compta.TableExtraComptable.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe Fonction
        /// <summary>
        /// Fonction is keyed by a string code, like EcritureType, Interface and Journal.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction RecupFonction(string id)
        {
            return this.ContexteD_Compta.TableFonction.SelectUneEntite(id);
        }

        /// <summary>
        /// Loads TableFonction, then returns its Entites.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction[] RecupFonctions()
        {
            // This call has to precede the Entites read for the returned array to reflect the
            // load.
            this.ContexteD_Compta.TableFonction.recupAll();
            return this.ContexteD_Compta.TableFonction.Entites;
        }

        /// <summary>
        /// Returns the table's result of saving the given Fonction.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction SauverFonction(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Fonction entite)
        {
            return this.ContexteD_Compta.TableFonction.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private delete by the string key used by RecupFonction.
        /// </summary>
        private bool SupprimerFonction(string id)
        {
            return this.ContexteD_Compta.TableFonction.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe HistoAnalytique
        /// <summary>
        /// Int-keyed lookup of one HistoAnalytique.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoAnalytique RecupHistoAnalytique(int id)
        {
            return this.ContexteD_Compta.TableHistoAnalytique.SelectUneEntite(id);
        }

        /// <summary>
        /// Load-then-read listing of every HistoAnalytique held by the table.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoAnalytique[] RecupHistoAnalytiques()
        {
            // Runs before Entites is read so the array comes from this load.
            this.ContexteD_Compta.TableHistoAnalytique.recupAll();
            return this.ContexteD_Compta.TableHistoAnalytique.Entites;
        }

        /// <summary>
        /// Filters HistoAnalytique rows by their int HleCode link and returns the table's array as
        /// is.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoAnalytique[] RecupHistoAnalytiquesParHleCode(int lieId)
        {
            return this.ContexteD_Compta.TableHistoAnalytique.SelectEntitesParHleCode(lieId);
        }

        /// <summary>
        /// Forwards the entity to SauvegardeEnregistrement and returns its result.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoAnalytique SauverHistoAnalytique(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoAnalytique entite)
        {
            return this.ContexteD_Compta.TableHistoAnalytique.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerHistoAnalytique(int id)
        {
            return this.ContexteD_Compta.TableHistoAnalytique.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Removes every HistoAnalytique the table matches on the HleCode link. For example, lieId
        /// 12 runs DeleteParHleCode(12) and returns its bool unchanged.
        /// </summary>
        private bool SupprimerHistoAnalytiquesParHleCode(int lieId)
        {
            return this.ContexteD_Compta.TableHistoAnalytique.DeleteParHleCode(lieId);
        }

        #endregion
        #region METHODES de la classe HistoEcriture
        /// <summary>
        /// Int-keyed lookup of one HistoEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoEcriture RecupHistoEcriture(int id)
        {
            return this.ContexteD_Compta.TableHistoEcriture.SelectUneEntite(id);
        }

        /// <summary>
        /// Lists HistoEcriture rows by loading the table first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoEcriture[] RecupHistoEcritures()
        {
            // The load precedes the Entites read, which depends on it.
            this.ContexteD_Compta.TableHistoEcriture.recupAll();
            return this.ContexteD_Compta.TableHistoEcriture.Entites;
        }

        /// <summary>
        /// Filters HistoEcriture rows by the string journal code, the same link
        /// SupprimerEcrituresParJnlCode uses on the Ecriture table. This read and that delete touch
        /// different tables.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoEcriture[] RecupHistoEcrituresParJnlCode(string lieId)
        {
            return this.ContexteD_Compta.TableHistoEcriture.SelectEntitesParJnlCode(lieId);
        }

        /// <summary>
        /// Returns the table's result of saving the HistoEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoEcriture SauverHistoEcriture(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoEcriture entite)
        {
            return this.ContexteD_Compta.TableHistoEcriture.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete of a HistoEcriture.
        /// </summary>
        private bool SupprimerHistoEcriture(int id)
        {
            return this.ContexteD_Compta.TableHistoEcriture.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Deletes HistoEcriture rows by journal code. It does not touch Ecriture rows, which have
        /// their own delete by the same code.
        /// </summary>
        private bool SupprimerHistoEcrituresParJnlCode(string lieId)
        {
            return this.ContexteD_Compta.TableHistoEcriture.DeleteParJnlCode(lieId);
        }

        #endregion
        #region METHODES de la classe HistoLigneEcriture
        /// <summary>
        /// Int-keyed lookup of one HistoLigneEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture RecupHistoLigneEcriture(int id)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.SelectUneEntite(id);
        }

        /// <summary>
        /// Load-then-read listing of HistoLigneEcriture rows.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture[] RecupHistoLigneEcritures()
        {
            // Fills the table before its Entites is returned.
            this.ContexteD_Compta.TableHistoLigneEcriture.recupAll();
            return this.ContexteD_Compta.TableHistoLigneEcriture.Entites;
        }

        /// <summary>
        /// Filters by the int HeCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture[] RecupHistoLigneEcrituresParHeCode(int lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.SelectEntitesParHeCode(lieId);
        }

        /// <summary>
        /// Filters by the string CptCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture[] RecupHistoLigneEcrituresParCptCode(string lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.SelectEntitesParCptCode(lieId);
        }

        /// <summary>
        /// Filters by the string TVA code link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture[] RecupHistoLigneEcrituresParTvaCode(string lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.SelectEntitesParTvaCode(lieId);
        }

        /// <summary>
        /// Filters by the int RbqCode link. Each filter here issues its own table query, and none
        /// narrows the result of another.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture[] RecupHistoLigneEcrituresParRbqCode(int lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.SelectEntitesParRbqCode(lieId);
        }

        /// <summary>
        /// Filters by the string UnCode link, the last of the five links HistoLigneEcriture is read
        /// along.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture[] RecupHistoLigneEcrituresParUnCode(string lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.SelectEntitesParUnCode(lieId);
        }

        /// <summary>
        /// Returns the table's result of saving the HistoLigneEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture SauverHistoLigneEcriture(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.HistoLigneEcriture entite)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerHistoLigneEcriture(int id)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Set delete along the int HeCode link.
        /// </summary>
        private bool SupprimerHistoLigneEcrituresParHeCode(int lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.DeleteParHeCode(lieId);
        }

        /// <summary>
        /// Set delete along the string CptCode link.
        /// </summary>
        private bool SupprimerHistoLigneEcrituresParCptCode(string lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.DeleteParCptCode(lieId);
        }

        /// <summary>
        /// Set delete along the string TVA code link.
        /// </summary>
        private bool SupprimerHistoLigneEcrituresParTvaCode(string lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.DeleteParTvaCode(lieId);
        }

        /// <summary>
        /// Set delete along the int RbqCode link.
        /// </summary>
        private bool SupprimerHistoLigneEcrituresParRbqCode(int lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.DeleteParRbqCode(lieId);
        }

        /// <summary>
        /// Set delete along the string UnCode link. Like the other set deletes, it returns one bool
        /// for the whole operation.
        /// </summary>
        private bool SupprimerHistoLigneEcrituresParUnCode(string lieId)
        {
            return this.ContexteD_Compta.TableHistoLigneEcriture.DeleteParUnCode(lieId);
        }

        #endregion
        #region METHODES de la classe InfosFenetre
        /// <summary>
        /// Int-keyed lookup of one InfosFenetre.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosFenetre RecupInfosFenetre(int id)
        {
            return this.ContexteD_Compta.TableInfosFenetre.SelectUneEntite(id);
        }

        /// <summary>
        /// Listing of InfosFenetre rows via the load-then-read pattern.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosFenetre[] RecupInfosFenetres()
        {
            // The load must come before the Entites read.
            this.ContexteD_Compta.TableInfosFenetre.recupAll();
            return this.ContexteD_Compta.TableInfosFenetre.Entites;
        }

        /// <summary>
        /// Returns the table's result of saving the InfosFenetre.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosFenetre SauverInfosFenetre(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosFenetre entite)
        {
            return this.ContexteD_Compta.TableInfosFenetre.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete of an InfosFenetre.
        /// </summary>
        private bool SupprimerInfosFenetre(int id)
        {
            return this.ContexteD_Compta.TableInfosFenetre.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe InfosModele
        /// <summary>
        /// Int-keyed lookup of one InfosModele.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosModele RecupInfosModele(int id)
        {
            return this.ContexteD_Compta.TableInfosModele.SelectUneEntite(id);
        }

        /// <summary>
        /// Listing of InfosModele rows, loaded first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosModele[] RecupInfosModeles()
        {
            // Populates the table so Entites reflects this load.
            this.ContexteD_Compta.TableInfosModele.recupAll();
            return this.ContexteD_Compta.TableInfosModele.Entites;
        }

        /// <summary>
        /// Filters InfosModele rows by the int ModCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosModele[] RecupInfosModelesParModCode(int lieId)
        {
            return this.ContexteD_Compta.TableInfosModele.SelectEntitesParModCode(lieId);
        }

        /// <summary>
        /// Returns the table's result of saving the InfosModele.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosModele SauverInfosModele(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InfosModele entite)
        {
            return this.ContexteD_Compta.TableInfosModele.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerInfosModele(int id)
        {
            return this.ContexteD_Compta.TableInfosModele.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Deletes InfosModele rows sharing a ModCode, the same link RecupInfosModelesParModCode
        /// reads.
        /// </summary>
        private bool SupprimerInfosModelesParModCode(int lieId)
        {
            return this.ContexteD_Compta.TableInfosModele.DeleteParModCode(lieId);
        }

        #endregion
        #region METHODES de la classe Interface
        /// <summary>
        /// Interface is keyed by a string code.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Interface RecupInterface(string id)
        {
            return this.ContexteD_Compta.TableInterface.SelectUneEntite(id);
        }

        /// <summary>
        /// Loads TableInterface, then returns its Entites.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Interface[] RecupInterfaces()
        {
            // Must run first for the returned array to reflect the load.
            this.ContexteD_Compta.TableInterface.recupAll();
            return this.ContexteD_Compta.TableInterface.Entites;
        }

        /// <summary>
        /// Returns the table's result of saving the Interface.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Interface SauverInterface(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Interface entite)
        {
            return this.ContexteD_Compta.TableInterface.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private delete by the string key used by RecupInterface.
        /// </summary>
        private bool SupprimerInterface(string id)
        {
            return this.ContexteD_Compta.TableInterface.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe InterfaceBalance
        /// <summary>
        /// InterfaceBalance is keyed by an int, unlike Interface's string key.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance RecupInterfaceBalance(int id)
        {
            return this.ContexteD_Compta.TableInterfaceBalance.SelectUneEntite(id);
        }

        /// <summary>
        /// Load-then-read listing of InterfaceBalance rows.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance[] RecupInterfaceBalances()
        {
            // Precedes the Entites read on the next line.
            this.ContexteD_Compta.TableInterfaceBalance.recupAll();
            return this.ContexteD_Compta.TableInterfaceBalance.Entites;
        }

        /// <summary>
        /// Returns the table's result of saving the InfosBalance entity passed in.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance SauverInterfaceBalance(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceBalance entite)
        {
            return this.ContexteD_Compta.TableInterfaceBalance.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerInterfaceBalance(int id)
        {
            return this.ContexteD_Compta.TableInterfaceBalance.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe InterfaceEcriture
        /// <summary>
        /// Int-keyed lookup of one InterfaceEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceEcriture RecupInterfaceEcriture(int id)
        {
            return this.ContexteD_Compta.TableInterfaceEcriture.SelectUneEntite(id);
        }

        /// <summary>
        /// Listing of InterfaceEcriture rows, loaded first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceEcriture[] RecupInterfaceEcritures()
        {
            // The load has to happen before Entites is read.
            this.ContexteD_Compta.TableInterfaceEcriture.recupAll();
            return this.ContexteD_Compta.TableInterfaceEcriture.Entites;
        }

        /// <summary>
        /// Returns the table's result of saving the InterfaceEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceEcriture SauverInterfaceEcriture(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.InterfaceEcriture entite)
        {
            return this.ContexteD_Compta.TableInterfaceEcriture.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete of an InterfaceEcriture.
        /// </summary>
        private bool SupprimerInterfaceEcriture(int id)
        {
            return this.ContexteD_Compta.TableInterfaceEcriture.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe Journal
        /// <summary>
        /// Journal is keyed by a string code, the kind of value the JnlCode filters elsewhere take.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal RecupJournal(string id)
        {
            return this.ContexteD_Compta.TableJournal.SelectUneEntite(id);
        }

        /// <summary>
        /// Loads TableJournal, then returns its Entites.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal[] RecupJournals()
        {
            // Fills the table before Entites is returned.
            this.ContexteD_Compta.TableJournal.recupAll();
            return this.ContexteD_Compta.TableJournal.Entites;
        }

        /// <summary>
        /// Returns the table's result of saving the Journal.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal SauverJournal(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal entite)
        {
            return this.ContexteD_Compta.TableJournal.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private delete of one Journal by string key. It does not call the JnlCode deletes on
        /// Ecriture or HistoEcriture, so linked rows stay unless those are called separately.
        /// </summary>
        private bool SupprimerJournal(string id)
        {
            return this.ContexteD_Compta.TableJournal.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe Lettre
        /// <summary>
        /// Int-keyed lookup of one Lettre.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre RecupLettre(int id)
        {
            return this.ContexteD_Compta.TableLettre.SelectUneEntite(id);
        }

        /// <summary>
        /// Load-then-read listing of Lettre rows.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre[] RecupLettres()
        {
            // The load precedes the Entites read.
            this.ContexteD_Compta.TableLettre.recupAll();
            return this.ContexteD_Compta.TableLettre.Entites;
        }

        /// <summary>
        /// Returns the table's result of saving the Lettre.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre SauverLettre(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Lettre entite)
        {
            return this.ContexteD_Compta.TableLettre.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete of a Lettre.
        /// </summary>
        private bool SupprimerLettre(int id)
        {
            return this.ContexteD_Compta.TableLettre.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe LibelleAbrege
        /// <summary>
        /// Int-keyed lookup of one LibelleAbrege.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege RecupLibelleAbrege(int id)
        {
            return this.ContexteD_Compta.TableLibelleAbrege.SelectUneEntite(id);
        }

        /// <summary>
        /// Listing of LibelleAbrege rows, loaded first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege[] RecupLibelleAbreges()
        {
            // Must run before Entites is read.
            this.ContexteD_Compta.TableLibelleAbrege.recupAll();
            return this.ContexteD_Compta.TableLibelleAbrege.Entites;
        }

        /// <summary>
        /// Returns the table's result of saving the LibelleAbrege.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege SauverLibelleAbrege(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LibelleAbrege entite)
        {
            return this.ContexteD_Compta.TableLibelleAbrege.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerLibelleAbrege(int id)
        {
            return this.ContexteD_Compta.TableLibelleAbrege.DeleteEnregistrement(id);
        }

        #endregion
        #region METHODES de la classe LigneBordereau
        /// <summary>
        /// Int-keyed lookup of one LigneBordereau.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau RecupLigneBordereau(int id)
        {
            return this.ContexteD_Compta.TableLigneBordereau.SelectUneEntite(id);
        }

        /// <summary>
        /// Load-then-read listing of LigneBordereau rows.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] RecupLigneBordereaus()
        {
            // Fills the table so the next line returns loaded data.
            this.ContexteD_Compta.TableLigneBordereau.recupAll();
            return this.ContexteD_Compta.TableLigneBordereau.Entites;
        }

        /// <summary>
        /// Filters by the int BorCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] RecupLigneBordereausParBorCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneBordereau.SelectEntitesParBorCode(lieId);
        }

        /// <summary>
        /// Filters by the string CptCode link, a separate query from the BorCode filter.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau[] RecupLigneBordereausParCptCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneBordereau.SelectEntitesParCptCode(lieId);
        }

        /// <summary>
        /// Returns the table's result of saving the LigneBordereau.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau SauverLigneBordereau(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneBordereau entite)
        {
            return this.ContexteD_Compta.TableLigneBordereau.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerLigneBordereau(int id)
        {
            return this.ContexteD_Compta.TableLigneBordereau.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Set delete along the int BorCode link.
        /// </summary>
        private bool SupprimerLigneBordereausParBorCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneBordereau.DeleteParBorCode(lieId);
        }

        /// <summary>
        /// Set delete along the string CptCode link.
        /// </summary>
        private bool SupprimerLigneBordereausParCptCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneBordereau.DeleteParCptCode(lieId);
        }

        #endregion
        #region METHODES de la classe LigneCerfaTva
        /// <summary>
        /// Int-keyed lookup of one LigneCerfaTva.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva RecupLigneCerfaTva(int id)
        {
            return this.ContexteD_Compta.TableLigneCerfaTva.SelectUneEntite(id);
        }

        /// <summary>
        /// Listing of LigneCerfaTva rows, loaded first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva[] RecupLigneCerfaTvas()
        {
            // The load precedes the Entites read.
            this.ContexteD_Compta.TableLigneCerfaTva.recupAll();
            return this.ContexteD_Compta.TableLigneCerfaTva.Entites;
        }

        /// <summary>
        /// Filters by the int CtCode link, the same kind of link EncTva is filtered on, though here
        /// it queries TableLigneCerfaTva.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva[] RecupLigneCerfaTvasParCtCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneCerfaTva.SelectEntitesParCtCode(lieId);
        }

        /// <summary>
        /// Returns the table's result of saving the LigneCerfaTva.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva SauverLigneCerfaTva(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneCerfaTva entite)
        {
            return this.ContexteD_Compta.TableLigneCerfaTva.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerLigneCerfaTva(int id)
        {
            return this.ContexteD_Compta.TableLigneCerfaTva.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Set delete along CtCode. It leaves EncTva rows with the same code untouched, since those
        /// have their own delete.
        /// </summary>
        private bool SupprimerLigneCerfaTvasParCtCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneCerfaTva.DeleteParCtCode(lieId);
        }

        #endregion
        #region METHODES de la classe LigneDividende
        /// <summary>
        /// Int-keyed lookup of one LigneDividende.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende RecupLigneDividende(int id)
        {
            return this.ContexteD_Compta.TableLigneDividende.SelectUneEntite(id);
        }

        /// <summary>
        /// Load-then-read listing of LigneDividende rows.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende[] RecupLigneDividendes()
        {
            // Must run before Entites is returned.
            this.ContexteD_Compta.TableLigneDividende.recupAll();
            return this.ContexteD_Compta.TableLigneDividende.Entites;
        }

        /// <summary>
        /// Filters by the int DivCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende[] RecupLigneDividendesParDivCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneDividende.SelectEntitesParDivCode(lieId);
        }

        /// <summary>
        /// Returns the table's result of saving the LigneDividende.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende SauverLigneDividende(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneDividende entite)
        {
            return this.ContexteD_Compta.TableLigneDividende.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerLigneDividende(int id)
        {
            return this.ContexteD_Compta.TableLigneDividende.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Set delete along the int DivCode link.
        /// </summary>
        private bool SupprimerLigneDividendesParDivCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneDividende.DeleteParDivCode(lieId);
        }

        #endregion
        #region METHODES de la classe LigneEcriture
        /// <summary>
        /// Int-keyed lookup of one LigneEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture RecupLigneEcriture(int id)
        {
            return this.ContexteD_Compta.TableLigneEcriture.SelectUneEntite(id);
        }

        /// <summary>
        /// Listing of LigneEcriture rows, loaded first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture[] RecupLigneEcritures()
        {
            // The load precedes the Entites read.
            this.ContexteD_Compta.TableLigneEcriture.recupAll();
            return this.ContexteD_Compta.TableLigneEcriture.Entites;
        }

        /// <summary>
        /// Filters by the int BqeTiers link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture[] RecupLigneEcrituresParBqeTiers(int lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.SelectEntitesParBqeTiers(lieId);
        }

        /// <summary>
        /// Filters by the int EcrCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture[] RecupLigneEcrituresParEcrCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.SelectEntitesParEcrCode(lieId);
        }

        /// <summary>
        /// Filters by the string CptCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture[] RecupLigneEcrituresParCptCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.SelectEntitesParCptCode(lieId);
        }

        /// <summary>
        /// Filters by the string TVA code link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture[] RecupLigneEcrituresParTvaCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.SelectEntitesParTvaCode(lieId);
        }

        /// <summary>
        /// Filters by the int RbqCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture[] RecupLigneEcrituresParRbqCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.SelectEntitesParRbqCode(lieId);
        }

        /// <summary>
        /// Filters by the string UnCode link. Like the other filters, it is a single table query,
        /// and the links cannot be combined through these methods.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture[] RecupLigneEcrituresParUnCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.SelectEntitesParUnCode(lieId);
        }

        /// <summary>
        /// Returns the table's result of saving the LigneEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture SauverLigneEcriture(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneEcriture entite)
        {
            return this.ContexteD_Compta.TableLigneEcriture.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerLigneEcriture(int id)
        {
            return this.ContexteD_Compta.TableLigneEcriture.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Set delete along the int BqeTiers link.
        /// </summary>
        private bool SupprimerLigneEcrituresParBqeTiers(int lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.DeleteParBqeTiers(lieId);
        }

        /// <summary>
        /// Set delete along the int EcrCode link. SupprimerEcriture does not call it, so removing
        /// an Ecriture and its lines takes two separate calls.
        /// </summary>
        private bool SupprimerLigneEcrituresParEcrCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.DeleteParEcrCode(lieId);
        }

        /// <summary>
        /// Set delete along the string CptCode link.
        /// </summary>
        private bool SupprimerLigneEcrituresParCptCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.DeleteParCptCode(lieId);
        }

        /// <summary>
        /// Set delete along the string TVA code link.
        /// </summary>
        private bool SupprimerLigneEcrituresParTvaCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.DeleteParTvaCode(lieId);
        }

        /// <summary>
        /// Set delete along the int RbqCode link.
        /// </summary>
        private bool SupprimerLigneEcrituresParRbqCode(int lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.DeleteParRbqCode(lieId);
        }

        /// <summary>
        /// Set delete along the string UnCode link, returning one bool for the whole set.
        /// </summary>
        private bool SupprimerLigneEcrituresParUnCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneEcriture.DeleteParUnCode(lieId);
        }

        #endregion
        #region METHODES de la classe LigneRepartition
        /// <summary>
        /// Int-keyed lookup of one LigneRepartition.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneRepartition RecupLigneRepartition(int id)
        {
            return this.ContexteD_Compta.TableLigneRepartition.SelectUneEntite(id);
        }

        /// <summary>
        /// Load-then-read listing of LigneRepartition rows.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneRepartition[] RecupLigneRepartitions()
        {
            // Fills the table before Entites is returned.
            this.ContexteD_Compta.TableLigneRepartition.recupAll();
            return this.ContexteD_Compta.TableLigneRepartition.Entites;
        }

        /// <summary>
        /// Filters by the string CrCode link.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneRepartition[] RecupLigneRepartitionsParCrCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneRepartition.SelectEntitesParCrCode(lieId);
        }

        /// <summary>
        /// Returns the table's result of saving the LigneRepartition.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneRepartition SauverLigneRepartition(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneRepartition entite)
        {
            return this.ContexteD_Compta.TableLigneRepartition.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private single-row delete by int key.
        /// </summary>
        private bool SupprimerLigneRepartition(int id)
        {
            return this.ContexteD_Compta.TableLigneRepartition.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Set delete along the string CrCode link.
        /// </summary>
        private bool SupprimerLigneRepartitionsParCrCode(string lieId)
        {
            return this.ContexteD_Compta.TableLigneRepartition.DeleteParCrCode(lieId);
        }

        #endregion
        #region METHODES de la classe LigneTvaEncaissement
        /// <summary>
        /// Int-keyed lookup of one LigneTvaEncaissement, forwarded to SelectUneEntite and returned
        /// unchanged.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement RecupLigneTvaEncaissement(int id)
        {
            return this.ContexteD_Compta.TableLigneTvaEncaissement.SelectUneEntite(id);
        }

        #endregion

    }
}

/*
 * Exposes a set of C_Compta tables through one uniform set of wrappers, each forwarding straight
 * to a table object reached through ContexteC_Compta. Every entity gets a lookup by key
 * (SelectUneEntite), a load-all that calls recupAll and then reads the table's Entites property, a
 * public save that returns the table's result, and a private delete that returns the table's bool.
 * A few entities also get lookups and bulk deletes filtered by a linked code (Pr, CycCode, Ib, Ie,
 * Et, tier code). These methods keep no state of their own and catch no exceptions, so a failure
 * in a table call reaches the caller unchanged. Key types differ per entity (string, int, double),
 * and the signatures decide which one a caller must pass.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Commun.C_Compta;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        /// <summary>
        /// Saves one third-party bank record through the C_Compta context and returns the entity
        /// the table hands back, not necessarily the instance passed in.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Banque_tiers SauverBanque_tiersCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Banque_tiers entite)
        {
            // Nothing is checked before the call, so a null entite reaches
            // SauvegardeEnregistrement as it is, and what happens then is decided by the table.
            return ContexteC_Compta.TableBanque_tiers.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Deletes are private here, so callers outside this class cannot remove records one by one
        /// through these methods.
        /// </summary>
        private bool SupprimerBanque_tiersCCompta(int id)
        {
            // There is no try/catch here, so an exception thrown by DeleteEnregistrement
            // propagates to the caller instead of being turned into a false result.
            return ContexteC_Compta.TableBanque_tiers.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Removes every bank record tied to the given third-party code, not a single record. The
        /// id is an int, unlike the string codes used by the other linked deletes.
        /// </summary>
        private bool SupprimerBanque_tierssCComptaParTierCode(int lieId)
        {
            // Both Banque_tiers deletes take an int, so a record id and a tier code are the same
            // C# type, and the compiler cannot tell when one is passed in place of the other.
            return ContexteC_Compta.TableBanque_tiers.DeleteParTierCode(lieId);
        }

        /// <summary>
        /// Cabinet parameters are keyed by a string, so the id is passed through as text.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CabinetParametre RecupCabinetParametre(string id)
        {
            // A null or empty id is forwarded untouched. What comes back for a key with no record
            // is decided by SelectUneEntite, not by this method.
            return ContexteC_Compta.TableCabinetParametre.SelectUneEntite(id);
        }

        /// <summary>
        /// Returns all cabinet parameters after asking the table to load them all.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CabinetParametre[] RecupCabinetParametres()
        {
            // The load has to run before Entites is read, because the array returned is whatever
            // the table holds in Entites once recupAll has run. Swapping these two lines would
            // return the table's earlier contents.
            ContexteC_Compta.TableCabinetParametre.recupAll();
            return ContexteC_Compta.TableCabinetParametre.Entites;
        }

        /// <summary>
        /// Callers should keep using the entity this returns after saving, rather than assume that
        /// the instance they passed in was changed by the table.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CabinetParametre SauverCabinetParametre(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CabinetParametre entite)
        {
            return ContexteC_Compta.TableCabinetParametre.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Returns the table's boolean result unchanged; this method adds no check of its own.
        /// </summary>
        private bool SupprimerCabinetParametre(string id)
        {
            return ContexteC_Compta.TableCabinetParametre.DeleteEnregistrement(id);
        }

        /// <summary>
        /// The category lookup takes an int id, while the linked-code lookup and delete further
        /// down take a string Pr code, so the two kinds of key cannot be mixed up.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Categorie RecupCategorie(int id)
        {
            return ContexteC_Compta.TableCategorie.SelectUneEntite(id);
        }

        /// <summary>
        /// Same two-step pattern as the other list methods: load everything, then return Entites.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Categorie[] RecupCategories()
        {
            ContexteC_Compta.TableCategorie.recupAll();
            return ContexteC_Compta.TableCategorie.Entites;
        }

        /// <summary>
        /// Fetches only the categories linked to the given code; it does not go through recupAll or
        /// Entites.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Categorie[] RecupCategoriesParPrCode(string lieId)
        {
            // An unknown or null code is passed on as it is, and the array that comes back, empty
            // or not, is exactly what SelectEntitesParPrCode produced.
            return ContexteC_Compta.TableCategorie.SelectEntitesParPrCode(lieId);
        }

        /// <summary>
        /// Categories can be created and updated publicly through this method, but both category
        /// deletes below are private, so outside callers cannot remove categories through these
        /// wrappers.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Categorie SauverCategorie(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Categorie entite)
        {
            return ContexteC_Compta.TableCategorie.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Removes the single row with this int id. Compare SupprimerCategoriesParPrCode, which
        /// selects rows by a string code instead.
        /// </summary>
        private bool SupprimerCategorie(int id)
        {
            return ContexteC_Compta.TableCategorie.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Deletes every category sharing the given code in one call, so more than one row can go.
        /// </summary>
        private bool SupprimerCategoriesParPrCode(string lieId)
        {
            // Exceptions from DeleteParPrCode are not caught here, so the caller sees either the
            // table's bool or the exception itself.
            return ContexteC_Compta.TableCategorie.DeleteParPrCode(lieId);
        }

        /// <summary>
        /// ControleBalCd follows the plain four-method pattern keyed by a string, with no lookups
        /// or deletes filtered by a linked code.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ControleBalCd RecupControleBalCd(string id)
        {
            return ContexteC_Compta.TableControleBalCd.SelectUneEntite(id);
        }

        /// <summary>
        /// recupAll must come before Entites here as well; the order is what makes the array
        /// current.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ControleBalCd[] RecupControleBalCds()
        {
            ContexteC_Compta.TableControleBalCd.recupAll();
            return ContexteC_Compta.TableControleBalCd.Entites;
        }

        /// <summary>
        /// Returns the table's result directly, with nothing done to the entity before or after the
        /// call.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ControleBalCd SauverControleBalCd(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ControleBalCd entite)
        {
            return ContexteC_Compta.TableControleBalCd.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerControleBalCd(string id)
        {
            return ContexteC_Compta.TableControleBalCd.DeleteEnregistrement(id);
        }

        /// <summary>
        /// ControleBalPers mirrors ControleBalCd: a string key, one lookup, a load-all, a save and
        /// a private delete, each backed by its own table.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ControleBalPers RecupControleBalPers(string id)
        {
            return ContexteC_Compta.TableControleBalPers.SelectUneEntite(id);
        }

        /// <summary>
        /// recupAll runs first and Entites is read second. If recupAll throws, the method exits
        /// before Entites is read, so no array is returned in that case.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ControleBalPers[] RecupControleBalPerss()
        {
            ContexteC_Compta.TableControleBalPers.recupAll();
            return ContexteC_Compta.TableControleBalPers.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ControleBalPers SauverControleBalPers(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ControleBalPers entite)
        {
            return ContexteC_Compta.TableControleBalPers.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// A key that matches no record still produces whatever bool DeleteEnregistrement gives for
        /// a miss; this method does not check that the record exists first.
        /// </summary>
        private bool SupprimerControleBalPers(string id)
        {
            return ContexteC_Compta.TableControleBalPers.DeleteEnregistrement(id);
        }

        /// <summary>
        /// CorrespEic records are keyed by a string. An id that matches nothing yields whatever
        /// SelectUneEntite returns for a miss, passed back without change.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CorrespEic RecupCorrespEic(string id)
        {
            return ContexteC_Compta.TableCorrespEic.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CorrespEic[] RecupCorrespEics()
        {
            ContexteC_Compta.TableCorrespEic.recupAll();
            return ContexteC_Compta.TableCorrespEic.Entites;
        }

        /// <summary>
        /// The entity goes to TableCorrespEic as it is; no key or field is filled in by this
        /// method.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CorrespEic SauverCorrespEic(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CorrespEic entite)
        {
            return ContexteC_Compta.TableCorrespEic.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerCorrespEic(string id)
        {
            return ContexteC_Compta.TableCorrespEic.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Cycle uses a string key, so callers must pass the key as text even when it looks
        /// numeric.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Cycle RecupCycle(string id)
        {
            return ContexteC_Compta.TableCycle.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Cycle[] RecupCycles()
        {
            ContexteC_Compta.TableCycle.recupAll();
            return ContexteC_Compta.TableCycle.Entites;
        }

        /// <summary>
        /// Saving a cycle here does nothing to the document cycles linked to it; only TableCycle is
        /// called.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Cycle SauverCycle(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Cycle entite)
        {
            return ContexteC_Compta.TableCycle.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Deleting a cycle here does not call SupprimerDocumentCyclesCComptaParCycCode, so any
        /// document cycles that share its code are left alone by this method.
        /// </summary>
        private bool SupprimerCycle(string id)
        {
            return ContexteC_Compta.TableCycle.DeleteEnregistrement(id);
        }

        /// <summary>
        /// CycleOri is keyed by an int, while Cycle is keyed by a string, so the two cannot share
        /// ids.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CycleOri RecupCycleOri(int id)
        {
            return ContexteC_Compta.TableCycleOri.SelectUneEntite(id);
        }

        /// <summary>
        /// Loads every CycleOri row and then returns TableCycleOri.Entites; the order of the two
        /// calls matters here just as it does for the other list methods.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CycleOri[] RecupCycleOris()
        {
            ContexteC_Compta.TableCycleOri.recupAll();
            return ContexteC_Compta.TableCycleOri.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CycleOri SauverCycleOri(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.CycleOri entite)
        {
            return ContexteC_Compta.TableCycleOri.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Takes the same int key as RecupCycleOri and returns the table's bool unchanged.
        /// </summary>
        private bool SupprimerCycleOri(int id)
        {
            return ContexteC_Compta.TableCycleOri.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Destinataire is keyed by a string. DestinataireNote, just below, has its own table, so
        /// saving or deleting one never touches the other here.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire RecupDestinataire(string id)
        {
            return ContexteC_Compta.TableDestinataire.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire[] RecupDestinataires()
        {
            ContexteC_Compta.TableDestinataire.recupAll();
            return ContexteC_Compta.TableDestinataire.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire SauverDestinataire(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire entite)
        {
            return ContexteC_Compta.TableDestinataire.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerDestinataire(string id)
        {
            return ContexteC_Compta.TableDestinataire.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Looks up a note through TableDestinataireNote by a string id, independent of the
        /// Destinataire methods above.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote RecupDestinataireNoteCCompta(string id)
        {
            return ContexteC_Compta.TableDestinataireNote.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote[] RecupDestinataireNotesCCompta()
        {
            ContexteC_Compta.TableDestinataireNote.recupAll();
            return ContexteC_Compta.TableDestinataireNote.Entites;
        }

        /// <summary>
        /// Forwards the note to its own table; no link to a Destinataire record is set or checked
        /// here.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote SauverDestinataireNoteCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote entite)
        {
            return ContexteC_Compta.TableDestinataireNote.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerDestinataireNoteCCompta(string id)
        {
            return ContexteC_Compta.TableDestinataireNote.DeleteEnregistrement(id);
        }

        /// <summary>
        /// DocumentCycle records are fetched one at a time by an int id but grouped by a string
        /// cycle code in the ParCycCode methods, so two key types reach the same table.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DocumentCycle RecupDocumentCycleCCompta(int id)
        {
            return ContexteC_Compta.TableDocumentCycle.SelectUneEntite(id);
        }

        /// <summary>
        /// Returns every document cycle regardless of cycle code; use
        /// RecupDocumentCyclesCComptaParCycCode when only one code's records are wanted.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DocumentCycle[] RecupDocumentCyclesCCompta()
        {
            ContexteC_Compta.TableDocumentCycle.recupAll();
            return ContexteC_Compta.TableDocumentCycle.Entites;
        }

        /// <summary>
        /// Filters document cycles by their cycle code without loading the whole table first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DocumentCycle[] RecupDocumentCyclesCComptaParCycCode(string lieId)
        {
            return ContexteC_Compta.TableDocumentCycle.SelectEntitesParCycCode(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DocumentCycle SauverDocumentCycleCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DocumentCycle entite)
        {
            return ContexteC_Compta.TableDocumentCycle.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Removes the single record with this int id; the records that share its cycle code stay
        /// in place.
        /// </summary>
        private bool SupprimerDocumentCycleCCompta(int id)
        {
            return ContexteC_Compta.TableDocumentCycle.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Removes all document cycles linked to one cycle code, as opposed to the single-id delete
        /// above.
        /// </summary>
        private bool SupprimerDocumentCyclesCComptaParCycCode(string lieId)
        {
            // Failures show up only as the bool or as an exception from DeleteParCycCode; nothing
            // is caught or retried here.
            return ContexteC_Compta.TableDocumentCycle.DeleteParCycCode(lieId);
        }

        /// <summary>
        /// EcritureType is keyed by a string and has no linked-code variants, unlike LigneType
        /// further down, whose linked lookups take an Et code.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.EcritureType RecupEcritureTypeCCompta(string id)
        {
            return ContexteC_Compta.TableEcritureType.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.EcritureType[] RecupEcritureTypesCCompta()
        {
            ContexteC_Compta.TableEcritureType.recupAll();
            return ContexteC_Compta.TableEcritureType.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.EcritureType SauverEcritureTypeCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.EcritureType entite)
        {
            return ContexteC_Compta.TableEcritureType.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Private like every delete in this partial, so it can only be reached from inside
        /// ACDiCompteMetier.
        /// </summary>
        private bool SupprimerEcritureTypeCCompta(string id)
        {
            return ContexteC_Compta.TableEcritureType.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Edi2561 records use int ids.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Edi2561 RecupEdi2561(int id)
        {
            return ContexteC_Compta.TableEdi2561.SelectUneEntite(id);
        }

        /// <summary>
        /// Loads all Edi2561 rows and then reads Entites, so the array reflects the load just made.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Edi2561[] RecupEdi2561s()
        {
            ContexteC_Compta.TableEdi2561.recupAll();
            return ContexteC_Compta.TableEdi2561.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Edi2561 SauverEdi2561(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Edi2561 entite)
        {
            return ContexteC_Compta.TableEdi2561.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerEdi2561(int id)
        {
            return ContexteC_Compta.TableEdi2561.DeleteEnregistrement(id);
        }

        /// <summary>
        /// GenEdiTdfc uses the same int-keyed pattern as Edi2561 just above, but with its own
        /// table, so ids from one are not looked up in the other.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.GenEdiTdfc RecupGenEdiTdfc(int id)
        {
            return ContexteC_Compta.TableGenEdiTdfc.SelectUneEntite(id);
        }

        /// <summary>
        /// If recupAll throws, the exception leaves the method before Entites is read, so a caller
        /// never receives the older array from a failed load.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.GenEdiTdfc[] RecupGenEdiTdfcs()
        {
            ContexteC_Compta.TableGenEdiTdfc.recupAll();
            return ContexteC_Compta.TableGenEdiTdfc.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.GenEdiTdfc SauverGenEdiTdfc(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.GenEdiTdfc entite)
        {
            return ContexteC_Compta.TableGenEdiTdfc.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerGenEdiTdfc(int id)
        {
            return ContexteC_Compta.TableGenEdiTdfc.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Interface records are fetched by a string id, while the two linked lookups below take
        /// int codes.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Interface RecupInterfaceCCompta(string id)
        {
            return ContexteC_Compta.TableInterface.SelectUneEntite(id);
        }

        /// <summary>
        /// Returns all interfaces whatever their Ib or Ie code; the two filtered methods below
        /// return a subset instead.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Interface[] RecupInterfacesCCompta()
        {
            ContexteC_Compta.TableInterface.recupAll();
            return ContexteC_Compta.TableInterface.Entites;
        }

        /// <summary>
        /// Returns the interfaces linked to the given Ib code, as an int.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Interface[] RecupInterfacesCComptaParIbCode(int lieId)
        {
            return ContexteC_Compta.TableInterface.SelectEntitesParIbCode(lieId);
        }

        /// <summary>
        /// Returns the interfaces linked to the given Ie code. This is a different link from the Ib
        /// code above, even though both are ints.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Interface[] RecupInterfacesCComptaParIeCode(int lieId)
        {
            return ContexteC_Compta.TableInterface.SelectEntitesParIeCode(lieId);
        }

        /// <summary>
        /// Nothing here checks that the entity's Ib or Ie codes point to existing records before
        /// the save.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Interface SauverInterfaceCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Interface entite)
        {
            return ContexteC_Compta.TableInterface.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// The single delete takes the string id, while both bulk deletes below take int codes, so
        /// the parameter type keeps the two kinds of call apart.
        /// </summary>
        private bool SupprimerInterfaceCCompta(string id)
        {
            return ContexteC_Compta.TableInterface.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Deletes every interface tied to the Ib code, so several records can be removed in one
        /// call.
        /// </summary>
        private bool SupprimerInterfacesCComptaParIbCode(int lieId)
        {
            return ContexteC_Compta.TableInterface.DeleteParIbCode(lieId);
        }

        /// <summary>
        /// Deletes every interface tied to the Ie code. Records linked through the Ib code are not
        /// touched by this call.
        /// </summary>
        private bool SupprimerInterfacesCComptaParIeCode(int lieId)
        {
            return ContexteC_Compta.TableInterface.DeleteParIeCode(lieId);
        }

        /// <summary>
        /// InterfaceBalance is keyed by an int, unlike Interface, whose single-record id is a
        /// string.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceBalance RecupInterfaceBalanceCCompta(int id)
        {
            return ContexteC_Compta.TableInterfaceBalance.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceBalance[] RecupInterfaceBalancesCCompta()
        {
            ContexteC_Compta.TableInterfaceBalance.recupAll();
            return ContexteC_Compta.TableInterfaceBalance.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceBalance SauverInterfaceBalanceCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceBalance entite)
        {
            return ContexteC_Compta.TableInterfaceBalance.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerInterfaceBalanceCCompta(int id)
        {
            return ContexteC_Compta.TableInterfaceBalance.DeleteEnregistrement(id);
        }

        /// <summary>
        /// InterfaceEcriture also uses an int key and its own table; it has no filtered lookups
        /// here.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture RecupInterfaceEcritureCCompta(int id)
        {
            return ContexteC_Compta.TableInterfaceEcriture.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture[] RecupInterfaceEcrituresCCompta()
        {
            ContexteC_Compta.TableInterfaceEcriture.recupAll();
            return ContexteC_Compta.TableInterfaceEcriture.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture SauverInterfaceEcritureCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceEcriture entite)
        {
            return ContexteC_Compta.TableInterfaceEcriture.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerInterfaceEcritureCCompta(int id)
        {
            return ContexteC_Compta.TableInterfaceEcriture.DeleteEnregistrement(id);
        }

        /// <summary>
        /// InterfaceQuadra is keyed by a string, so its ids are passed as text, like those of
        /// Interface and unlike InterfaceBalance and InterfaceEcriture.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceQuadra RecupInterfaceQuadra(string id)
        {
            return ContexteC_Compta.TableInterfaceQuadra.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceQuadra[] RecupInterfaceQuadras()
        {
            ContexteC_Compta.TableInterfaceQuadra.recupAll();
            return ContexteC_Compta.TableInterfaceQuadra.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceQuadra SauverInterfaceQuadra(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.InterfaceQuadra entite)
        {
            return ContexteC_Compta.TableInterfaceQuadra.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerInterfaceQuadra(string id)
        {
            return ContexteC_Compta.TableInterfaceQuadra.DeleteEnregistrement(id);
        }

        /// <summary>
        /// IntImmo is keyed by an int and is read one record at a time or all at once through
        /// RecupIntImmos.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.IntImmo RecupIntImmo(int id)
        {
            return ContexteC_Compta.TableIntImmo.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.IntImmo[] RecupIntImmos()
        {
            ContexteC_Compta.TableIntImmo.recupAll();
            return ContexteC_Compta.TableIntImmo.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.IntImmo SauverIntImmo(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.IntImmo entite)
        {
            return ContexteC_Compta.TableIntImmo.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerIntImmo(int id)
        {
            return ContexteC_Compta.TableIntImmo.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Details are read through their own int id or all together; none of these methods takes
        /// an IntImmo key to fetch a single record's details.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.IntImmoDetail RecupIntImmoDetail(int id)
        {
            return ContexteC_Compta.TableIntImmoDetail.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.IntImmoDetail[] RecupIntImmoDetails()
        {
            ContexteC_Compta.TableIntImmoDetail.recupAll();
            return ContexteC_Compta.TableIntImmoDetail.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.IntImmoDetail SauverIntImmoDetail(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.IntImmoDetail entite)
        {
            return ContexteC_Compta.TableIntImmoDetail.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerIntImmoDetail(int id)
        {
            return ContexteC_Compta.TableIntImmoDetail.DeleteEnregistrement(id);
        }

        /// <summary>
        /// LignePlanEcheancier uses an int key and the plain four-method pattern.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LignePlanEcheancier RecupLignePlanEcheancier(int id)
        {
            return ContexteC_Compta.TableLignePlanEcheancier.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LignePlanEcheancier[] RecupLignePlanEcheanciers()
        {
            ContexteC_Compta.TableLignePlanEcheancier.recupAll();
            return ContexteC_Compta.TableLignePlanEcheancier.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LignePlanEcheancier SauverLignePlanEcheancier(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LignePlanEcheancier entite)
        {
            return ContexteC_Compta.TableLignePlanEcheancier.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerLignePlanEcheancier(int id)
        {
            return ContexteC_Compta.TableLignePlanEcheancier.DeleteEnregistrement(id);
        }

        /// <summary>
        /// The line type lookup takes an int id, while the Et code lookup and delete take a string,
        /// so one record can be reached either way.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LigneType RecupLigneTypeCCompta(int id)
        {
            return ContexteC_Compta.TableLigneType.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LigneType[] RecupLigneTypesCCompta()
        {
            ContexteC_Compta.TableLigneType.recupAll();
            return ContexteC_Compta.TableLigneType.Entites;
        }

        /// <summary>
        /// Selects line types by their Et code string, without loading the whole table first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LigneType[] RecupLigneTypesCComptaParEtCode(string lieId)
        {
            return ContexteC_Compta.TableLigneType.SelectEntitesParEtCode(lieId);
        }

        /// <summary>
        /// Saving a line type does not check that its Et code exists; the entity goes straight to
        /// TableLigneType.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LigneType SauverLigneTypeCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.LigneType entite)
        {
            return ContexteC_Compta.TableLigneType.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerLigneTypeCCompta(int id)
        {
            return ContexteC_Compta.TableLigneType.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Bulk delete by Et code; it can remove many line types at once.
        /// </summary>
        private bool SupprimerLigneTypesCComptaParEtCode(string lieId)
        {
            return ContexteC_Compta.TableLigneType.DeleteParEtCode(lieId);
        }

        /// <summary>
        /// ListeImport is keyed by an int; its list method below follows the same
        /// recupAll-then-Entites order.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ListeImport RecupListeImport(int id)
        {
            return ContexteC_Compta.TableListeImport.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ListeImport[] RecupListeImports()
        {
            ContexteC_Compta.TableListeImport.recupAll();
            return ContexteC_Compta.TableListeImport.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ListeImport SauverListeImport(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.ListeImport entite)
        {
            return ContexteC_Compta.TableListeImport.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerListeImport(int id)
        {
            return ContexteC_Compta.TableListeImport.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Premises are keyed by a double, so an id must match the stored value exactly for the
        /// lookup to find it.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Locaux RecupLocauxCCompta(double id)
        {
            // For example, 0.1 + 0.2 evaluates to 0.30000000000000004 in double arithmetic, so
            // passing that sum instead of the literal 0.3 hands the table a different key value.
            return ContexteC_Compta.TableLocaux.SelectUneEntite(id);
        }

        /// <summary>
        /// The method name carries a doubled plural; it is still the load-all method for Locaux.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Locaux[] RecupLocauxsCCompta()
        {
            ContexteC_Compta.TableLocaux.recupAll();
            return ContexteC_Compta.TableLocaux.Entites;
        }

        /// <summary>
        /// The save takes the entity whole, so the double key travels inside it rather than as a
        /// separate argument.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Locaux SauverLocauxCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Locaux entite)
        {
            return ContexteC_Compta.TableLocaux.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Takes the same double key as the lookup above, and matching follows the same exact-value
        /// rule.
        /// </summary>
        private bool SupprimerLocauxCCompta(double id)
        {
            return ContexteC_Compta.TableLocaux.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Talravex is keyed by a string; its load-all is the method named RecupMirfs just below.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Talravex RecupTalravex(string id)
        {
            return ContexteC_Compta.TableTalravex.SelectUneEntite(id);
        }

        /// <summary>
        /// RecupMirfs returns the Talravex rows: it runs recupAll on TableTalravex and then reads
        /// that table's Entites.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Talravex[] RecupMirfs()
        {
            ContexteC_Compta.TableTalravex.recupAll();
            return ContexteC_Compta.TableTalravex.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Talravex SauverTalravex(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Talravex entite)
        {
            return ContexteC_Compta.TableTalravex.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerTalravex(string id)
        {
            return ContexteC_Compta.TableTalravex.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Mission is keyed by a string and follows the plain pattern, with no linked-code lookups.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Mission RecupMission(string id)
        {
            return ContexteC_Compta.TableMission.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Mission[] RecupMissions()
        {
            ContexteC_Compta.TableMission.recupAll();
            return ContexteC_Compta.TableMission.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Mission SauverMission(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Mission entite)
        {
            return ContexteC_Compta.TableMission.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Returns the table's bool directly; a false result is not turned into an exception or a
        /// log entry here.
        /// </summary>
        private bool SupprimerMission(string id)
        {
            return ContexteC_Compta.TableMission.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Parametrage entries use int ids, while CabinetParametre uses strings, so the two keys
        /// are not interchangeable.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Parametrage RecupParametrage(int id)
        {
            return ContexteC_Compta.TableParametrage.SelectUneEntite(id);
        }

        /// <summary>
        /// Loads every parametrage row before returning Entites, in the same order as the other
        /// list methods.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Parametrage[] RecupParametrages()
        {
            ContexteC_Compta.TableParametrage.recupAll();
            return ContexteC_Compta.TableParametrage.Entites;
        }

        /// <summary>
        /// Saves a Parametrage entity and returns what the table hands back, which is the value
        /// callers should keep.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Parametrage SauverParametrage(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Parametrage entite)
        {
            return ContexteC_Compta.TableParametrage.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerParametrage(int id)
        {
            return ContexteC_Compta.TableParametrage.DeleteEnregistrement(id);
        }

        /// <summary>
        /// PlafondCo2 is keyed by an int and has its own table, with the same lookup, list, save
        /// and private delete as its neighbours.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlafondCo2 RecupPlafondCo2(int id)
        {
            return ContexteC_Compta.TablePlafondCo2.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlafondCo2[] RecupPlafondCo2s()
        {
            ContexteC_Compta.TablePlafondCo2.recupAll();
            return ContexteC_Compta.TablePlafondCo2.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlafondCo2 SauverPlafondCo2(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlafondCo2 entite)
        {
            return ContexteC_Compta.TablePlafondCo2.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerPlafondCo2(int id)
        {
            return ContexteC_Compta.TablePlafondCo2.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Only the single-record lookup for PlanClassementCycle is in this part of the class.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanClassementCycle RecupPlanClassementCycle(int id)
        {
            // The int id is forwarded to TablePlanClassementCycle, and no recupAll call comes
            // before it here.
            return ContexteC_Compta.TablePlanClassementCycle.SelectUneEntite(id);
        }
    }
}

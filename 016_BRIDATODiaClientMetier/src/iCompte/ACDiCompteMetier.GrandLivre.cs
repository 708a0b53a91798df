/*
 * Sends ledger editions, CSV exports, reminder and third-party follow-up editions, and two timed
 * calculations for the current dossier to a MetierCom.MetierICompteCOM wrapper, and returns the
 * string each call yields. Each method that does the work follows the same steps. It writes a
 * Formulaire log entry, opens a new wrapper from the shared CnxD_Compta connection settings, the
 * CompteSystem credentials, DossierEnCours and the log tracer, runs one delegate through
 * ExecuterFonctioniCompteCOM, and disposes the wrapper on the way out. The short overloads only
 * fill in dates or fixed account bounds and then delegate to a fuller overload. The ledger methods
 * differ mainly in which positional slots of EditerGrandLivre or ExporterGLCSV they fill. Failures
 * come back as a BRIDATOException built from the original message.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.DiaClient.Gestion;

using BRIDATO.DiaClient.Metier.iCompte.TableauDeBordDiaClient;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier: IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        #region public

        /// <summary>
        /// Export de toutes les écritures pour les comptes fournisseurs au format CSV
        /// </summary>
        /// <param name="Destination">dossier de destination du fichier</param>
        /// <returns>nom du fichier exporté</returns>
        // ********************************************************************
        public string ExporterExtraitCompteFournisseurCSV(string Destination)
        {
            // Any failure while building the wrapper, running the call or disposing is rethrown as
            // a BRIDATOException carrying only the message, prefixed with the method name so the
            // caller can tell which export failed.
            try
            {
                // The log entry is written before the wrapper is constructed, so it appears even
                // when opening the connection fails.
                BRIDATO.Log.BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "ExporterExtraitCompteFournisseurCSV()");

                // The wrapper is built fresh for this call from shared class state: host, port and
                // database from CnxD_Compta, user and password from CompteSystem, and
                // DossierEnCours. calculerBalance is false here, as in all the EditerGrandLivre
                // methods. The using block disposes the wrapper after the return value has been
                // computed, and also when the call throws.
                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(CnxD_Compta.host,
                CnxD_Compta.port,
                CnxD_Compta.database,
                CompteSystem.user,
                CompteSystem.password,
                DossierEnCours,
                calculerBalance: false, tracer: log)
                    )
                {
                    // The lambda body, including EnregDossier.DebEx0 and
                    // GestionDateFin(ChoixDateFin.DateDuJour), is evaluated only when the delegate
                    // is invoked. The end date is therefore today's date as GestionDateFin
                    // resolves it. The short EditerGrandLivre overloads instead ask for
                    // ChoixDateFin.DateFinExerciceNP1. The string produced through
                    // ExecuterFonctioniCompteCOM is returned unchanged to the caller.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.ExporterExtraitCompteCSV(
                            Destination,
                            "F%",                               //  Compte F% (type tiers fournisseur)
                            EnregDossier.DebEx0,                //  DateDebut == date début exercice compta
                            GestionDateFin(ChoixDateFin.DateDuJour), //  Date du jour
                            true,                               //  Date valeur TRUE les 2 dates
                            true)                               //  Si saisies pas lettrées
                        );
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATO.Util.BRIDATOException(string.Format("ExportExtraitCompteFournisseurCSV: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Imprimer un grand livre clients
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="EviterCptSolde"></param>
        /// <returns></returns>
        public string EditerGrandLivreClient(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, bool EviterCptSolde = true)
        {
            try
            {
                // Writes the same "EditerGrandLivreClient()" log text as the range overload, so
                // log lines alone do not tell the client overloads apart.
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreClient()");

                // Same wrapper construction as the other edition methods. The connection settings
                // and DossierEnCours are read at this moment, so a dossier change made before the
                // call takes effect here.
                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log)
                    )
                {
                    // EditerGrandLivre takes sixteen positional arguments. They are the command
                    // directory, the destination, the two dates, a filter integer, EviterCptSolde,
                    // a date-value flag, then client bounds (8–9), supplier bounds (10–11),
                    // general bounds (12–13), and client, supplier and general lists (14–16). This
                    // overload fills only the client pair, "C" to "CZZZZZZZZZZZZ", and passes 0 as
                    // the filter. It forwards the caller's EviterCptSolde, which defaults to true.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE,
                            Destination,
                            DateDebut,
                            DateFin,
                            0, // Filtre: on les veut toutes
                            EviterCptSolde, 
                            false, // DateValeur
                            "C",
                            "CZZZZZZZZZZZZ",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            ""
                    ));
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept, prefixed with the overload's name. The original
                // exception object is not attached to the BRIDATOException.
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreClient: {0}", ex.Message));
            }
        }

        /// <summary>
        ///  Edition d'un grand livre des comptes clients. Tous les comptes de date FY en cours.
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <returns></returns>
        public string EditerGrandLivreClient(string RepertoireCDE, string Destination)
        {
            // Delegates with a start date of EnregDossier.DebEx0 and an end date of
            // GestionDateFin(ChoixDateFin.DateFinExerciceNP1). EviterCptSolde is left at its
            // default of true. Both dates are computed before the call, so they are fixed for the
            // whole edition.
            return EditerGrandLivreClient(
                RepertoireCDE,
                Destination,
                EnregDossier.DebEx0,
                GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        /// <summary>
        /// Imprimer un grand livre clients
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptCliFin"></param>
        /// <param name="CptCliDeb"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string EditerGrandLivreClient(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, string CptCliDeb, string CptCliFin, int LettreEtNonLettre)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log(BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreClient()");

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log)   
                   )
                {
                    // Unlike the five-parameter overload, the caller's LettreEtNonLettre goes into
                    // the filter slot where that overload puts 0. EviterCptSolde is fixed at true
                    // and cannot be changed through this overload. The client bounds come from the
                    // caller, for example CptCliDeb "C001" and CptCliFin "C999". The supplier,
                    // general and list slots stay empty.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE,
                            Destination,
                            DateDebut,
                            DateFin,
                            LettreEtNonLettre,
                            true,      // EviterCptSolde
                            false,      // DateValeur
                            CptCliDeb,
                            CptCliFin,
                            "",
                            "",
                            "",
                            "",
                            "",      // Liste clients
                            "",
                            ""));
                }
            }
            catch (Exception ex)
            {
                // The message prefix names the method, so callers showing ex.Message can tell
                // which edition failed.
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreClient: {0}", ex.Message));
            }
        }

        /// <summary>
        ///  Imprimer un grand livre clients
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptCliDeb"></param>
        /// <param name="CptCliFin"></param>
        /// <param name="ListCli"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>

        public string EditerGrandLivreClient(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, string CptCliDeb, string CptCliFin
            , string ListCli, int LettreEtNonLettre)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreGeneraux()");

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host, 
                    CnxD_Compta.port, 
                    CnxD_Compta.database, 
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log)   
                   )
                {
                    // Forwards both the client bounds (slots 8–9) and ListCli (slot 14) to the
                    // wrapper. Any combining of the range and the list happens inside
                    // EditerGrandLivre, not here. The filter is the caller's LettreEtNonLettre,
                    // and EviterCptSolde is hard-coded to true.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE, 
                            Destination, 
                            DateDebut, 
                            DateFin, 
                            LettreEtNonLettre,
                            true,        // EviterCptSolde
                            false,       // date valeur
                            CptCliDeb, 
                            CptCliFin, 
                            "", 
                            "", 
                            "",
                            "",
                            ListCli,     // Liste clients
                            "", 
                            ""));
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreGeneraux: {0}", ex.Message));
            }
        }

        /// <summary>
        ///  Edition d'un grand livre des fournisseurs. Tous les comptes fournisseurs.
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        public string EditerGrandLivreFournisseur(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, bool EviterCptSolde = true)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreFournisseur()");

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log)
                    )
                {
                    // Supplier variant of the all-accounts edition. It fills only slots 10–11 with
                    // "F" and "FZZZZZZZZZZZZ" and leaves the client and general bounds and all
                    // lists empty. The filter is 0, and EviterCptSolde comes from the caller,
                    // defaulting to true.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE, 
                            Destination, 
                            DateDebut, 
                            DateFin, 
                            0,  // Filtre: on les veut toutes
                            EviterCptSolde,  // Eviter Pmt Solde
                            false, // Date Valeur
                            "",
                            "",
                            "F",
                            "FZZZZZZZZZZZZ",
                            "",
                            "",
                            "",
                            "",
                            ""));
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, including one raised by the wrapper's Dispose, into a
                // BRIDATOException carrying the method name and the message.
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreFournisseur: {0}", ex.Message));
            }
        }

        /// <summary>
        ///  Edition d'un grand livre des fournisseurs. Tous les comptes de date FY en cours.
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <returns></returns>
        public string EditerGrandLivreFournisseur(string RepertoireCDE, string Destination)
        {
            // Same default dates as the client short overload: DebEx0 as the start and
            // GestionDateFin(ChoixDateFin.DateFinExerciceNP1) as the end, with EviterCptSolde left
            // at true.
            return EditerGrandLivreFournisseur(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        /// <summary>
        /// Imprimer un grand livre fournisseur
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptFournDeb"></param>
        /// <param name="CptFournFin"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string EditerGrandLivreFournisseur(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, string CptFournDeb, string CptFournFin, int LettreEtNonLettre)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreFournisseur()");

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log)
                    )
                {
                    // The caller's supplier bounds go into slots 10–11, and LettreEtNonLettre
                    // replaces the 0 filter. EviterCptSolde is fixed at true. The client and
                    // general slots and all three lists are passed as empty strings.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE,
                            Destination,
                            DateDebut,
                            DateFin,
                            LettreEtNonLettre,
                            true,
                            false,      // Date Valeur
                            "",
                            "",
                            CptFournDeb,
                            CptFournFin,
                            "",
                            "",
                            "",
                            "",
                            ""));
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreFournisseur: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Imprimer un grand livre fournisseurs à partir d'une liste de fournisseurs
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptFournDeb"></param>
        /// <param name="CptFournFin"></param>
        /// <param name="ListFourn"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string EditerGrandLivreFournisseur(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, string CptFournDeb, string CptFournFin, string ListFourn, int LettreEtNonLettre, bool EviterCptSolde = true)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreFournisseur()");

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log))
                {
                    // This is the only range-plus-list ledger overload in this file that lets the
                    // caller set EviterCptSolde. The client and general list overloads hard-code
                    // true. ListFourn goes into slot 15, the supplier list, next to the supplier
                    // bounds in slots 10–11.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE,
                            Destination,
                            DateDebut,
                            DateFin,
                            LettreEtNonLettre,
                            EviterCptSolde,     // Eviter PmtSolde
                            false,      // Date Valeur
                            "",
                            "",
                            CptFournDeb,
                            CptFournFin,
                            "",
                            "",
                            "",
                            ListFourn,    // Liste fourn
                            ""));
                }
            }
            catch (Exception ex)
            {
                // Same message prefix as the other supplier overloads, so the failing overload
                // cannot be told apart from the text alone.
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreFournisseur: {0}", ex.Message));
            }
        }

        /// <summary>
        ///  Edition d'un grand livre des comptes généraux
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="EviterCptSolde"></param>
        public string EditerGrandLivreGeneraux(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, bool EviterCptSolde = true)
        {
            try
            {
                // The log text matches the other general-account overloads, so log lines alone do
                // not distinguish them.
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreGeneraux()");

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host, 
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log)   
                    )
                {
                    // General-account variant of the all-accounts edition. Only slots 12–13 are
                    // filled, with "1" and "8999999999999", and the same pair is used by the short
                    // ExporterGrandLivreCSVCompteGeneraux overload. The filter is 0, and
                    // EviterCptSolde comes from the caller, defaulting to true.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE, 
                            Destination, 
                            DateDebut, 
                            DateFin, 
                            0, // Toutes
                            EviterCptSolde, 
                            false, // Date valeur
                            "",
                            "",
                            "",
                            "",
                            "1",
                            "8999999999999", 
                            "", 
                            "", 
                            ""));
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreGeneraux: {0}", ex.Message));
            }
        }

        /// <summary>
        ///  Edition d'un grand livre des comptes généraux
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <returns></returns>
        public string EditerGrandLivreGeneraux(string RepertoireCDE, string Destination)
        {
            // Delegates with the fiscal-year start from EnregDossier.DebEx0 and the end from
            // GestionDateFin(ChoixDateFin.DateFinExerciceNP1), keeping EviterCptSolde at true.
            return EditerGrandLivreGeneraux(RepertoireCDE, Destination, EnregDossier.DebEx0, GestionDateFin(ChoixDateFin.DateFinExerciceNP1));
        }

        /// <summary>
        /// Imprimer un grand livre général
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptGenerDeb"></param>
        /// <param name="CptGenerFin"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string EditerGrandLivreGeneraux(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, string CptGenerDeb, string CptGenerFin, int LettreEtNonLettre)
        {
            try
            {
               BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreGeneraux()");

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host, 
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log)
                  )
                {
                    // The caller's general-account bounds go into slots 12–13, and
                    // LettreEtNonLettre becomes the filter. EviterCptSolde is fixed at true, and
                    // the date-value flag is false, as in every EditerGrandLivre call in this
                    // file.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE, 
                            Destination, 
                            DateDebut, 
                            DateFin, 
                            LettreEtNonLettre,
                            true,
                            false,      // Date Valeur
                            "",
                            "",
                            "",
                            "",
                            CptGenerDeb,
                            CptGenerFin,
                            "",
                            "",
                            ""));
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreGeneraux: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Imprimer un grand livre général à partir d'une liste de comptes généraux
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptGenerDeb"></param>
        /// <param name="CptGenerFin"></param>
        /// <param name="ListGener"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string EditerGrandLivreGeneraux(string RepertoireCDE, string Destination, DateTime DateDebut, DateTime DateFin, string CptGenerDeb, string CptGenerFin, string ListGener, int LettreEtNonLettre)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreGeneraux()");
                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host, 
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    calculerBalance: false, tracer: log)
                 )
                {
                    // ListGener is the sixteenth and last argument, the general-account list,
                    // while CptGenerDeb and CptGenerFin fill slots 12–13. The client and supplier
                    // slots stay empty.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            RepertoireCDE, 
                            Destination, 
                            DateDebut, 
                            DateFin, 
                            LettreEtNonLettre, 
                            true,
                            false,      // Date Valeur
                            "",
                            "", 
                            "",
                            "",
                            CptGenerDeb, 
                            CptGenerFin, 
                            "", 
                            "", 
                            ListGener));
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreGeneraux: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Filtre de comptes sur le GrandLivre
        /// </summary>
        /// <param name="p">modèle allégé</param>
        /// <returns></returns>
        public string EditerGrandLivreFiltrees(EditionFiltreParams p)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerGrandLivreFiltrees(EditionFiltreParams)");
                // The parameter is replaced by whatever NormaliserEditionFiltreParams returns. The
                // lambda below therefore reads the normalized object, not the one the caller
                // passed in. Normalization runs inside the try, so its failures are also rethrown
                // with the "EditerGrandLivreFiltrees" prefix.
                p = NormaliserEditionFiltreParams(p, true);

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                        CnxD_Compta.host, 
                        CnxD_Compta.port,
                        CnxD_Compta.database,
                        CompteSystem.user,
                        CompteSystem.password,
                        DossierEnCours,
                        calculerBalance: false, tracer: log)
                    )
                {
                    // This is the only ledger edition here that fills all three bound pairs at
                    // once, each from the normalized p, so client, supplier and general ranges can
                    // be combined in one edition. The filter is fixed at 0, and the three list
                    // slots are always empty, whatever p contains.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerGrandLivre(
                            p.RepertoireCDE,
                            p.Destination,
                            p.DateDebut,
                            p.DateFin,
                            0, // Filtre: on les veut toutes
                            p.EviterCptSolde,
                            false, // avec date valeur,
                            p.CptClientDeb,
                            p.CptClientFin,
                            p.CptFournisseurDeb,
                            p.CptFournisseurFin,
                            p.CptGenerauxDeb,
                            p.CptGenerauxFin,
                            "",      // Liste clients
                            "",      // Liste fournisseurs
                            ""       // Liste généraux
                        ));
                }
            }
            catch (Exception ex)
            {
                // Only the message of the original exception survives, prefixed with the method
                // name.
                throw new BRIDATO.Util.BRIDATOException(string.Format("EditerGrandLivreFiltrees: {0}", ex.Message));
            }
        }


        /// <summary>
        /// Exporter grand livre COMPTT CLIENT (csv)
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="cptClientDeb"></param>
        /// <param name="cptClientFin"></param>
        /// <param name="ListeClient"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string ExporterGrandLivreCSVCompteClient(string Destination, DateTime DateDebut, DateTime DateFin, string cptClientDeb, string cptClientFin, string ListeClient, int LettreEtNonLettre)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "ExporterGrandLivreCSVCompteClient()");

                // The export methods pass a positional true right after DossierEnCours, where the
                // EditerGrandLivre methods pass calculerBalance: false.
                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    true,
                    tracer: log)
                   )
                {
                    // ExporterGLCSV takes thirteen positional arguments. They are the destination,
                    // the two dates, the filter, then client bounds (5–6), supplier bounds (7–8),
                    // general bounds (9–10), and client, supplier and general lists (11–13). This
                    // method fills the client pair and the client list, with the caller's
                    // LettreEtNonLettre as the filter. Unlike EditerGrandLivre, there is no
                    // command directory, EviterCptSolde or date-value argument.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.ExporterGLCSV(
                            Destination,
                            DateDebut,
                            DateFin,
                            LettreEtNonLettre, 
                            cptClientDeb,
                            cptClientFin, 
                            "",
                            "",
                            "",
                            "",
                            ListeClient,        // Liste des clients
                            "",
                            ""));
                }
            }
            catch (Exception ex)
            {
                // Unlike the edition methods, the rethrown exception carries the bare message with
                // no method-name prefix.
                throw new BRIDATO.Util.BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Exporter grand livre COMPTE CLIENT (tous les comptes clients)
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string ExporterGrandLivreCSVCompteClient(string Destination, DateTime DateDebut, DateTime DateFin, int LettreEtNonLettre)
        {
            // Fills the client bounds with "C" and "CZZZZZZZZZZZZ", the same pair the client
            // ledger edition uses, with an empty client list. Unlike the short edition overloads,
            // the dates are not computed here; the caller supplies them.
            return ExporterGrandLivreCSVCompteClient(
                Destination,
                DateDebut,
                DateFin,
                "C",
                "CZZZZZZZZZZZZ",
                "",
                LettreEtNonLettre);
        }

        /// <summary>
        /// Exporter grand livre COMPTT FOURNISSEUR (csv)
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="cptFournisseurDeb"></param>
        /// <param name="cptFournisseurFin"></param>
        /// <param name="ListeFournisseur"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string ExporterGrandLivreCSVCompteFournisseur(string Destination, DateTime DateDebut, DateTime DateFin, string cptFournisseurDeb, string cptFournisseurFin, string ListeFournisseur, int LettreEtNonLettre)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "ExporterGrandLivreCSVCompteFournisseur()");
                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    true,
                    tracer: log)
                  )
                {
                    // Supplier variant of the export. The caller's bounds go into slots 7–8 and
                    // ListeFournisseur into slot 12, the supplier list. The client and general
                    // slots are empty strings.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.ExporterGLCSV(
                            Destination, 
                            DateDebut, 
                            DateFin,
                            LettreEtNonLettre, 
                            "",
                            "",
                            cptFournisseurDeb,
                            cptFournisseurFin,
                            "",
                            "",
                            "",
                            ListeFournisseur,      // Liste des fournisseurs
                            ""));
                }
            }
            catch (Exception ex)
            {
                // The message is passed on without a prefix, so a caller sees exactly the text
                // raised by the wrapper or the called function.
                throw new BRIDATO.Util.BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Exporter grand livre COMPTE FOURNISSEUR (tous les comptes fournisseurs)
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string ExporterGrandLivreCSVCompteFournisseur(string Destination, DateTime DateDebut, DateTime DateFin, int LettreEtNonLettre)
        {
            // Delegates with the supplier bounds "F" and "FZZZZZZZZZZZZ" and an empty list. These
            // match the bounds of the all-suppliers ledger edition.
            return ExporterGrandLivreCSVCompteFournisseur(
                Destination,
                DateDebut,
                DateFin,
                "F",
                "FZZZZZZZZZZZZ",
                "",
                LettreEtNonLettre);
        }

        /// <summary>
        /// Exporter grand livre COMPTT GENERAL (csv)
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="CptGenerDeb"></param>
        /// <param name="CptGenerFin"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string ExporterGrandLivreCSVCompteGeneraux(string Destination, DateTime DateDebut, DateTime DateFin, string CptGenerDeb, string CptGenerFin, string ListeGener, int LettreEtNonLettre)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "ExporterGrandLivreCSVCompteGeneraux()");
                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host, 
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    true,
                    tracer: log)
                   )
                {
                    // General-account variant of the export. CptGenerDeb and CptGenerFin fill
                    // slots 9–10, and ListeGener fills slot 13, the last argument. The client and
                    // supplier slots stay empty.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.ExporterGLCSV(
                            Destination, 
                            DateDebut, 
                            DateFin, 
                            LettreEtNonLettre, 
                            "",
                            "",
                            "",
                            "",
                            CptGenerDeb,
                            CptGenerFin,
                            "",
                            "",
                            ListeGener));           //Liste des généraux
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept, with no method-name prefix, as in the other two CSV
                // exports.
                throw new BRIDATO.Util.BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        ///     Exporter grand livre COMPTE GENERAUX (tous les comptes généraux)
        /// </summary>
        /// <param name="Destination"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="LettreEtNonLettre"></param>
        /// <returns></returns>
        public string ExporterGrandLivreCSVCompteGeneraux(string Destination, DateTime DateDebut, DateTime DateFin, int LettreEtNonLettre)
        {
            // Uses the same general-account bounds as the all-accounts general ledger, "1" to
            // "8999999999999", with an empty list and caller-supplied dates.
            return ExporterGrandLivreCSVCompteGeneraux(
                Destination, 
                DateDebut, 
                DateFin, 
                "1", 
                "8999999999999", 
                "", 
                LettreEtNonLettre);
        }

        /// <summary>
        ///     Editer les relances
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination">destination du fichier</param>
        /// <param name="dateDebut"></param>
        /// <param name="dateFin"></param>
        /// <param name="compteDebut"></param>
        /// <param name="compteFin"></param>
        /// <param name="delai"></param>
        /// <param name="nivRel"></param>
        /// <param name="montantMin"></param>
        /// <param name="Incrementer">Incrémenter les factures relancées pour le client</param>
        /// <returns></returns>
        public string EditerRelance(string RepertoireCDE, string destination, DateTime dateDebut, DateTime dateFin,
            string compteDebut, string compteFin, int delai, int nivRel, double montantMin, bool Incrementer)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerRelance()");

                // Opened with the positional true after DossierEnCours, like the CSV exports and
                // the third-party follow-up.
                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    true,
                    tracer: log)
                    )
                {
                    // All ten arguments are forwarded in their received order. The only change is
                    // montantMin, which is converted from double to decimal. That conversion
                    // throws OverflowException for NaN, infinities or values outside the decimal
                    // range, and the catch below turns the exception into a BRIDATOException. An
                    // ordinary value such as 150.0 becomes 150m.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerRelance(
                            RepertoireCDE, 
                            destination,
                            dateDebut, 
                            dateFin, 
                            compteDebut, 
                            compteFin, 
                            delai, 
                            nivRel,
                            (decimal)montantMin,
                            Incrementer));
                }
            }
            catch (Exception ex)
            {
                // The prefix describes the operation rather than naming the method, so callers
                // show a readable reason.
                throw new BRIDATO.Util.BRIDATOException(string.Format("Edition des relances: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Edition des suivis des tiers
        /// </summary>
        /// <param name="RepertoireCDE"></param>
        /// <param name="destination"></param>
        /// <param name="clientDeb"></param>
        /// <param name="clientFin"></param>
        /// <param name="fournisseurDeb"></param>
        /// <param name="fournisseurFin"></param>
        /// <param name="nivRel"></param>
        /// <param name="inclureNiv0"></param>
        /// <param name="compteSoldes"></param>
        /// <returns></returns>
        public string EditerSuiviTiers(string RepertoireCDE,string destination,string clientDeb,string clientFin,
            string fournisseurDeb,string fournisseurFin,int nivRel,bool inclureNiv0,bool compteSoldes)
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "EditerSuiviTiers()");

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                    CnxD_Compta.host,
                    CnxD_Compta.port,
                    CnxD_Compta.database,
                    CompteSystem.user,
                    CompteSystem.password,
                    DossierEnCours,
                    true,
                    tracer: log)   
                    )
                {
                    // The nine arguments pass straight through in the same order, with no defaults
                    // or conversions. Client and supplier bounds travel together, so one call
                    // covers both kinds of third party.
                    return mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.EditerSuiviTiers(
                            RepertoireCDE, 
                            destination, 
                            clientDeb, 
                            clientFin, 
                            fournisseurDeb, 
                            fournisseurFin, 
                            nivRel, 
                            inclureNiv0, 
                            compteSoldes));
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure with a descriptive prefix and keeps only the original message.
                throw new BRIDATO.Util.BRIDATOException(String.Format("Edition du suivi des tiers: {0}",ex.Message));
            }

        }

        /// <summary>
        /// Calculer les tuiles principales
        /// </summary>
        /// <returns></returns>
        public string CalculerTuiles()
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "CalculerTuiles()");
                // The stopwatch starts after the first log entry. It measures wrapper
                // construction, the call, and disposal at the end of the using block.
                var ChronoTuilePrincipale = System.Diagnostics.Stopwatch.StartNew();
                // Declared outside the using block so that the value outlives the wrapper and can
                // be returned after the timing log entry is written.
                string retVal;

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                           CnxD_Compta.host,
                           CnxD_Compta.port,
                           CnxD_Compta.database,
                           CompteSystem.user,
                           CompteSystem.password,
                           DossierEnCours,
                           false,
                           tracer: log)
                       )
                {
                    // The two AutoriserFonctionIComptes calls sit inside the lambda, so they run
                    // only when the delegate is invoked. Their results are passed as the two
                    // arguments of CalculerTuiles.
                    retVal = mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.CalculerTuiles(AutoriserFonctionIComptes("OPCC"), AutoriserFonctionIComptes("OTAB")));
                }

                // Elapsed is read while the stopwatch is still running, after the wrapper has been
                // disposed. For example, 83.5 seconds is logged as "00:01:23.500". If anything
                // above throws, this timing entry is not written.
                BRIDATO.Log.BRIDATOLog.Log(
                    BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire,
                    $"CalculerTuiles() terminée en {ChronoTuilePrincipale.Elapsed:hh\\:mm\\:ss\\.fff}");
                return retVal;
            }
            catch (Exception ex)
            {
                // A failure in construction, in the call, in the permission checks or in disposal
                // ends here, and the timing entry is never written.
                throw new BRIDATO.Util.BRIDATOException(String.Format("CalculerTuiles : {0}", ex.Message));
            }
        }

        /// <summary>
        ///       Détail du chiffre d'affaire
        /// </summary>
        /// <returns></returns>
        public string DetailChiffreAffaire()
        {
            try
            {
                BRIDATO.Log.BRIDATOLog.Log (BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire, "DetailChiffreAffaire()");
                // Starts timing after the first log entry, so the measured span covers only the
                // wrapper's lifetime and the call.
                var ChronoTuilePrincipale = System.Diagnostics.Stopwatch.StartNew();

                string retVal;
                // Holds the finished timing message, which is built after the stopwatch is
                // stopped.
                string fin;

                using (MetierCom.MetierICompteCOM mtierCom = new MetierCom.MetierICompteCOM(
                           CnxD_Compta.host,
                           CnxD_Compta.port,
                           CnxD_Compta.database,
                           CompteSystem.user,
                           CompteSystem.password,
                           DossierEnCours,
                           false,
                           tracer: log)
                       )
                {
                    // No arguments are passed. Whatever DetailChiffreAffaire computes depends only
                    // on the wrapper's connection and DossierEnCours.
                    retVal = mtierCom.ExecuterFonctioniCompteCOM<string>(
                        ic => ic.DetailChiffreAffaire());
                }

                // Stopping the stopwatch here freezes Elapsed, so the logged duration includes the
                // wrapper's disposal but not the formatting and logging that follow.
                ChronoTuilePrincipale.Stop();
                // The TimeSpan custom format escapes the colons and the dot. A run of 2.25 seconds
                // gives "00:00:02.250".
                fin =
                    $"DetailChiffreAffaire() terminée en {ChronoTuilePrincipale.Elapsed:hh\\:mm\\:ss\\.fff}";
                // Written only on success. A failure skips this entry and goes straight to the
                // catch.
                BRIDATO.Log.BRIDATOLog.Log(
                    BRIDATO.Log.BRIDATOEnumLogMetier.Formulaire,
                    fin);
                return retVal;
            }
            catch (Exception ex)
            {
                // Rethrows with the method name and the original message. No timing information is
                // included when the call fails.
                throw new BRIDATO.Util.BRIDATOException(String.Format("DetailChiffreAffaire : {0}", ex.Message));
            }
        }
        #endregion
    }
}

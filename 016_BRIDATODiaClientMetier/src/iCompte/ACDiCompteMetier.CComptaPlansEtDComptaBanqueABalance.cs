/*
 * Exposes read, save and delete operations over the tables of two contexts, ContexteC_Compta and
 * ContexteD_Compta, plus a few operations on dossier accounts. Most methods pass their argument
 * straight to one table object: SelectUneEntite for one row, SauvegardeEnregistrement to save,
 * DeleteEnregistrement to delete, or a Par... select or delete keyed by a linked code. The list
 * readers work in two steps: they ask the table to load its rows, then return the table's Entites
 * property, so the two calls must stay paired and in that order. Client listing, the lettrable
 * check and the account search add their own filtering, error and permission logic.
 */
using BRIDATO.ICompte.Gestion.Dossier;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.iCompte

{
    public partial class ACDiCompteMetier : IACDiCompteMetier
    {
        #region PlanClassementCycle

        /// <summary>
        /// Returns every PlanClassementCycle as the array held by the table object, not a list
        /// built here; a caller that changes that array may be changing the table object's data.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanClassementCycle[] RecupPlanClassementCycles()
        {
            // recupAll has to run first because the result is read from Entites afterwards;
            // swapping or dropping this call would return whatever Entites held before rather than
            // a fresh load.
            ContexteC_Compta.TablePlanClassementCycle.recupAll();
            return ContexteC_Compta.TablePlanClassementCycle.Entites;
        }

        /// <summary>
        /// The parameter is named lieId, but it goes to SelectEntitesParCycCode unchanged, so
        /// callers must pass a cycle code string, not a row id.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanClassementCycle[] RecupPlanClassementCyclesParCycCode(string lieId)
        {
            return ContexteC_Compta.TablePlanClassementCycle.SelectEntitesParCycCode(lieId);
        }

        /// <summary>
        /// The returned entity is whatever SauvegardeEnregistrement gives back, not the argument
        /// itself, so callers that need the saved state should keep the return value.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanClassementCycle SauverPlanClassementCycle(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanClassementCycle entite)
        {
            return ContexteC_Compta.TablePlanClassementCycle.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// With no access modifier this delete is private to ACDiCompteMetier, across all its
        /// partial files, and is not on the public surface; the bool is DeleteEnregistrement's own
        /// result.
        /// </summary>
        bool SupprimerPlanClassementCycle(int id)
        {
            return ContexteC_Compta.TablePlanClassementCycle.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Deletes by cycle code rather than by row id, through DeleteParCycCode; it pairs with
        /// RecupPlanClassementCyclesParCycCode, which reads by the same key.
        /// </summary>
        bool SupprimerPlanClassementCyclesParCycCode(string lieId)
        {
            return ContexteC_Compta.TablePlanClassementCycle.DeleteParCycCode(lieId);
        }

        #endregion


        #region PlanEcheancier

        /// <summary>
        /// PlanEcheancier is keyed by a string id, unlike the int keys most tables in this file
        /// use.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanEcheancier RecupPlanEcheancier(string id)
        {
            return ContexteC_Compta.TablePlanEcheancier.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanEcheancier[] RecupPlanEcheanciers()
        {
            // Same load-then-read pattern as the other list readers: Entites is only meaningful
            // after recupAll has filled it.
            ContexteC_Compta.TablePlanEcheancier.recupAll();
            return ContexteC_Compta.TablePlanEcheancier.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanEcheancier SauverPlanEcheancier(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanEcheancier entite)
        {
            return ContexteC_Compta.TablePlanEcheancier.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Implicitly private like the other C_Compta deletes; it takes the same string key as
        /// RecupPlanEcheancier.
        /// </summary>
        bool SupprimerPlanEcheancier(string id)
        {
            return ContexteC_Compta.TablePlanEcheancier.DeleteEnregistrement(id);
        }

        #endregion


        #region PlanReference

        /// <summary>
        /// PlanReference is the other C_Compta table read by a string id.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanReference RecupPlanReference(string id)
        {
            return ContexteC_Compta.TablePlanReference.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanReference[] RecupPlanReferences()
        {
            // recupAll loads the full PlanReference table before Entites is returned; no filter or
            // ordering is applied here.
            ContexteC_Compta.TablePlanReference.recupAll();
            return ContexteC_Compta.TablePlanReference.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanReference SauverPlanReference(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.PlanReference entite)
        {
            return ContexteC_Compta.TablePlanReference.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// The string id must match the key RecupPlanReference reads by; the result is
        /// DeleteEnregistrement's success flag.
        /// </summary>
        bool SupprimerPlanReference(string id)
        {
            return ContexteC_Compta.TablePlanReference.DeleteEnregistrement(id);
        }

        #endregion


        #region RacineCycle

        /// <summary>
        /// RacineCycle returns to the int id convention.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle RecupRacineCycle(int id)
        {
            return ContexteC_Compta.TableRacineCycle.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle[] RecupRacineCycles()
        {
            ContexteC_Compta.TableRacineCycle.recupAll();
            return ContexteC_Compta.TableRacineCycle.Entites;
        }

        /// <summary>
        /// Reads RacineCycle rows by cycle code, like RecupPlanClassementCyclesParCycCode, with
        /// SupprimerRacineCyclesParCycCode as its matching delete below.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle[] RecupRacineCyclesParCycCode(string lieId)
        {
            return ContexteC_Compta.TableRacineCycle.SelectEntitesParCycCode(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle SauverRacineCycle(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite)
        {
            return ContexteC_Compta.TableRacineCycle.SauvegardeEnregistrement(entite);
        }

        bool SupprimerRacineCycle(int id)
        {
            return ContexteC_Compta.TableRacineCycle.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Bulk delete by cycle code through DeleteParCycCode; implicitly private, so only code
        /// inside this class can call it.
        /// </summary>
        bool SupprimerRacineCyclesParCycCode(string lieId)
        {
            return ContexteC_Compta.TableRacineCycle.DeleteParCycCode(lieId);
        }

        #endregion


        #region RacineReference

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference RecupRacineReference(int id)
        {
            return ContexteC_Compta.TableRacineReference.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference[] RecupRacineReferences()
        {
            ContexteC_Compta.TableRacineReference.recupAll();
            return ContexteC_Compta.TableRacineReference.Entites;
        }

        /// <summary>
        /// The linked key here is PrCode rather than CycCode; lieId is forwarded unchanged to
        /// SelectEntitesParPrCode.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference[] RecupRacineReferencesParPrCode(string lieId)
        {
            return ContexteC_Compta.TableRacineReference.SelectEntitesParPrCode(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference SauverRacineReference(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite)
        {
            return ContexteC_Compta.TableRacineReference.SauvegardeEnregistrement(entite);
        }

        bool SupprimerRacineReference(int id)
        {
            return ContexteC_Compta.TableRacineReference.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Deletes RacineReference rows by the same PrCode key the reader above uses.
        /// </summary>
        bool SupprimerRacineReferencesParPrCode(string lieId)
        {
            return ContexteC_Compta.TableRacineReference.DeleteParPrCode(lieId);
        }

        #endregion


        #region RecoTiers

        /// <summary>
        /// The single RecoTiers is fetched from ContexteC_Compta by its int id.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RecoTiers RecupRecoTiersCCompta(int id)
        {
            return ContexteC_Compta.TableRecoTiers.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RecoTiers[] RecupRecoTierssCCompta()
        {
            ContexteC_Compta.TableRecoTiers.recupAll();
            return ContexteC_Compta.TableRecoTiers.Entites;
        }

        /// <summary>
        /// Unlike the code-based filters above, the tier code for RecoTiers is an int, so lieId is
        /// numeric here.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RecoTiers[] RecupRecoTierssCComptaParTierCode(int lieId)
        {
            return ContexteC_Compta.TableRecoTiers.SelectEntitesParTierCode(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RecoTiers SauverRecoTiersCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RecoTiers entite)
        {
            return ContexteC_Compta.TableRecoTiers.SauvegardeEnregistrement(entite);
        }

        bool SupprimerRecoTiersCCompta(int id)
        {
            return ContexteC_Compta.TableRecoTiers.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Bulk delete by the numeric tier code through DeleteParTierCode; it mirrors the reader
        /// above.
        /// </summary>
        bool SupprimerRecoTierssCComptaParTierCode(int lieId)
        {
            return ContexteC_Compta.TableRecoTiers.DeleteParTierCode(lieId);
        }

        #endregion


        #region Tiers

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Tiers RecupTiersCCompta(int id)
        {
            return ContexteC_Compta.TableTiers.SelectUneEntite(id);
        }

        /// <summary>
        /// Loads all Tiers rows and returns the table's Entites once recupAll has filled it.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Tiers[] RecupTierssCCompta()
        {
            ContexteC_Compta.TableTiers.recupAll();
            return ContexteC_Compta.TableTiers.Entites;
        }

        /// <summary>
        /// Tiers rows can be selected by a numeric bank code through SelectEntitesParBqeCode.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Tiers[] RecupTierssCComptaParBqeCode(int lieId)
        {
            return ContexteC_Compta.TableTiers.SelectEntitesParBqeCode(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Tiers SauverTiersCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Tiers entite)
        {
            return ContexteC_Compta.TableTiers.SauvegardeEnregistrement(entite);
        }

        bool SupprimerTiersCCompta(int id)
        {
            return ContexteC_Compta.TableTiers.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Removes the Tiers rows linked to one numeric bank code rather than a single row.
        /// </summary>
        bool SupprimerTierssCComptaParBqeCode(int lieId)
        {
            return ContexteC_Compta.TableTiers.DeleteParBqeCode(lieId);
        }

        #endregion


        #region TransfertEdiliasse

        /// <summary>
        /// TransfertEdiliasse has only single-row, full-list, save and delete operations; there is
        /// no code-based filter.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.TransfertEdiliasse RecupTransfertEdiliasse(int id)
        {
            return ContexteC_Compta.TableTransfertEdiliasse.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.TransfertEdiliasse[] RecupTransfertEdiliasses()
        {
            // recupAll has to precede the Entites read, as in every list reader here.
            ContexteC_Compta.TableTransfertEdiliasse.recupAll();
            return ContexteC_Compta.TableTransfertEdiliasse.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.TransfertEdiliasse SauverTransfertEdiliasse(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.TransfertEdiliasse entite)
        {
            return ContexteC_Compta.TableTransfertEdiliasse.SauvegardeEnregistrement(entite);
        }

        bool SupprimerTransfertEdiliasse(int id)
        {
            return ContexteC_Compta.TableTransfertEdiliasse.DeleteEnregistrement(id);
        }

        #endregion


        #region VersionCCompta

        /// <summary>
        /// VersionCCompta follows the same int-keyed pattern as TransfertEdiliasse.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.VersionCCompta RecupVersionCCompta(int id)
        {
            return ContexteC_Compta.TableVersionCCompta.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.VersionCCompta[] RecupVersionCComptas()
        {
            ContexteC_Compta.TableVersionCCompta.recupAll();
            return ContexteC_Compta.TableVersionCCompta.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.VersionCCompta SauverVersionCCompta(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.VersionCCompta entite)
        {
            return ContexteC_Compta.TableVersionCCompta.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Implicitly private; callers outside this class cannot delete VersionCCompta rows through
        /// it.
        /// </summary>
        bool SupprimerVersionCCompta(int id)
        {
            return ContexteC_Compta.TableVersionCCompta.DeleteEnregistrement(id);
        }

        #endregion

        #region Clients

        /// <summary>
        /// Builds the client list in memory from the account array rather than through a filtered
        /// database query.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Clients[] RecupClients()
        {
            // RecupComptes is defined elsewhere in this partial class; whatever array it returns
            // is filtered here, so the client list depends on what it loads.
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] tableCompte = RecupComptes();

            return ChercherClients(tableCompte);
        }

        /// <summary>
        /// Keeps only accounts whose category is C, converts each with ToClients, and sorts the
        /// result by label; an empty input gives an empty array.
        /// </summary>
        private BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Clients[] ChercherClients(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] tableCompte)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Clients> tableClientsList = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Clients>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte Compte in tableCompte)
            {
                // ToUpper makes the test case-insensitive, so both "c" and "C" count as clients,
                // while a null Categ throws NullReferenceException. Example: categories "C", "f",
                // "c" keep the first and third accounts.
                if (Compte.Categ.ToUpper() == "C")
                {
                    tableClientsList.Add(Compte.ToClients());
                }
            }

            // OrderBy is stable, so clients with the same Lib keep the order they had in
            // tableCompte.
            return tableClientsList.OrderBy(c => c.Lib).ToArray();
        }
        #endregion

        /// <summary>
        /// Answers whether an account code can be lettered, and turns a missing account into an
        /// exception instead of returning false.
        /// </summary>
        public bool CompteLettrable(string cptCode)
        {
            // A null result from RecupCompte is what tells an unknown code apart from an account
            // that exists but cannot be lettered.
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte compte = RecupCompte(cptCode);
            if (compte != null)
            {
                // The lettering rule itself lives in Compte.IsLettrable; this method only resolves
                // the code.
                return compte.IsLettrable();
            }
            else
            {
                // The message quotes the code it looked for, so the caller sees which code failed;
                // callers must catch BRIDATOException instead of testing for false.
                throw new BRIDATO.Util.BRIDATOException(string.Format("Le compte \"{0}\" n'existe pas !", cptCode));
            }
        }

        /// <summary>
        /// Searches non-collective accounts by keyword under two function rights and returns at
        /// most 30 matches converted to RechercheCompte.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.RechercheCompte[] RechercherCompte(string motCle)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.RechercheCompte> lstRechercheCompte = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.RechercheCompte>();

            // Without the OTAB right the query is never run and an empty array is returned, not
            // null.
            if (AutoriserFonctionIComptes("OTAB"))
            {
                //Ajouter le filtre par role utilisateur
                String condFonction = AutoriserFonctionIComptes("OPCC")?String.Empty:" AND (CPT_CODE LIKE upper('C%') OR CPT_CODE LIKE upper('F%'))";
                // Single quotes in the keyword are doubled so the SQL literal stays closed: l'eau
                // becomes l''eau. Rows match on a code prefix (motCle%) or on a label or poste
                // label containing motCle, upper-cased on both sides, and rows where CPT_COL is
                // true are left out. A null motCle throws at Replace, and a % or _ typed in it is
                // not escaped, so it acts as a LIKE wildcard.
                string condition = String.Format("(((upper(CPT_CODE) LIKE upper('{0}%')) OR (upper(CPT_LIB) LIKE upper('%{0}%')) OR (upper(CPT_POSTE_LIB) LIKE upper('%{0}%'))) AND (NOT CPT_COL))", motCle.Replace("'", "''"));
                // Results come back grouped by category, then by account code within each
                // category.
                String orderBy= "CPT_CATEG, CPT_CODE";
                // The row cap is passed as raw SQL text, so a broad keyword can push later matches
                // out of the result.
                String limit = "LIMIT 30";
                // The keyword clause is wrapped in outer parentheses, so the appended AND from
                // condFonction applies to the whole of it. condFonction is empty when the user
                // holds OPCC; otherwise it keeps only codes starting with C or F. Example: keyword
                // dup without OPCC gives (((...LIKE upper('dup%')...) AND (NOT CPT_COL)) AND
                // (CPT_CODE LIKE upper('C%') OR CPT_CODE LIKE upper('F%')).
                ContexteD_Compta.TableCompte.SelectEnrsParCondition(condition + condFonction, orderBy, limit);
                // Reads the rows that SelectEnrsParCondition has just loaded into
                // TableCompte.Entites, so nothing may query that table between the two steps.
                foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte compte in ContexteD_Compta.TableCompte.Entites)
                {
                    // The keyword is passed along with each account so that ToRechercheCompte
                    // receives it as well.
                    lstRechercheCompte.Add(compte.ToRechercheCompte(motCle));
                }
            }

            return lstRechercheCompte.ToArray();
        }

        /// <summary>
        /// Loads the entries whose ECR_GED field points at one document id with the PANIERE prefix.
        /// </summary>
        private BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Ecriture[] RecupEcrituresParDocId(long docId)
        {
            // Example: docId 42 gives the condition (ECR_GED = 'PANIERE;42'). Because docId is a
            // long, its text holds only digits and an optional minus sign and cannot break the
            // quoted literal; empty order and limit strings are passed.
            ContexteD_Compta.TableEcriture.SelectEnrsParCondition(string.Format("(ECR_GED = 'PANIERE;{0}')", docId),"","");
            return ContexteD_Compta.TableEcriture.Entites;
        }


        #region BridatoBanqueInfo

        /// <summary>
        /// BridatoBanqueInfo and the other BridatoBanque tables come from ContexteD_Compta, not
        /// ContexteC_Compta, and are keyed by int.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueInfo RecupBridatoBanqueInfo(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueInfo.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueInfo[] RecupBridatoBanqueInfos()
        {
            // The same recupAll-then-Entites pairing applies to the D_Compta tables.
            ContexteD_Compta.TableBridatoBanqueInfo.recupAll();
            return ContexteD_Compta.TableBridatoBanqueInfo.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueInfo SauverBridatoBanqueInfo(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueInfo entite)
        {
            return ContexteD_Compta.TableBridatoBanqueInfo.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Marked private explicitly, which matches the implicit private access of the C_Compta
        /// deletes above.
        /// </summary>
        private bool SupprimerBridatoBanqueInfo(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueInfo.DeleteEnregistrement(id);
        }

        #endregion


        #region BridatoBanqueLigne

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueLigne RecupBridatoBanqueLigne(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueLigne.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueLigne[] RecupBridatoBanqueLignes()
        {
            // Returns every BridatoBanqueLigne the table loads; no filter by info, statement or
            // parameter row is applied here.
            ContexteD_Compta.TableBridatoBanqueLigne.recupAll();
            return ContexteD_Compta.TableBridatoBanqueLigne.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueLigne SauverBridatoBanqueLigne(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueLigne entite)
        {
            return ContexteD_Compta.TableBridatoBanqueLigne.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Single-row delete only; this region has no bulk delete by a linked code.
        /// </summary>
        private bool SupprimerBridatoBanqueLigne(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueLigne.DeleteEnregistrement(id);
        }

        #endregion


        #region BridatoBanqueParam

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueParam RecupBridatoBanqueParam(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueParam.SelectUneEntite(id);
        }

        /// <summary>
        /// The parameter rows are returned unsorted, in whatever order the table object holds them.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueParam[] RecupBridatoBanqueParams()
        {
            ContexteD_Compta.TableBridatoBanqueParam.recupAll();
            return ContexteD_Compta.TableBridatoBanqueParam.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueParam SauverBridatoBanqueParam(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueParam entite)
        {
            return ContexteD_Compta.TableBridatoBanqueParam.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerBridatoBanqueParam(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueParam.DeleteEnregistrement(id);
        }

        #endregion


        #region BridatoBanqueReleve

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueReleve RecupBridatoBanqueReleve(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueReleve.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueReleve[] RecupBridatoBanqueReleves()
        {
            // Loads all statement rows before the Entites read, like the other list readers.
            ContexteD_Compta.TableBridatoBanqueReleve.recupAll();
            return ContexteD_Compta.TableBridatoBanqueReleve.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueReleve SauverBridatoBanqueReleve(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueReleve entite)
        {
            return ContexteD_Compta.TableBridatoBanqueReleve.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerBridatoBanqueReleve(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueReleve.DeleteEnregistrement(id);
        }

        #endregion


        #region BridatoBanqueVentile

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueVentile RecupBridatoBanqueVentile(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueVentile.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueVentile[] RecupBridatoBanqueVentiles()
        {
            // recupAll must run before Entites is read for BridatoBanqueVentile, as elsewhere in
            // this file.
            ContexteD_Compta.TableBridatoBanqueVentile.recupAll();
            return ContexteD_Compta.TableBridatoBanqueVentile.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueVentile SauverBridatoBanqueVentile(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.BridatoBanqueVentile entite)
        {
            return ContexteD_Compta.TableBridatoBanqueVentile.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerBridatoBanqueVentile(int id)
        {
            return ContexteD_Compta.TableBridatoBanqueVentile.DeleteEnregistrement(id);
        }

        #endregion


        #region Analytique

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Analytique RecupAnalytique(int id)
        {
            return ContexteD_Compta.TableAnalytique.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Analytique[] RecupAnalytiques()
        {
            ContexteD_Compta.TableAnalytique.recupAll();
            return ContexteD_Compta.TableAnalytique.Entites;
        }

        /// <summary>
        /// Analytique rows can be filtered by a numeric LeCode through SelectEntitesParLeCode.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Analytique[] RecupAnalytiquesParLeCode(int lieId)
        {
            return ContexteD_Compta.TableAnalytique.SelectEntitesParLeCode(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Analytique SauverAnalytique(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Analytique entite)
        {
            return ContexteD_Compta.TableAnalytique.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerAnalytique(int id)
        {
            return ContexteD_Compta.TableAnalytique.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Deletes Analytique rows by that same numeric LeCode.
        /// </summary>
        private bool SupprimerAnalytiquesParLeCode(int lieId)
        {
            return ContexteD_Compta.TableAnalytique.DeleteParLeCode(lieId);
        }

        #endregion


        #region Archivage

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage RecupArchivage(int id)
        {
            return ContexteD_Compta.TableArchivage.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage[] RecupArchivages()
        {
            ContexteD_Compta.TableArchivage.recupAll();
            return ContexteD_Compta.TableArchivage.Entites;
        }

        /// <summary>
        /// Archivage rows are filtered by an account code string, which is forwarded unchanged.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage[] RecupArchivagesParCptCode(string lieId)
        {
            return ContexteD_Compta.TableArchivage.SelectEntitesParCptCode(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage SauverArchivage(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage entite)
        {
            return ContexteD_Compta.TableArchivage.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerArchivage(int id)
        {
            return ContexteD_Compta.TableArchivage.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Removes the Archivage rows tied to one account code through DeleteParCptCode.
        /// </summary>
        private bool SupprimerArchivagesParCptCode(string lieId)
        {
            return ContexteD_Compta.TableArchivage.DeleteParCptCode(lieId);
        }

        #endregion


        #region ArchivageNotes

        /// <summary>
        /// ArchivageNotes is keyed by a string id.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ArchivageNotes RecupArchivageNotes(string id)
        {
            return ContexteD_Compta.TableArchivageNotes.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ArchivageNotes[] RecupArchivageNotess()
        {
            ContexteD_Compta.TableArchivageNotes.recupAll();
            return ContexteD_Compta.TableArchivageNotes.Entites;
        }

        /// <summary>
        /// This reader also takes a string, filters through SelectEntitesParId and returns an
        /// array, so it can yield several notes where RecupArchivageNotes yields one entity.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ArchivageNotes[] RecupArchivageNotessParId(string lieId)
        {
            return ContexteD_Compta.TableArchivageNotes.SelectEntitesParId(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ArchivageNotes SauverArchivageNotes(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ArchivageNotes entite)
        {
            return ContexteD_Compta.TableArchivageNotes.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerArchivageNotes(string id)
        {
            return ContexteD_Compta.TableArchivageNotes.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Bulk counterpart of SupprimerArchivageNotes, routed through DeleteParId instead of
        /// DeleteEnregistrement.
        /// </summary>
        private bool SupprimerArchivageNotessParId(string lieId)
        {
            return ContexteD_Compta.TableArchivageNotes.DeleteParId(lieId);
        }

        #endregion


        #region Archivage_analytique

        /// <summary>
        /// Archivage_analytique has no code-based filter here, only single-row, full-list, save and
        /// delete operations.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage_analytique RecupArchivage_analytique(int id)
        {
            return ContexteD_Compta.TableArchivage_analytique.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage_analytique[] RecupArchivage_analytiques()
        {
            ContexteD_Compta.TableArchivage_analytique.recupAll();
            return ContexteD_Compta.TableArchivage_analytique.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage_analytique SauverArchivage_analytique(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Archivage_analytique entite)
        {
            return ContexteD_Compta.TableArchivage_analytique.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerArchivage_analytique(int id)
        {
            return ContexteD_Compta.TableArchivage_analytique.DeleteEnregistrement(id);
        }

        #endregion


        #region Associe

        /// <summary>
        /// Associe follows the plain int-keyed pattern with no linked-code operations.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Associe RecupAssocie(int id)
        {
            return ContexteD_Compta.TableAssocie.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Associe[] RecupAssocies()
        {
            ContexteD_Compta.TableAssocie.recupAll();
            return ContexteD_Compta.TableAssocie.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Associe SauverAssocie(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Associe entite)
        {
            return ContexteD_Compta.TableAssocie.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerAssocie(int id)
        {
            return ContexteD_Compta.TableAssocie.DeleteEnregistrement(id);
        }

        #endregion


        #region AutreCompteHt

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.AutreCompteHt RecupAutreCompteHt(int id)
        {
            return ContexteD_Compta.TableAutreCompteHt.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.AutreCompteHt[] RecupAutreCompteHts()
        {
            ContexteD_Compta.TableAutreCompteHt.recupAll();
            return ContexteD_Compta.TableAutreCompteHt.Entites;
        }

        /// <summary>
        /// AutreCompteHt has two linked keys, CptCode and CptCodeHt; this reader filters on the
        /// first.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.AutreCompteHt[] RecupAutreCompteHtsParCptCode(string lieId)
        {
            return ContexteD_Compta.TableAutreCompteHt.SelectEntitesParCptCode(lieId);
        }

        /// <summary>
        /// Filters on CptCodeHt, the second account-code key, through SelectEntitesParCptCodeHt.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.AutreCompteHt[] RecupAutreCompteHtsParCptCodeHt(string lieId)
        {
            return ContexteD_Compta.TableAutreCompteHt.SelectEntitesParCptCodeHt(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.AutreCompteHt SauverAutreCompteHt(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.AutreCompteHt entite)
        {
            return ContexteD_Compta.TableAutreCompteHt.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerAutreCompteHt(int id)
        {
            return ContexteD_Compta.TableAutreCompteHt.DeleteEnregistrement(id);
        }

        private bool SupprimerAutreCompteHtsParCptCode(string lieId)
        {
            return ContexteD_Compta.TableAutreCompteHt.DeleteParCptCode(lieId);
        }

        /// <summary>
        /// Deletes by CptCodeHt; choosing this or the CptCode variant decides which column the
        /// table matches on.
        /// </summary>
        private bool SupprimerAutreCompteHtsParCptCodeHt(string lieId)
        {
            return ContexteD_Compta.TableAutreCompteHt.DeleteParCptCodeHt(lieId);
        }

        #endregion


        #region Avancement

        /// <summary>
        /// Avancement is keyed by a string id, and it can also be filtered by account code below.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Avancement RecupAvancement(string id)
        {
            return ContexteD_Compta.TableAvancement.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Avancement[] RecupAvancements()
        {
            ContexteD_Compta.TableAvancement.recupAll();
            return ContexteD_Compta.TableAvancement.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Avancement[] RecupAvancementsParCptCode(string lieId)
        {
            return ContexteD_Compta.TableAvancement.SelectEntitesParCptCode(lieId);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Avancement SauverAvancement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Avancement entite)
        {
            return ContexteD_Compta.TableAvancement.SauvegardeEnregistrement(entite);
        }

        private bool SupprimerAvancement(string id)
        {
            return ContexteD_Compta.TableAvancement.DeleteEnregistrement(id);
        }

        private bool SupprimerAvancementsParCptCode(string lieId)
        {
            // Removes the Avancement rows for one account code through DeleteParCptCode.
            return ContexteD_Compta.TableAvancement.DeleteParCptCode(lieId);
        }

        #endregion


        #region Balance

        /// <summary>
        /// This Balance region offers only readers, with no save or delete method; the single
        /// entity is keyed by a string id.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Balance RecupBalance(string id)
        {
            return ContexteD_Compta.TableBalance.SelectUneEntite(id);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Balance[] RecupBalances()
        {
            // Loads every Balance row and returns the table's Entites after recupAll.
            ContexteD_Compta.TableBalance.recupAll();
            return ContexteD_Compta.TableBalance.Entites;
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Balance[] RecupBalancesParId(string lieId)
        {
            // Returns an array through SelectEntitesParId, unlike RecupBalance, which returns one
            // entity for a string id.
            return ContexteD_Compta.TableBalance.SelectEntitesParId(lieId);
        }

        #endregion
    }
}

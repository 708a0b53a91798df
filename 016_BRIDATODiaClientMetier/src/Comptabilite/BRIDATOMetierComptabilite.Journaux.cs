/*
 * Groups accounting operations for one partial class: creating the accounts an entry uses that are
 * not yet in COMPTE, probing for optional columns, finding a reference label for a general
 * account, converting line amounts to the pivot currency, and validating, reading and inserting
 * journals and listing deleted entry lines. All database access goes through _wscompta, mostly
 * against the base named by NomBaseCompta, with reference roots and currency rates read from
 * C_COMMUN. GetJournal keeps the last journal read in the journal field, so JournalExiste followed
 * by GetJournal for the same code reads once. The deleted-entries query is assembled by three
 * helpers in select, join, where order.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.DiaClient.Metier.ComptabilitePublie;
using BRIDATO.SQL;
using ACDSECU;
using Bridato.UtilsDivers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles;
using System.Runtime.CompilerServices;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        /// <summary>
        /// Creates each account code used by the entry's lines that COMPTE lacks, choosing the kind
        /// from the first character: 'C' client, 'F' supplier, anything else general. Each account
        /// is checked, then generated, and the method returns at the first error from either step.
        /// Accounts generated earlier in the loop are not undone, and later ones are not attempted.
        /// An empty result means every missing account went through both steps without error.
        /// </summary>
        public List<ErreurCompte> GenererCompteEcriture(BRIDATOEntiteEcriture ecriture)
        {
            List<ErreurCompte> erreurs = new List<ErreurCompte>();

            // Codes repeated across lines are passed as they are; GetComptesAbsents returns each
            // missing code only once.
            List<string> comptes = ecriture.LignesEcriture.Select(x => x.Compte).ToList();
            List<string> comptesAbsents = GetComptesAbsents(comptes);

            foreach (string codeCompte in comptesAbsents)
            {
                // The code must be non-empty; the prefix test is case-sensitive, so a code
                // starting with 'c' takes the general branch.
                switch (codeCompte[0])
                {
                    case 'C':
                        BRIDATOEntiteCompteClient compteClient = new BRIDATOEntiteCompteClient();
                        compteClient.Code = codeCompte;
                        // The label is the code without its prefix letter, e.g. C4011 gets the
                        // label 4011.
                        compteClient.Lib = codeCompte.Substring(1);

                        erreurs.AddRange(ControlerCompteClient(compteClient));
                        // Any earlier error has already returned, so erreurs is empty before each
                        // check and Any reflects only the current account.
                        if (erreurs.Any())
                        {
                            return erreurs;
                        }

                        erreurs.AddRange(GenererCompteClient(compteClient));
                        if (erreurs.Any())
                        {
                            return erreurs;
                        }
                        break;
                    case 'F':
                        BRIDATOEntiteCompteFournisseur compteFournisseur = new BRIDATOEntiteCompteFournisseur();
                        compteFournisseur.Code = codeCompte;
                        compteFournisseur.Lib = codeCompte.Substring(1);

                        erreurs.AddRange(ControlerCompteFournisseur(compteFournisseur));
                        if (erreurs.Any())
                        {
                            return erreurs;
                        }

                        erreurs.AddRange(GenererCompteFournisseur(compteFournisseur));
                        if (erreurs.Any())
                        {
                            return erreurs;
                        }
                        break;
                    default:
                        BRIDATOEntiteCompteGeneral compte = new BRIDATOEntiteCompteGeneral();
                        compte.Code = codeCompte;
                        // The label comes from the reference chart by prefix match and is empty
                        // when no root matches.
                        compte.Lib = LibellePlanReference(codeCompte);

                        erreurs.AddRange(ControlerCompteGeneral(compte));
                        if (erreurs.Any())
                        {
                            return erreurs;
                        }

                        erreurs.AddRange(GenererCompteGeneral(compte));
                        if (erreurs.Any())
                        {
                            return erreurs;
                        }
                        break;
                }
            }


            return erreurs;
        }

        /// <summary>
        /// Returns the requested codes not found in COMPTE, compared case-insensitively, in their
        /// first-occurrence order and without duplicates. A null or empty input returns an empty
        /// list without querying.
        /// </summary>
        private List<string> GetComptesAbsents(List<string> comptesAChercher)
        {
            if (comptesAChercher == null || comptesAChercher.Count == 0)
            {
                return new List<string>();
            }

            // Each code is quoted with its single quotes doubled, so AB'1 becomes 'AB''1' in the
            // IN list.
            var comptesSql = comptesAChercher
                .Select(c => "'" + c.Replace("'", "''") + "'");

            string req = "SELECT CPT_CODE FROM compte" +
                         " WHERE CPT_CODE IN (" + string.Join(",", comptesSql) + ")";

            // A null result is treated as no existing account, so every requested code is then
            // reported absent.
            List<string> existants = _wscompta
                .SelectsUnChamp(_wscompta.NomBaseCompta(), "COMPTE", req)
                ?? new List<string>();

            // With OrdinalIgnoreCase, a stored 401abc satisfies a request for 401ABC; Except also
            // yields distinct values.
            return comptesAChercher
                .Except(existants, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }


        /// <summary>
        /// Probes for the PAR_GESTION_BAP_BAE column. WHERE 1=0 returns no rows but still needs the
        /// column to exist. Any exception, including a connection failure, gives false.
        /// </summary>
        public bool ChampGestionBapBaeExiste()
        {
            try
            {
                const string selectReq =
                    "SELECT PAR_GESTION_BAP_BAE " +
                    "FROM PARAMETRE_COMPTA " +
                    "WHERE 1=0";

                _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "PARAMETRE_COMPTA", selectReq);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same probe as ChampGestionBapBaeExiste, for the TIER_BAP_BAE_AUTO column of TIERS.
        /// </summary>
        public bool ChampTiersBapBaeAutomatiqueExiste()
        {
            try
            {
                const string selectReq =
                    "SELECT TIER_BAP_BAE_AUTO " +
                    "FROM TIERS " +
                    "WHERE 1=0";

                _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "TIERS", selectReq);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finds a label for an account from the reference roots of the dossier's PR_CODE, trying
        /// the longest prefix first, from six characters down to two. For example, 4011000 tries
        /// 401100, 40110, 4011, 401 and then 40, and returns the first root found. Codes shorter
        /// than two characters, or codes with no matching root, give an empty string.
        /// </summary>
        public string LibellePlanReference(string CodeCpt)
        {
            // The same code can get a different label depending on whether UtiliserNPC selects the
            // NPC table.
            string table = UtiliserNPC() ? "RACINE_REFERENCE_NPC" : "RACINE_REFERENCE";

            List<RacineReference> listeReference = new List<RacineReference>();
            // All roots for the dossier are loaded on every call; the matching below uses exact,
            // case-sensitive equality on RR_RAC.
            _wscompta.Selects<RacineReference>("C_COMMUN", table, "SELECT * FROM " + table +
            " WHERE PR_CODE = \"" + GetDossier().PR_CODE + "\"", listeReference);

            for (int i = Math.Min(6, CodeCpt.Length); i >= 2; i--)
            {
                string codeRecherche = CodeCpt.Substring(0, i);

                RacineReference rr = listeReference.FirstOrDefault(x => x.RR_RAC == codeRecherche);

                if (rr != null)
                {
                    return rr.RR_LIB;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// True when the dossier type allows the new chart and the parameter PAR_UTIL_NPC enables
        /// it. It is also true, whatever the parameter, when the first exercise starts on or after
        /// DateObligatoireNouveauPlanComptable.
        /// </summary>
        public bool UtiliserNPC()
        {
            return (AutoriserDossierNPC() && GetParametreCompta().PAR_UTIL_NPC) || GetDossier().DOS_DEB_EX0 >= DateObligatoireNouveauPlanComptable;
        }

        /// <summary>
        /// Indique si la base de données permet d'utiliser les racines du plan comptable du nouveau plan
        /// </summary>
        public bool AutoriserDossierNPC()
        {
            // PR_CODE must equal one of these eight codes exactly, including case.
            return new string[] { "BIC", "AES", "ASS", "BNC", "AGR", "CE", "SCI", "SCM" }.Contains(GetDossier().PR_CODE);
        }

        /// <summary>
        /// True for codes starting with any listed prefix, which covers every client and supplier
        /// code, or when CompteHorsTaxe accepts the code.
        /// </summary>
        private bool AfficherTVA(string compteCode)
        {
            string[] prefixesSpeciauxTVA = new[]
            {
                "4886", // TVA à payer non parvenue
                "4887", // TVA à récupérer non parvenue
                "4191", // Client à facturer - TVA
                "4091", // Recap. factures à établir - TVA - OD
                "C",    // Compte client
                "F"     // Compte fournisseur
            };

            return prefixesSpeciauxTVA.Any(compteCode.StartsWith) || CompteHorsTaxe(compteCode);
        }

        /// <summary>
        /// Reads all daily rates for one currency from PARITES_JOUR in C_COMMUN, doubling single
        /// quotes in the code. A null code becomes an empty quoted value. Any failure is rethrown
        /// as a plain Exception that keeps only the original message.
        /// </summary>
        public List<ParitesJour> RecupererParitesTauxParCode(string ParitesCode)
        {
            try
            {
                List<ParitesJour> paritesJours = new List<ParitesJour>();
                _wscompta.Selects<ParitesJour>("C_COMMUN", "PARITES", "select * from parites_JOUR where PARITES_CODE = '" + ParitesCode?.Replace("'", "''") + "'", paritesJours);

                return paritesJours;
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de récupérer les taux : " + e.Message);
            }
        }

        public ParitesJour TrouverPariteJourLaPlusProche(List<ParitesJour> parites, DateTime date)
        {
            // Picks the rate whose date is closest to the target in either direction, so a later
            // rate can win over an earlier one. On a tie, OrderBy keeps list order and the first
            // row wins. An empty list gives null, and the caller then reports the missing rate.
            return parites.OrderBy(p => Math.Abs((p.PARITES_JOUR_DATE - date).Ticks)).FirstOrDefault();
        }

        /// <summary>
        /// Converts an original amount to the pivot currency. It divides by the rate when
        /// PAR_MULTI_DEVISE_DIV is set and multiplies otherwise, rounding to two decimals with
        /// Math.Round's default to-even rule. Example: 100 at rate 1.2 gives 83.33 when dividing
        /// and 120 when multiplying. A zero rate when dividing returns the amount unchanged.
        /// </summary>
        private decimal CalculerPivot(decimal montant, decimal taux)
        {
            if (GetParametreCompta().PAR_MULTI_DEVISE_DIV)
            {
                if (taux == 0m) return montant;
                return Math.Round(montant / taux, 2);
            }
            return Math.Round(montant * taux, 2);
        }

        /// <summary>
        /// Fills LE_DEB_PIV and LE_CRE_PIV on every line and returns the same instance it was
        /// given. Entries in currency E (any case), and dossiers without multi-currency, copy the
        /// original amounts. Otherwise each line uses the rate closest to its own date.
        /// </summary>
        private Ecriture GenererMontantPivot(Ecriture ecriture)
        {
            if (ecriture.ECR_MON.ToUpper() == "E" || !GetParametreCompta().PAR_MULTI_DEVISE)
            {
                foreach (LigneEcriture ligne in ecriture.lignesEcriture)
                {
                    // LE_TAUX is left untouched in this branch.
                    ligne.LE_DEB_PIV = ligne.LE_DEB_ORG;
                    ligne.LE_CRE_PIV = ligne.LE_CRE_ORG;
                }

                return ecriture;
            }

            // Rates are read once per entry and then matched line by line.
            List<ParitesJour> parites = RecupererParitesTauxParCode(ecriture.ECR_MON);

            foreach (LigneEcriture le in ecriture.lignesEcriture)
            {
                // The line date combines the entry's year and month with the line's day. A day
                // outside that month throws ArgumentOutOfRangeException before any rate is looked
                // up.
                DateTime date = new DateTime(ecriture.ECR_ANNEE, ecriture.ECR_MOIS, le.LE_JOUR);
                ParitesJour paritesJourFinal = TrouverPariteJourLaPlusProche(parites, date);
                if (paritesJourFinal == null)
                {
                    // A line without a rate aborts the conversion, while earlier lines already
                    // carry their converted amounts.
                    throw new Exception("Aucun taux trouvé pour la devise : " + ecriture.ECR_MON);
                }
                // The rate column follows the same PAR_MULTI_DEVISE_DIV switch that CalculerPivot
                // reads, so PARITES_JOUR_TAUX_DIV is always paired with division.
                decimal taux = GetParametreCompta().PAR_MULTI_DEVISE_DIV
                    ? (decimal)paritesJourFinal.PARITES_JOUR_TAUX_DIV
                    : (decimal)paritesJourFinal.PARITES_JOUR_TAUX;

                le.LE_DEB_PIV = CalculerPivot(le.LE_DEB_ORG, taux);
                le.LE_CRE_PIV = CalculerPivot(le.LE_CRE_ORG, taux);
                le.LE_TAUX = taux;
            }

            return ecriture;
        }

        /// <summary>
        /// Collects every validation error for a new journal instead of stopping at the first one;
        /// an empty list means all checks passed.
        /// </summary>
        public List<ErreurJournal> ControlerJournal(BRIDATOEntiteJournal journal)
        {
            List<ErreurJournal> erreurs = new List<ErreurJournal>();

            // The code checks are exclusive and run in order. A five-character code that already
            // exists gets only codeExisteDeja, not codeTailleIncorrect.
            if (string.IsNullOrEmpty(journal.Code))
            {
                erreurs.Add(ErreurJournal.Construire(BRIDATOEnumErreursJournal.codeObligatoire));
            }
            else if (JournalExiste(journal.Code))
            {
                erreurs.Add(ErreurJournal.Construire(BRIDATOEnumErreursJournal.codeExisteDeja, journal.Code));
            }
            else if (journal.Code.Length > 4)
            {
                erreurs.Add(ErreurJournal.Construire(BRIDATOEnumErreursJournal.codeTailleIncorrect));
            }

            // A null or empty label is accepted; only a label over 30 characters fails.
            if (!string.IsNullOrEmpty(journal.Libelle) && journal.Libelle.Length > 30)
            {
                erreurs.Add(ErreurJournal.Construire(BRIDATOEnumErreursJournal.nomTailleIncorrect));
            }

            // Catches integer values cast to the enum that match no declared member.
            if (!NatureJournalEstValide(journal.Nature))
            {
                erreurs.Add(new ErreurJournal(BRIDATOEnumErreursJournal.saisieNatureIncorrect, $"La nature : '{journal.Nature}' du journal n'est pas valide"));
            }

            // The entry type may be empty, P or B, compared case-sensitively.
            if (!string.IsNullOrEmpty(journal.TypeDeSaisie) && journal.TypeDeSaisie != "P" && journal.TypeDeSaisie != "B")
            {
                erreurs.Add(ErreurJournal.Construire(BRIDATOEnumErreursJournal.saisieTypeIncorrect));
            }

            // A treasury account is allowed only on a treasury journal. Codes starting with 51, 52
            // or 53 pass without a lookup. Any other code is rejected: with compteInexistant when
            // it is missing from the chart, and with compteTresorerieIncorrect when it exists. For
            // example, 512000 passes and an existing 401000 gives compteTresorerieIncorrect.
            if (!string.IsNullOrEmpty(journal.CompteDeTresorerie))
            {
                if (journal.Nature != BRIDATOEnumJournalNature.Tresorerie)
                {
                    erreurs.Add(new ErreurJournal(BRIDATOEnumErreursJournal.compteInexistant, "Vous ne pouvez pas ajouter un compte de trésorerie à un journal qui n'est pas de nature trésorerie"));
                }
                else if (journal.CompteDeTresorerie.StartsWith("51") || journal.CompteDeTresorerie.StartsWith("52") || journal.CompteDeTresorerie.StartsWith("53"))
                {
                    /* Le compte est valide */
                }
                else if (!CompteExiste(journal.CompteDeTresorerie))
                {
                    erreurs.Add(new ErreurJournal(BRIDATOEnumErreursJournal.compteInexistant, $"Le compte {journal.CompteDeTresorerie} n'existe pas"));
                }
                else
                {
                    erreurs.Add(ErreurJournal.Construire(BRIDATOEnumErreursJournal.compteTresorerieIncorrect, journal.CompteDeTresorerie));
                }
            }

            return erreurs;
        }

        public bool NatureJournalEstValide(BRIDATOEnumJournalNature natureJournal)
        {
            return Enum.IsDefined(typeof(BRIDATOEnumJournalNature), natureJournal);
        }

        /// <summary>
        /// Returns the journal for the code, or null when no row is found or the read throws,
        /// including for a null code. The last journal read stays in the journal field and is
        /// reused while its JNL_CODE equals the request. That comparison is case-sensitive but the
        /// lookup upper-cases the code, so a request that differs in case from the stored code
        /// reads again each time.
        /// </summary>
        public Modeles.Donnee.Compta.Journal GetJournal(string codeJournal)
        {
            try
            {
                if (journal == null || journal.JNL_CODE != codeJournal)
                {
                    // The field is reset before the read, so after a failed Select the cache holds
                    // an empty journal and the next non-empty request reads again.
                    journal = new Modeles.Donnee.Compta.Journal();
                    Modeles.Donnee.Compta.Journal journalLu = new Modeles.Donnee.Compta.Journal();
                    _wscompta.Select(_wscompta.NomBaseCompta(), "JOURNAL", "JNL_CODE", codeJournal.ToUpper(), journalLu);
                    journal = journalLu;
                }

                return string.IsNullOrWhiteSpace(journal.JNL_CODE) ? null : journal;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A blank code returns false without a read. Otherwise the check goes through GetJournal,
        /// which also caches the row for the caller's next GetJournal.
        /// </summary>
        public bool JournalExiste(string codeJournal)
        {
            if (string.IsNullOrWhiteSpace(codeJournal))
            {
                return false;
            }

            return GetJournal(codeJournal) != null;
        }

        /// <summary>
        /// A block date at or below dateMinAccess means no block. Otherwise entries dated strictly
        /// before the block date are blocked, and the block date itself is allowed.
        /// </summary>
        public bool JournalBloque(Modeles.Donnee.Compta.Journal journal, DateTime dateEcriture)
        {
            return journal.JNL_DATE_BLOQ > dateMinAccess && dateEcriture < journal.JNL_DATE_BLOQ;
        }

        /// <summary>
        /// JournalExiste has just cached the journal, so the GetJournal below reuses it. Invoice
        /// numbering needs both the journal flag D and the dossier-level setting.
        /// </summary>
        public bool NumeroFactureActifJournal(string codeJournal)
        {
            if (!JournalExiste(codeJournal))
            {
                return false;
            }

            return GetJournal(codeJournal).JNL_NUM_FACT == "D" && NumeroFactureActifDossier();
        }

        /// <summary>
        /// Same pattern as NumeroFactureActifJournal, using JNL_ECH and the dossier's due-date
        /// setting.
        /// </summary>
        public bool EcheanceActiveJournal(string codeJournal)
        {
            if (!JournalExiste(codeJournal))
            {
                return false;
            }

            return GetJournal(codeJournal).JNL_ECH == "D" && EcheanceActiveDossier();
        }

        /// <summary>
        /// Inserts the journal built from the entity without running ControlerJournal, and reports
        /// an insert failure as generationJournal with the exception message. The local journal
        /// shadows the cached field, which is left as it was. A failed _icompte synchronisation is
        /// ignored, so an empty result only means the insert succeeded.
        /// </summary>
        public List<ErreurJournal> GenererJournal(BRIDATOEntiteJournal entiteJournal)
        {
            Modeles.Donnee.Compta.Journal journal = new Modeles.Donnee.Compta.Journal(entiteJournal);
            List<ErreurJournal> erreurs = new List<ErreurJournal>();

            try
            {
                _wscompta.Insert(_wscompta.NomBaseCompta(), "JOURNAL", journal, "");
            }
            catch (Exception e)
            {
                erreurs.Add(ErreurJournal.Construire(BRIDATOEnumErreursJournal.generationJournal, e.Message));
                return erreurs;
            }

            try
            {
                _icompte?.SynchronisationJournal(journal);
            }
            catch (Exception)
            {
                /* Le journal a bien été généré même si la synchronisation a échoué */
            }

            return erreurs;
        }

        /// <summary>
        /// Returns every row of JOURNAL, with NumeroFacture true only when the dossier setting is
        /// active and JNL_NUM_FACT is D. It rebuilds the journaux field on each call and returns
        /// that same list. Errors are rethrown as a plain Exception carrying the original message.
        /// </summary>
        public List<BRIDATOEntiteJournalRecuperation> GetJournauxAvecNumeroFacture()
        {
            try
            {
                List<Modeles.Donnee.Compta.Journal> JournalRequest = new List<Modeles.Donnee.Compta.Journal>();
                journaux = new List<BRIDATOEntiteJournalRecuperation>();

                StringBuilder req = new StringBuilder();
                req.AppendLine("SELECT JNL_CODE, JNL_LIB, JNL_NATURE, JNL_TYPE, JNL_CF0, JNL_NUM_FACT, JNL_DATE_BLOQ, ARBOGED_ID, JNL_DER_MOIS, JNL_DER_ANNEE FROM JOURNAL");

                _wscompta.Selects<Modeles.Donnee.Compta.Journal>(_wscompta.NomBaseCompta(), "JOURNAL", req.ToString(), JournalRequest);

                foreach (Modeles.Donnee.Compta.Journal item in JournalRequest)
                {
                    DateTime? dateBloquage = item.JNL_DATE_BLOQ;
                    // The period reads as a two-digit month, a slash and the year (month 3 gives
                    // 03/ then the year). It is null unless both month and year are positive.
                    string Periode = item.JNL_DER_MOIS > 0 && item.JNL_DER_ANNEE > 0 ? $"{item.JNL_DER_MOIS:D2}/{item.JNL_DER_ANNEE}" : null;

                    // DateTime.MinValue stands for no block date and becomes null.
                    journaux.Add(new BRIDATOEntiteJournalRecuperation
                    {
                        Code = item.JNL_CODE,
                        Libelle = item.JNL_LIB,
                        Nature = (BRIDATOEnumJournalNature)item.JNL_NATURE,
                        TypeDeSaisie = item.JNL_TYPE,
                        CompteDeTresorerie = item.JNL_CF0,
                        NumeroFacture = NumeroFactureActifDossier() && item.JNL_NUM_FACT == "D",
                        DateBloquage = item.JNL_DATE_BLOQ != DateTime.MinValue ? dateBloquage : null,
                        IdRubriqueGed = item.ARBOGED_ID,
                        PeriodeDerniereSaisie = Periode,
                    });
                }

                return journaux;
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de récupérer la liste des journaux avec numéro de facture : " + e.Message);
            }
        }
        /// <summary>
        /// Builds the query from the select, join and where helpers in that order, passing the year
        /// of DOS_DEB_EX0 to the where part, then maps each row to the entity.
        /// </summary>
        public List<BRIDATOEntiteEcritureSupprimee> RecupererEcrituresSupprimees(FiltreRecupEcrSupprimees filtre)
        {
            List<EcritureSupprimee> ecritures = new List<EcritureSupprimee>();

            StringBuilder req = new StringBuilder();
            req.AppendLine(GetSelectReqEcrSupprimees());
            req.AppendLine(GetJoinReqEcrSupprimees());
            req.AppendLine(GetWhereReqEcrituresSupprimees(filtre, GetDossier().DOS_DEB_EX0.Year));

            _wscompta.Selects<EcritureSupprimee>(_wscompta.NomBaseCompta(), TABLE_ECRITURE_SUPPRIMEE, req.ToString(), ecritures);
            return ecritures.Select(item => new BRIDATOEntiteEcritureSupprimee(item)).ToList();
        }

        /// <summary>
        /// Runs two checks: an end date before the start date, and either bound earlier than the
        /// first exercise start. Both bounds are optional; with neither set, the list returns
        /// before any parameter is read.
        /// </summary>
        public List<ErreurEcriture> ControlerFiltreEcrituresSupprimees(FiltreRecupEcrSupprimees filtre)
        {
            List<ErreurEcriture> erreurs = new List<ErreurEcriture>();

            DateTime? debut = filtre.DateDebutSuppressionEcriture;
            DateTime? fin = filtre.DateFinSuppressionEcriture;

            if (debut.HasValue && fin.HasValue && fin.Value < debut.Value)
            {
                erreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.PeriodeSuppressionIncorrecte));
            }

            if (!debut.HasValue && !fin.HasValue)
            {
                return erreurs;
            }

            // On ne permet pas de dépasser le premier exercice de la comptabilité
            DateTime premierExercice = ObtenirDateDebutPremierExercice();
            // && binds tighter than ||, so each bound is compared only when it has a value.
            if (debut.HasValue && debut.Value < premierExercice || fin.HasValue && fin.Value < premierExercice)
            {
                erreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.DateAnterieurPremierExercice));
            }

            return erreurs;
        }

        /// <summary>
        /// Walks PAR_DEB_EX1 through PAR_DEB_EX9 in order and keeps the last set value before the
        /// first unset one (DateTime.MinValue). With EX1 and EX2 set and EX3 unset it returns EX2.
        /// With none set it returns DOS_DEB_EX0.
        /// </summary>
        private DateTime ObtenirDateDebutPremierExercice()
        {
            ParametreCompta param = GetParametreCompta();
            DateTime premierExercice = GetDossier().DOS_DEB_EX0;

            DateTime[] valeurs =
            {
                param.PAR_DEB_EX1, param.PAR_DEB_EX2, param.PAR_DEB_EX3, param.PAR_DEB_EX4, param.PAR_DEB_EX5,
                param.PAR_DEB_EX6, param.PAR_DEB_EX7, param.PAR_DEB_EX8, param.PAR_DEB_EX9
            };

            foreach (DateTime exo in valeurs)
            {
                if (exo <= DateTime.MinValue) break;
                premierExercice = exo;
            }

            return premierExercice;
        }

        /// <summary>
        /// Engines other than MySQL get a #-delimited month-first literal, and MySQL gets a quoted
        /// year-first string.
        /// </summary>
        private string FormaterDateSqlEcritureSupprimee(DateTime date)
        {
            if (!_wscompta.EstMoteurMysql(_wscompta.NomBaseCompta()))
            {
                return $"#{date:MM/dd/yyyy HH:mm:ss}#";
            }

            return $"'{date:yyyy-MM-dd HH:mm:ss}'";
        }

        /// <summary>
        /// Column list for deleted lines. CPT_LIB comes from the joined COMPTE table.
        /// </summary>
        private string GetSelectReqEcrSupprimees()
        {
            StringBuilder req = new StringBuilder();

            req.AppendLine("SELECT");
            req.AppendLine(" ES.ES_CODE, ES.ES_DATE_SUPPR, ES.ES_COL_SUPPR,");
            req.AppendLine(" ES.JNL_CODE, ES.ECR_ANNEE, ES.ECR_MOIS, ES.LE_JOUR, ES.CPT_CODE,");
            req.AppendLine(" CPT.CPT_LIB AS CPT_LIB,");
            req.AppendLine(" ES.LE_PIECE, ES.LE_LIB, ES.LE_FACTURE, ES.LE_REGL, ES.LE_QTE, ES.UN_CODE,");
            req.AppendLine(" ES.LE_DEB_PIV, ES.LE_CRE_PIV, ES.ECR_GED, ES.ECR_CODE, ES.LE_CODE");

            return req.ToString();
        }

        /// <summary>
        /// The LEFT JOIN keeps deleted lines whose account is no longer in COMPTE, with CPT_LIB
        /// null for them.
        /// </summary>
        private string GetJoinReqEcrSupprimees()
        {
            return "FROM ECRITURE_SUPPRIMEE AS ES" +
                    " LEFT JOIN COMPTE AS CPT ON ES.CPT_CODE = CPT.CPT_CODE";
        }
    }
}

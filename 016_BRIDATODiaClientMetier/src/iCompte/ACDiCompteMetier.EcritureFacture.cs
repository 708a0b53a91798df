/*
 * Turns an invoice object into an accounting entry, sent as semicolon-separated text lines through
 * a COM wrapper, and rebuilds invoice objects from stored entries. GenererEcritureFacture checks
 * the invoice against the journal, account and VAT tables. It then writes a header line, one TTC
 * line, and for each item one HT line plus an optional VAT line, with the debit or credit side
 * chosen by AffecterDebitCreditFacture. The three loaders gather lookup tables and hand them to
 * ChargerEcritureFacture, which reads ordered lines back on the same layout. The last region
 * passes OCR documents to a new MetierTalravex per call.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.iCompte.MetierCom;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using static BRIDATO.ICompte.Gestion.Entites.Enums.Facture;
using BRIDATO.ICompte.Gestion.Entites.IDepot;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using static BRIDATO.Util.ACDOCR;
using static TALRAVEX.BRIDATOTalravex;
using System;
using System.Collections.Generic;
using System.Linq;
using Type = BRIDATO.ICompte.Gestion.Entites.Enums.Facture.Type;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        #region Fonctions de base
        public int GenererEcritureFacture(EcrFacture ecrFacture)
        {
            // -1 is the sentinel for "no entry"; it is returned as is only for a null invoice,
            // since every later failure throws instead.
            int ecrCode = -1;

            // A null invoice returns -1 silently, before any logging or connection, unlike the
            // other checks, which throw.
            if (ecrFacture == null)
            {
                return ecrCode;
            }

            BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_API_METIER, string.Format("GenererEcritureFacture --> ecrCode = {0}, docId = {1}", ecrFacture.ecrCode, ecrFacture.docId));

            // The connection is opened before validation and disposed when the using block ends,
            // whether the method returns or throws.
            using (MetierICompteCOM com = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
            {
                // Detail lines are numbered from 0: the TTC line gets 0, then each HT line and
                // each VAT line takes the next number.
                int numLie = 0;
                // The first entry added is the header line; each detail line follows, and the list
                // is joined into one string before the COM call.
                List<string> lignes = new List<string>();

                // Vérification du compte TTC
                if (string.IsNullOrEmpty(ecrFacture.cptTTC))
                {
                    throw new BRIDATOException("Le compte TTC doit être renseignée !");
                }

                // Vérification du journal
                Journal journal = RecupJournal(ecrFacture.journal);
                // An unknown journal code stops generation before any line is built.
                if (journal == null)
                {
                    throw new BRIDATOException(string.Format("Le Journal \"{0}\" n'existe pas !", ecrFacture.journal));
                }
                else
                {
                    // A null dateFacture makes this lifted comparison false, so a missing date
                    // passes here and is rejected by the HasValue check below. A date equal to
                    // DateBloq is refused, since the test is <=.
                    if (ecrFacture.dateFacture <= journal.DateBloq)
                    {
                        throw new BRIDATOException(string.Format("La saisie de facture avant le {0}  est interdite sur ce journal !", journal.DateBloq.ToString("d")));
                    }
                }

                // On récupére le type facture
                Type typeFacture = journal.GetNature() == Journal.JnlNature.VE ? Type.Vente : Type.Achat;

                // On verifie les dates
                if (!ecrFacture.dateFacture.HasValue)
                {
                    throw new BRIDATOException("La date de la facture doit être renseignée !");
                }
                // Year and month go only into the header line; the day is repeated on every detail
                // line.
                int annee = ecrFacture.dateFacture.Value.Year;
                int mois = ecrFacture.dateFacture.Value.Month;
                int jour = ecrFacture.dateFacture.Value.Day;

                // ecrCode -1 marks a new entry, and only then is a second entry for the same docId
                // refused. An update with a real code skips this check.
                if (ecrFacture.ecrCode == -1)
                {
                    Ecriture[] tabEcr = RecupEcrituresParDocId(ecrFacture.docId);
                    if (tabEcr != null && tabEcr.Length > 0)
                    {
                        throw new BRIDATOException(string.Format("Il existe déjà une écriture avec ce document ! (docId = {0})", ecrFacture.docId));
                    }
                }

                // The document id is carried in the GED field of the header so the entry can later
                // be found by docId.
                string ged = string.Format("PANIERE={0}", ecrFacture.docId);
                // Header fields in order: year, month, entry code (-1 for new), journal code, GED
                // text, reference constant.
                lignes.Add(string.Format("{0};{1};{2};{3};{4};{5}", annee, mois, ecrFacture.ecrCode, ecrFacture.journal, ged, ECR_REF_IDEPOT));

                Compte[] tabCpt = RecupComptes();
                string pieceRef = ecrFacture.numRef;
                string lib = "Facture i-Dépôt";
                // Label fallback: an empty libEcr gives "Facture " plus the TTC account's label
                // when that account exists, otherwise "Facture i-Dépôt".
                if (string.IsNullOrEmpty(ecrFacture.libEcr))
                {
                    Compte cptTTC = tabCpt.FirstOrDefault(c => c.Id == ecrFacture.cptTTC);
                    if (cptTTC != null)
                    {
                        lib = "Facture " + cptTTC.Lib;
                    }
                }
                else
                {
                    lib = ecrFacture.libEcr;
                }
                lib = lib.Replace(";", ""); // On supprimer les ";" pour ne pas qu'il y est des problemes
                string echeance = string.Empty;
                if (ecrFacture.dateEcheance.HasValue)
                {
                    // The due date is written as dd/MM/yyyy, or left empty so that field stays
                    // blank on the TTC line.
                    echeance = ecrFacture.dateEcheance.Value.ToString("dd/MM/yyyy");
                }
                double debit = 0;
                double credit = 0;
                // 'R' is the default payment mode when the invoice carries none; the reader falls
                // back to the same 'R' when the stored mode is empty.
                char regl = 'R';
                if (ecrFacture.modeReglement != null)
                {
                    regl = ecrFacture.modeReglement.id;
                }

                // Example: a purchase, not a credit note, with TTC account "F001" and 120.0 puts
                // 120 in credit and leaves debit at 0.
                AffecterDebitCreditFacture(typeFacture, ecrFacture.cptTTC, ecrFacture.mtTTC, ecrFacture.avoir, ref debit, ref credit);
                // The TTC line has 13 fields (due date and payment mode included), while HT and
                // VAT lines have 11.
                lignes.Add(string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}", numLie, -1, jour, pieceRef, lib, debit, credit, ecrFacture.cptTTC.Trim(), string.Empty, echeance, -1, string.Empty, regl));
                numLie++;

                Tva[] tabTva = RecupTvas();

                // An empty item array yields an entry with only the header and the TTC line.
                foreach (EcrHtTva ht in ecrFacture.tabEcrHtTva)
                {
                    // Controle
                    Compte poste = tabCpt.FirstOrDefault(c => c.Id == ht.poste.Id);
                    if (poste == null)
                    {
                        throw new BRIDATOException(string.Format("Le compte \"{0}\" n'existe pas !", ht.poste.Id));
                    }

                    // The VAT rate is picked from the item account's TvaCode and the invoice date,
                    // so a rate change over time is followed.
                    Tva tvaCode = ChercherTvaParCodeDate(tabTva, poste.TvaCode, ecrFacture.dateFacture.Value);
                    string tvaCodeCompte = tvaCode != null ? tvaCode.Code : string.Empty;
                    string cptTva = string.Empty;
                    switch (typeFacture)
                    {
                        case Type.Achat:
                            // Purchases need a deductible VAT account and sales a collected one; a
                            // missing rate or account throws before any line for this item is
                            // added.
                            if (tvaCode == null || string.IsNullOrEmpty(tvaCode.CptDeductible))
                            {
                                throw new BRIDATOException("Compte de TVA inexistant !");
                            }
                            cptTva = tvaCode != null ? tvaCode.CptDeductible : string.Empty;
                            break;
                        case Type.Vente:
                            if (tvaCode == null || string.IsNullOrEmpty(tvaCode.CptCollectee))
                            {
                                throw new BRIDATOException("Compte de TVA inexistant !");
                            }
                            cptTva = tvaCode != null ? tvaCode.CptCollectee : string.Empty;
                            break;
                        default:
                            throw new BRIDATOException("Type de facture non determiné !");
                    }

                    // tvaCode is non-null here, because the switch above throws whenever it is
                    // null.
                    if (tvaCode.Taux != 0)
                    {
                        // Example for code "ONI": HT 100 with VAT 20 becomes HT 120 with VAT 0, so
                        // no VAT line is written for the item.
                        if (tvaCodeCompte.ToUpper() == "ONI") // on passe la TVA en montant HT
                        {
                            ht.montantHt += ht.montantTva;
                            ht.montantTva = 0;
                        }
                        else if (ht.montantTva == 0 && !poste.IntraComm)
                        {
                            // A non-zero rate with no VAT amount on a non-intra-community account
                            // tags the HT line with CODE_TVA_NON_AFFECTE instead of the rate code.
                            tvaCodeCompte = CODE_TVA_NON_AFFECTE;
                        }
                    }

                    // Both sides are reset because AffecterDebitCreditFacture sets only one of
                    // them and would leave the previous line's value on the other.
                    debit = 0;
                    credit = 0;
                    // The side is chosen from the item account, so an item account starting with
                    // "F" or "C" follows the same rules as a third-party account.
                    AffecterDebitCreditFacture(typeFacture, ht.poste.Id, ht.montantHt, ecrFacture.avoir, ref debit, ref credit);
                    lignes.Add(string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}", numLie, -1, jour, pieceRef, lib, debit, credit, poste.Id.Trim(), tvaCodeCompte, string.Empty, -1));
                    numLie++;

                    // A VAT line is written only for a positive amount; zero, including after the
                    // "ONI" case, writes none.
                    if (ht.montantTva > 0)
                    {
                        debit = 0;
                        credit = 0;
                        // The side is decided from the item account, not the VAT account, so the
                        // VAT line lands on the same side as its HT line.
                        AffecterDebitCreditFacture(typeFacture, ht.poste.Id, ht.montantTva, ecrFacture.avoir, ref debit, ref credit);
                        lignes.Add(string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}", numLie, -1, jour, pieceRef, lib, debit, credit, cptTva.Trim(), string.Empty, string.Empty, -1));
                        numLie++;
                    }
                }

                // on créer le string qui servira de parametre
                string ecr = string.Empty;
                // Every line, the last one included, ends with Environment.NewLine.
                foreach (string l in lignes)
                {
                    ecr += l + Environment.NewLine;
                }

                try
                {
                    // The COM call returns the code of the created or updated entry, which
                    // replaces the -1 sentinel.
                    ecrCode = com.ExecuterFonctioniCompteCOM<int>(ic => ic.MajEcritureFacture(ecr));
                    BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_API_METIER, string.Format("BridatoICompteMetierCom.MajEcritureFacture --> Result = {0}", ecrCode));

                    // Note
                    if (!string.IsNullOrEmpty(ecrFacture.note))
                    {
                        // The note is attached afterwards by reading the new entry back and saving
                        // it, with bare "\n" turned into the platform newline.
                        Ecriture ecr1 = RecupEcriture(ecrCode);
                        if (ecr1 != null)
                        {
                            ecr1.Note = ecrFacture.note.Replace("\n", Environment.NewLine);
                            SauverEcriture(ecr1);
                        }
                    }

                    // On met à jour la tâche
                    Tache tache = RecupTachesParEcrCode(ecrFacture.ecrCode).FirstOrDefault();
                    // The task is found by the incoming code, which is -1 for a new entry, then
                    // relinked to the returned code and marked 100% done.
                    if (tache != null)
                    {
                        tache.EcrCode = ecrCode;
                        tache.Avancement = 100;
                        tache.Termine = true;
                        SauverTache(tache);
                    }
                }
                catch (Exception e)
                {
                    // Any failure here, including one from the note or task step after the entry
                    // already exists, is rethrown keeping only its message.
                    throw new BRIDATOException(e.Message);
                }

                return ecrCode;
            }
        }

        /// <summary>
        /// Mettre le débit et le crédit en fonction du type de facture.
        /// </summary>
        /// <param name="type">Le type de facture</param>
        /// <param name="cptCode">Le compte de la facture.</param>
        /// <param name="montant">Le montant du compte.</param>
        /// <param name="avoir">Si c'est un avoir ou non.</param>
        /// <param name="debit">Le débit</param>
        /// <param name="credit">Le crédit</param>
        private void AffecterDebitCreditFacture(Type type, string cptCode, double montant, bool avoir, ref double debit, ref double credit)
        {
            // Negative amounts are refused; credit notes are instead shown by the avoir flag,
            // which swaps the sides.
            if (montant < 0)
            {
                throw new BRIDATOException("Les montants de la facture ne doivent pas être négatif !");
            }
            if (string.IsNullOrEmpty(cptCode) || cptCode.Length < 1)
            {
                throw new BRIDATOException("Longueur du compte incorrect !");
            }

            // Purchase: an account starting "F" goes to credit and any other to debit; a credit
            // note reverses this. Sale: an account starting "C" goes to debit and any other to
            // credit; a credit note reverses this. Any other type leaves both sides untouched.
            // Example: a sale credit note on "C01" for 50 sets credit = 50.
            switch (type)
            {
                case Type.Achat:
                    if (avoir)
                    {
                        if (cptCode.StartsWith("F"))
                        {
                            debit = montant;
                        }
                        else
                        {
                            credit = montant;
                        }
                    }
                    else
                    {
                        if (cptCode.StartsWith("F"))
                        {
                            credit = montant;
                        }
                        else
                        {
                            debit = montant;
                        }
                    }
                    break;
                case Type.Vente:
                    if (avoir)
                    {
                        if (cptCode.StartsWith("C"))
                        {
                            credit = montant;
                        }
                        else
                        {
                            debit = montant;
                        }
                    }
                    else
                    {
                        if (cptCode.StartsWith("C"))
                        {
                            debit = montant;
                        }
                        else
                        {
                            credit = montant;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Loads one entry by code and turns it into an invoice object, with its task and lookup
        /// tables.
        /// </summary>
        public EcrFacture ChargerEcritureFactureParCode(int ecrCode)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_API_METIER, string.Format("ChargerEcritureFactureParCode --> ecrCode = {0}", ecrCode));

            // -1 returns null at once; an unknown code gives a null entry, and
            // ChargerEcritureFacture then returns null.
            if (ecrCode == -1)
            {
                return null;
            }

            Ecriture ec = RecupEcriture(ecrCode);
            LigneEcriture[] tab_le = ec != null ? RecupLigneEcrituresParEcrCode(ec.Id) : null;
            ICompte.Gestion.Entites.Commun.C_Compta.Categorie[] tab_cat = RecupCategoriesDossierEnCours();
            Compte[] tab_cpt = RecupComptes();
            Tva[] tab_tva = RecupTvas();
            Tache tache = RecupTachesParEcrCode(ecrCode).FirstOrDefault();
            TacheEcriture tc = tache != null ? tache.ToTacheEcriture() : null;
            Echeance[] tab_ech = RecupEcheances();
            Journal[] tab_jnl = RecupJournals();

            return ChargerEcritureFacture(ec, tab_le, tab_cat, tab_cpt, tab_tva, tc, tab_ech, tab_jnl);
        }

        /// <summary>
        /// Same as loading by code, but finds the entry through the document id stored in its GED
        /// field.
        /// </summary>
        public EcrFacture ChargerEcritureFactureParDocId(long docId)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_API_METIER, string.Format("ChargerEcritureFactureParDocId --> docId = {0}", docId));

            if (docId == -1)
            {
                return null;
            }

            // Only the first entry found for the document is used.
            Ecriture ec = RecupEcrituresParDocId(docId).FirstOrDefault();
            LigneEcriture[] tab_le = ec != null ? RecupLigneEcrituresParEcrCode(ec.Id) : null;
            ICompte.Gestion.Entites.Commun.C_Compta.Categorie[] tab_cat = RecupCategoriesDossierEnCours();
            Compte[] tab_cpt = RecupComptes();
            Tva[] tab_tva = RecupTvas();
            // A missing entry returns null here, after the line, category, account and VAT tables
            // have been loaded.
            if (ec == null)
            {
                return null;
            }

            Tache tache = RecupTachesParEcrCode(ec.Id).FirstOrDefault();
            TacheEcriture tc = tache != null ? tache.ToTacheEcriture() : null;
            Echeance[] tab_ech = RecupEcheances();
            Journal[] tab_jnl = RecupJournals();

            return ChargerEcritureFacture(ec, tab_le, tab_cat, tab_cpt, tab_tva, tc, tab_ech, tab_jnl);
        }

        /// <summary>
        /// Rebuilds every entry whose GED field starts with the document marker, loading each
        /// lookup table once for all of them.
        /// </summary>
        public EcrFacture[] ChargerEcritureFactureIDepot()
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_API_METIER, "ChargerEcritureFactureIDepot");

            List<EcrFacture> lst_ecfact = new List<EcrFacture>();

            // The selection fills the table's Entites, which is read on the next line, so the two
            // calls must stay in this order.
            ContexteD_Compta.TableEcriture.SelectEnrsParCondition("(ECR_GED Like 'PANIERE;%')", "", "");
            Ecriture[] tab_ec = ContexteD_Compta.TableEcriture.Entites;
            // No match returns an empty array, not null.
            if (tab_ec.Length == 0)
            {
                return lst_ecfact.ToArray();
            }

            // On recupére les info necéssaires
            List<int> lst_ecrCode = tab_ec.Select(e => e.Id).ToList();
            // Lines for all selected entries are fetched in one call; ChargerEcritureFacture
            // filters them per entry.
            LigneEcriture[] tab_le = ContexteD_Compta.TableLigneEcriture.SelectEntitesParEcrCode(lst_ecrCode);
            ICompte.Gestion.Entites.Commun.C_Compta.Categorie[] tab_cat = RecupCategoriesDossierEnCours();
            Compte[] tab_cpt = RecupComptes();
            Tva[] tab_tva = RecupTvas();
            // Tasks without a linked entry (EcrCode <= 0) are dropped before matching by entry
            // code.
            Tache[] tab_tache = RecupTaches().Where(t => t.EcrCode > 0).ToArray();
            Echeance[] tab_ech = RecupEcheances();
            Journal[] tab_jnl = RecupJournals();

            // On boucle sur les écritures pour transformer en normal DiaClient
            foreach (Ecriture ec in tab_ec)
            {
                Tache tache = tab_tache.FirstOrDefault(t => t.EcrCode == ec.Id);
                TacheEcriture tc = tache != null ? tache.ToTacheEcriture() : null;

                EcrFacture ecf = ChargerEcritureFacture(ec, tab_le, tab_cat, tab_cpt, tab_tva, tc, tab_ech, tab_jnl);
                // Entries with no lines come back null and are left out of the result.
                if (ecf != null)
                {
                    lst_ecfact.Add(ecf);
                }
            }

            return lst_ecfact.ToArray();
        }

        /// <summary>
        /// Rebuilds an invoice from an entry and preloaded tables. The first line by Ordre is read
        /// as the TTC line, and later lines as HT lines each followed by an optional VAT line.
        /// Returns null when the entry is null or has no lines, and throws when its journal is
        /// unknown.
        /// </summary>
        private EcrFacture ChargerEcritureFacture(Ecriture ecriture, LigneEcriture[] tableLigneEcriture,
            ICompte.Gestion.Entites.Commun.C_Compta.Categorie[] tableCategorie, Compte[] tableCompte, Tva[] tableTva,
            TacheEcriture tache, Echeance[] tableEcheance, Journal[] tableJournal)
        {
            if (ecriture == null || tableLigneEcriture == null || tableLigneEcriture.Length == 0)
            {
                return null;
            }

            // Sorting by Ordre puts the TTC line first, matching the order in which
            // GenererEcritureFacture wrote them.
            tableLigneEcriture = tableLigneEcriture.Where(l => l.EcrCode == ecriture.Id).OrderBy(l => l.Ordre).ToArray();
            if (tableLigneEcriture == null || tableLigneEcriture.Length == 0)
            {
                return null;
            }

            // Je crée l'écriture facture
            EcrFacture ecrFacture = new EcrFacture();
            ecrFacture.ecrCode = ecriture.Id;
            ecrFacture.journal = ecriture.JnlCode;

            Journal jnl = tableJournal.FirstOrDefault(j => j.Id == ecrFacture.journal);
            if (jnl == null)
            {
                throw new BRIDATOException(string.Format("Le Journal \"{0}\" n'existe pas !", ecrFacture.journal));
            }

            // The day comes from the first line, since the entry itself stores only year and
            // month.
            ecrFacture.dateFacture = new DateTime(ecriture.Annee, ecriture.Mois, tableLigneEcriture[0].Jour);
            ecrFacture.libEcr = tableLigneEcriture[0].Lib;
            ecrFacture.numRef = tableLigneEcriture[0].Piece;
            string[] tab = ecriture.Ged.Split(';');
            // The document id is the second ';'-separated field of the GED text, e.g. "A;42" gives
            // 42; with no separator it is -1, and a non-numeric field makes long.Parse throw.
            ecrFacture.docId = tab.Length > 1 ? long.Parse(tab[1]) : -1;
            ecrFacture.cptTTC = tableLigneEcriture[0].CptCode;

            Type type = jnl.GetNature() == Journal.JnlNature.VE ? Type.Vente : Type.Achat;
            // A credit note is inferred from the side of the TTC line: debit for a purchase,
            // credit for a sale.
            ecrFacture.avoir = type == Type.Achat ? tableLigneEcriture[0].DebOrg > 0 : tableLigneEcriture[0].CreOrg > 0;
            // The payment mode is the first character of the line's Regl field, or 'R' if that
            // field is empty.
            ecrFacture.modeReglement = RecupModeReglement(tableLigneEcriture[0].Regl.Length >= 1 ? tableLigneEcriture[0].Regl[0] : 'R');

            if (type == Type.Achat)
            {
                // For a purchase the TTC amount is read from credit, or from debit for a credit
                // note; a sale reads the opposite sides.
                ecrFacture.mtTTC = !ecrFacture.avoir ? tableLigneEcriture[0].CreOrg : tableLigneEcriture[0].DebOrg;
            }
            else
            {
                ecrFacture.mtTTC = !ecrFacture.avoir ? tableLigneEcriture[0].DebOrg : tableLigneEcriture[0].CreOrg;
            }
            ecrFacture.note = ecriture.Note;

            // On récupére la date d'échéance
            Echeance echeance = tableEcheance.FirstOrDefault(e => e.LeCode == tableLigneEcriture[0].Id);
            // A due-date row linked to the TTC line supplies the due date, and its payment mode
            // overrides the one read from the line.
            if (echeance != null)
            {
                ecrFacture.dateEcheance = echeance.Date;
                ecrFacture.modeReglement = RecupModeReglement(echeance.Regl.Length >= 1 ? echeance.Regl[0] : 'R');
            }

            List<EcrHtTva> htTvas = new List<EcrHtTva>();

            // The loop starts at 1 to skip the TTC line; i is also advanced inside the loop when a
            // VAT line is used.
            for (int i = 1; i < tableLigneEcriture.Length; i++)
            {
                EcrHtTva htTva = new EcrHtTva();

                Compte cpt = tableCompte.FirstOrDefault(c => c.Id == tableLigneEcriture[i].CptCode);
                // A line whose account is not in the account table is skipped with no item
                // created.
                if (cpt == null)
                {
                    continue;
                }
                htTva.poste = cpt.ToPoste();

                ICompte.Gestion.Entites.Commun.C_Compta.Categorie cat = ChercherCategParCompte(tableCategorie, htTva.poste.Id);
                htTva.categorie = cat != null ? cat.ToJsonCategorie() : null;

                // dateFacture.Value is safe here, since it was set from the entry just above.
                Tva tv = ChercherTvaParCodeDate(tableTva, cpt.TvaCode, ecrFacture.dateFacture.Value);
                htTva.tva = tv != null ? tv.ToJsonTva() : null;

                if (type == Type.Achat)
                {
                    htTva.montantHt = !ecrFacture.avoir ? tableLigneEcriture[i].DebOrg : tableLigneEcriture[i].CreOrg;
                }
                else
                {
                    htTva.montantHt = !ecrFacture.avoir ? tableLigneEcriture[i].CreOrg : tableLigneEcriture[i].DebOrg;
                }

                // A following line whose account starts with "445" is taken as this item's VAT and
                // consumed by i++. Example: TTC, 607, 44566, 606 gives two items, the first with
                // VAT and the second with 0. The Substring call needs at least three characters in
                // that account code.
                if (i + 1 < tableLigneEcriture.Length && tableLigneEcriture[i + 1].CptCode.Substring(0, 3).Equals("445"))
                {
                    if (type == Type.Achat)
                    {
                        htTva.montantTva = !ecrFacture.avoir ? tableLigneEcriture[i + 1].DebOrg : tableLigneEcriture[i + 1].CreOrg;
                    }
                    else
                    {
                        htTva.montantTva = !ecrFacture.avoir ? tableLigneEcriture[i + 1].CreOrg : tableLigneEcriture[i + 1].DebOrg;
                    }

                    i++;
                }
                else
                {
                    htTva.montantTva = 0;
                }
                htTvas.Add(htTva);

            }
            ecrFacture.tabEcrHtTva = htTvas.ToArray();
            // The task is attached as given; null when no task is linked to the entry.
            ecrFacture.tache = tache;

            return ecrFacture;
        }

        /// <summary>
        /// Deletes the entry tied to a document id; -1 or no matching entry counts as success and
        /// returns true.
        /// </summary>
        public bool SupprimerEcritureParDocId(long docId)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_API_METIER, string.Format("SupprimerEcritureParDocId --> docId = {0}", docId));

            if (docId == -1)
            {
                return true;
            }

            Ecriture ec = RecupEcrituresParDocId(docId).FirstOrDefault();
            // Only the first entry found for the document is deleted, and the result is whatever
            // SupprimerEcriture returns.
            return ec != null ? SupprimerEcriture(ec.Id) : true;
        }
        #endregion

        #region TALRAVEX
        /// <summary>
        /// Returns the invoice read by Talravex as is, without turning it into an EcrFacture,
        /// unlike RecupInfoFactureTalravex below.
        /// </summary>
        public Facture RecupererInfoFacture(OCRDocument document, Type typeFacture)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_API_METIER, "RecupererInfoFacture (CEW)");

            // A new MetierTalravex is created on each call for the given invoice type.
            MetierTalravex metier = new MetierTalravex(this, typeFacture);
            return metier.RecupInfoFactureTalravex(document);
        }

        public EcrFacture RecupInfoFactureTalravex(OCRDocument document, Type typeFacture)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LOG_API_METIER, "RecupInfoFactureTalravex (IAcquisition)");

            // On récupére les information à partir de TALRAVEX
            MetierTalravex metier = new MetierTalravex(this, typeFacture);
            TALRAVEX.BRIDATOTalravex.Facture mrfFact = metier.RecupInfoFactureTalravex(document);

            // The same MetierTalravex instance that read the document is passed to the conversion,
            // together with the invoice type.
            return ChargerInfoFactureTalravex(metier, mrfFact, typeFacture);
        }

        #endregion
    }
}

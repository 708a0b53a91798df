/*
 * Validates an accounting entry (écriture) and its lines against the accounting settings, and
 * returns every problem found as a list of ErreurEcriture; an empty list means the entry passed.
 * The checks run in two phases. First come the entry-level checks: date, line count, fiscal year,
 * definitive-edition cutoff and journal. If any of these fail, the method returns at once.
 * Otherwise it checks the balance, each line in turn (account, invoice number, VAT, payment mode,
 * due dates, analytics, period), and finally the currency. The method also edits the entry it is
 * given: it reformats GED references, shortens long labels and drops due dates when the journal
 * does not allow them.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.SQL;
using Bridato.UtilsDivers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        /// <summary>
        /// Collects errors instead of throwing, so a caller gets every problem in one pass; several
        /// checks below avoid adding the same error code twice.
        /// </summary>
        public List<ErreurEcriture> ControlerEcriture(BRIDATOEntiteEcriture ecriture)
        {
            List<ErreurEcriture> listeErreurs = new List<ErreurEcriture>();

            // DateTime.MinValue from DateEcriture is treated as an unreadable date and checked
            // just below; the value is still passed on to the fiscal-year check.
            var dateEcriture = this.DateEcriture(ecriture);
            // The GED reference is reformatted on the entry itself before any check, so the
            // caller's object carries the formatted value afterwards.
            ecriture.ReferenceGed = FormaterIdentifiantGED(ecriture.ReferenceGed);

            if (dateEcriture == DateTime.MinValue)
            {
                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.DateInvalide));
            }
            // Fewer than two lines (per NombreLignesEcriture) cannot make a balanced entry, so
            // both zero and one line are rejected here.
            if (this.NombreLignesEcriture(ecriture) < 2)
            {
                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.EcritureSansLigne));
            }
            // The definitive-edition cutoff is only tested when the date falls inside the fiscal
            // year. A date equal to the cutoff is also rejected (<=), so an entry dated on the
            // edition day fails.
            if (!this.DateDansExercice(dateEcriture))
            {
                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.DateNonCompriseNM1, dateEcriture.ToString("dd/MM/yyyy")));
            }
            else if (dateEcriture <= this.DateEditionDefinitive())
            {
                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.DateAnterieurEditionDef));
            }
            // Journal errors are added before the early exit so that they count toward it.
            listeErreurs.AddRange(this.ControlerJournalEcriture(ecriture));
            // Stops at the first phase: the line checks below rely on a journal that exists,
            // because GetJournal's result is read for its type and nature.
            if (listeErreurs.Any())
            {
                return listeErreurs;//Inutile de gérer les écritures dans les journaux n'existant pas ou non actifs.
            }

            var journalG = this.GetJournal(ecriture.Journal);
            // Any non-zero balance is reported and its value goes into the error. The line checks
            // still run, so the caller also sees line problems on an unbalanced entry.
            var solde = this.SoldeEcriture(ecriture.LignesEcriture);

            if (solde != 0)
            {
                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.EcritureNonEquilibree, solde));
            }

            // Every check in this loop adds to the same list, so one entry can produce several
            // errors of the same kind from different lines, unless a check first looks for an
            // existing code.
            foreach (var ligne in ecriture.LignesEcriture)
            {
                // Each line's GED reference is reformatted in place, as the entry's was.
                ligne.ReferenceGed = FormaterIdentifiantGED(ligne.ReferenceGed);
                // On a journal of type "P", a GED reference on any line is refused, and the Any
                // test keeps the error to one entry in the list whatever the number of lines.
                if (journalG.JNL_TYPE == "P" && !string.IsNullOrEmpty(ligne.ReferenceGed))
                {
                    if (!listeErreurs.Any(x => x.Erreur == BRIDATOEnumErreursEcriture.ReferenceGEDPiece))
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.ReferenceGEDPiece));
                    }
                }
                // Piece numbers are limited to 16 characters; null or empty ones pass.
                if (!ligne.NumeroPiece.IsNullOrEmpty() && ligne.NumeroPiece.Length > 16)
                {
                    listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.PieceInvalide, ligne.NumeroPiece));
                }
                // When invoice numbers are active for the journal, only length (over 20
                // characters) is checked. When they are not, the first line that carries an
                // invoice number triggers NumeroFactureInactif once, and the Any guard skips later
                // lines.
                if (this.NumeroFactureActifJournal(ecriture.Journal))
                {
                    if (!string.IsNullOrEmpty(ligne.NumeroFacture) && ligne.NumeroFacture.Length > 20)
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.NumeroFactureInvalide, ligne.NumeroFacture));
                    }
                }
                else if (!listeErreurs.Any(x => x.Erreur == BRIDATOEnumErreursEcriture.NumeroFactureInactif))
                {
                    if (!string.IsNullOrEmpty(ligne.NumeroFacture))
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.NumeroFactureInactif, ecriture.Journal));
                    }
                }
                // The account branch is a chain: a blank account or one that fails
                // regexCaracteresAutorises stops the rest, so collective, no-entry and quantity
                // checks only run on a well-formed account code.
                if (string.IsNullOrWhiteSpace(ligne.Compte))
                {
                    listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.CompteNonSpecifie));
                }
                else if (!regexCaracteresAutorises.IsMatch(ligne.Compte))
                {
                    listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.CompteCaractereInterdit, ligne.Compte));
                }
                else
                {
                    // GetCompte is called again for each property read here and below; the checks
                    // assume it returns an account for any code that passed the regex.
                    if (this.GetCompte(ligne.Compte).CPT_COL)
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.CompteCollectif, ligne.Compte));
                    }
                    if (this.GetCompte(ligne.Compte).CPT_INTERDIT_SAISIE)
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.CompteInterditSaisie, ligne.Compte));
                    }
                    // Quantity checks only apply when the line carries a Quantite object; with
                    // quantities off in settings, its mere presence is an error.
                    if (ligne.Quantite != null)
                    {
                        if (!this.QuantiteActive())
                        {
                            listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.QuantiteInactive));
                        }
                        else if (string.IsNullOrEmpty(ligne.Quantite.CodeUnite1) && string.IsNullOrEmpty(ligne.Quantite.CodeUnite2))
                        {
                            listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.QuantiteManquante));
                        }
                        else
                        {
                            // Unit 2 without unit 1 is refused. When both are given they must
                            // differ, and each given unit must exist for the line's account. With
                            // CodeUnite1 "KG" and CodeUnite2 "KG", the same-unit error is added,
                            // and each unit is also looked up on the account.
                            if (string.IsNullOrEmpty(ligne.Quantite.CodeUnite1) && !string.IsNullOrEmpty(ligne.Quantite.CodeUnite2))
                            {
                                listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.CompteUniteInvalide, $"Il ne peut pas y avoir une quantité 2 sans quantité 1."));
                            }
                            if (!string.IsNullOrEmpty(ligne.Quantite.CodeUnite1) && !string.IsNullOrEmpty(ligne.Quantite.CodeUnite2) && ligne.Quantite.CodeUnite1 == ligne.Quantite.CodeUnite2)
                            {
                                listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.CompteUniteInvalide, $"Les deux quantités ne peuvent pas avoir la même unité."));
                            }
                            if (!string.IsNullOrEmpty(ligne.Quantite.CodeUnite1) && !this.VerifierExistenceUniteCompte(ligne.Compte, ligne.Quantite.CodeUnite1))
                            {
                                listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.CompteUniteInvalide, $"Il n'existe pas d'unité {ligne.Quantite.CodeUnite1} dans le compte {ligne.Compte}."));
                            }
                            if (!string.IsNullOrEmpty(ligne.Quantite.CodeUnite2) && !this.VerifierExistenceUniteCompte(ligne.Compte, ligne.Quantite.CodeUnite2))
                            {
                                listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.CompteUniteInvalide, $"Il n'existe pas d'unité {ligne.Quantite.CodeUnite2} dans le compte {ligne.Compte}."));
                            }
                        }
                    }
                }

                // A blank VAT code is ignored. An unknown code gives CodeTVAInexistant with the
                // code. A known code on an account that CompteHorsTaxe rejects gives
                // CodeTVACompteInvalide.
                if (!string.IsNullOrWhiteSpace(ligne.CodeTVA))
                {
                    if (this.CodeTVAExiste(ligne.CodeTVA))
                    {
                        if (!this.CompteHorsTaxe(ligne.Compte))
                        {
                            listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.CodeTVACompteInvalide));
                        }
                    }
                    else
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.CodeTVAInexistant, ligne.CodeTVA));
                    }
                }

                // Long labels are not an error: they are cut to their first 50 characters on the
                // line itself, so a 60-character label comes back as 50.
                if (!string.IsNullOrWhiteSpace(ligne.Libelle) && ligne.Libelle.Length > 50)
                {
                    ligne.Libelle = ligne.Libelle.Substring(0, 50);
                }

                // A line may carry a debit or a credit, not both. Both at zero is not checked
                // here.
                if (ligne.Credit != 0 && ligne.Debit != 0)
                {
                    listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.MontantDebitEtCredit));
                }

                // A payment mode must be valid per ModeReglementValide. When it is valid, it is
                // also refused if the account exists, the journal's nature is not Tresorerie, and
                // the account category is neither "C" nor "F". The error then carries the account
                // code taken from GetCompte.
                if (!string.IsNullOrWhiteSpace(ligne.ModeReglement))
                {
                    if (ModeReglementValide(ligne.ModeReglement))
                    {
                        if (this.CompteExiste(ligne.Compte) && journalG.JNL_NATURE != (int)Enums.Compta.BRIDATOEnumJournalNature.Tresorerie && this.GetCompte(ligne.Compte).CPT_CATEG != "C" && this.GetCompte(ligne.Compte).CPT_CATEG != "F")
                        {
                            listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.ModeReglementCompteInvalide, this.GetCompte(ligne.Compte).CPT_CODE));
                        }
                    }
                    else
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.ModeReglementInvalide, ligne.ModeReglement));
                    }
                }

                // Due dates are only processed when the line has some. If the journal has due
                // dates turned off, they are dropped from the line instead of being reported.
                if (ligne.Echeances != null)
                {
                    if (!this.EcheanceActiveJournal(ecriture.Journal))
                    {
                        ligne.Echeances = null; //Si le rapprochement de tiers en journal et en ligne n'est pas actif, on ne prend pas les échéances.
                    }
                    else
                    {
                        // Supplier and customer lines are recognised only by the account code's
                        // first letter, "F" or "C"; a null account counts as neither.
                        bool ligneFournisseur = ligne.Compte?.StartsWith("F") == true;
                        bool ligneTiers = ligne.Compte?.StartsWith("C") == true;

                        // The sum of the due dates must match the line amount, with a sign set by
                        // the side. A supplier credit of 100 needs due dates summing to +100, and
                        // a customer debit of 100 also needs +100. A supplier debit or customer
                        // credit of 100 (a credit note) needs -100. Any other line, such as one on
                        // an account not starting with F or C, is not checked for sum.
                        var soldeEch = this.SoldeEcheance(ligne.Echeances);

                        // Only the first matching branch applies; a line holding both debit and
                        // credit is already flagged above and is judged here by its credit side
                        // first.
                        if (ligne.Credit != 0 && ligneFournisseur)
                        {
                            if (soldeEch <= 0 || soldeEch != ligne.Credit)
                            {
                                listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.EcheanceSoldeIncorrect, $"Pour un achat fournisseur, la somme des échéances doit être positive et égale au montant de la ligne d'écriture."));
                            }

                        }
                        else if (ligne.Debit != 0 && ligneTiers)
                        {
                            if (soldeEch <= 0 || soldeEch != ligne.Debit)
                            {
                                listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.EcheanceSoldeIncorrect, $"Pour une vente client, la somme des échéances doit être positive et égale au montant de la ligne d'écriture."));
                            }

                        }
                        else if (ligne.Debit != 0 && ligneFournisseur)
                        {
                            if (soldeEch >= 0 || soldeEch != -ligne.Debit)
                            {
                                listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.EcheanceSoldeIncorrect, $"Pour un avoir fournisseur, la somme des échéances doit être négative et égale au montant de la ligne d'écriture."));
                            }

                        }
                        else if (ligne.Credit != 0 && ligneTiers)
                        {
                            if (soldeEch >= 0 || soldeEch != -ligne.Credit)
                            {
                                listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.EcheanceSoldeIncorrect, $"Pour un avoir client, la somme des échéances doit être négative et égale au montant de la ligne d'écriture."));
                            }

                        }

                    }

                    // Checked again because the branch above may have just set Echeances to null,
                    // in which case the per-due-date checks are skipped.
                    if (ligne.Echeances != null)
                    {
                        foreach (var echeance in ligne.Echeances)
                        {
                            // Each due date needs a non-zero amount and a valid payment mode; one
                            // error is added per failing due date.
                            if (echeance.Montant == 0)
                            {
                                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.EcheanceSansMontant));
                            }
                            if (!ModeReglementValide(echeance.Reglement))
                            {
                                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.EcheanceReglementInvalide, echeance.Reglement));
                            }
                        }
                    }
                }

                // Analytic lines require an account flagged "O" for analytics. Otherwise
                // AnalytiqueInactive is added once for the whole entry, however many lines carry
                // analytics.
                if (ligne.Analytiques != null && ligne.Analytiques.Count > 0)
                {
                    if (this.GetCompte(ligne.Compte).CPT_ANA != "O")
                    {
                        if (!listeErreurs.Any(x => x.Erreur == BRIDATOEnumErreursEcriture.AnalytiqueInactive))
                        {
                            listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.AnalytiqueInactive));
                        }
                    }
                    else
                    {
                        // The analytic total is compared in absolute value to the line amount,
                        // which is the debit when the credit is zero and otherwise the credit. A
                        // debit of 200 with analytics summing to -200 or +200 passes, and 150
                        // fails. When the totals do not match, no section or quantity check is
                        // done on that line.
                        var absSoldeAnalytique = Math.Abs(this.SoldeAnalytique(ligne.Analytiques));
                        var montantLigne = (ligne.Credit == 0 ? ligne.Debit : ligne.Credit);

                        if (absSoldeAnalytique != montantLigne)
                        {
                            listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.AnalytiqueSoldeIncorrect));
                        }
                        else
                        {
                            if (!(this.GetCompte(ligne.Compte).CPT_ANA == "O"))
                            {
                                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.AnalytiqueInactiveCompte, ligne.Compte));
                            }
                            else
                            {
                                // Analytic quantities are summed over all analytic entries of the
                                // line, and the sums are compared with the line's own quantity
                                // after the loop.
                                decimal totalQ1Analytique = 0;
                                decimal totalQ2Analytique = 0;
                                foreach (var analytique in ligne.Analytiques)
                                {
                                    totalQ1Analytique += analytique.Quantite;
                                    totalQ2Analytique += analytique.Quantite2;

                                    // The section list and accounting settings are fetched again
                                    // for each analytic entry.
                                    List<SectionAnalytique> sections = GetSectionsAnalytiquesBrut();
                                    ParametreCompta param = this.GetParametreCompta();

                                    // Each flag only asks whether the value appears somewhere in
                                    // its own level column, regardless of the other levels, which
                                    // is what the non-hierarchical mode below needs.
                                    bool existe3 = sections.Any(s => s.SEC_N1 == analytique.Section1);
                                    bool existe2 = sections.Any(s => s.SEC_N2 == analytique.Section2);
                                    bool existe1 = sections.Any(s => s.SEC_N3 == analytique.Section3);

                                    // Non-hierarchical mode checks each level on its own against
                                    // PAR_NIV_ANA. Level 1 needs Section1 and forbids 2 and 3;
                                    // level 2 needs 1 and 2 and forbids 3; level 3 needs all
                                    // three. Any other level value checks no section, only the
                                    // amounts below.
                                    if (param.PAR_ANA_NON_HIERARCHIQUE)
                                    {
                                        switch (param.PAR_NIV_ANA)
                                        {
                                            case 1:
                                                if (string.IsNullOrWhiteSpace(analytique.Section1) || !existe3)
                                                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante, $"Pour la gestion analytique de niveau 1, la section analytique 1 {analytique.Section1 ?? "non renseignée"} doit être renseignée et exister."));

                                                if (!string.IsNullOrWhiteSpace(analytique.Section2) || !string.IsNullOrWhiteSpace(analytique.Section3))
                                                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante, $"Pour la gestion analytique de niveau 1, seules les informations liées à Section1 doivent être renseignées."));

                                                break;

                                            case 2:
                                                if (string.IsNullOrWhiteSpace(analytique.Section1) || !existe3)
                                                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante, $"Pour la gestion analytique de niveau 2, la section analytique 1 {analytique.Section1 ?? "non renseignée"} doit être renseignée et exister."));

                                                if (string.IsNullOrWhiteSpace(analytique.Section2) || !existe2)
                                                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante, $"Pour la gestion analytique de niveau 2, la section analytique 2 {analytique.Section2 ?? "non renseignée"} doit être renseignée et exister."));

                                                if (!string.IsNullOrWhiteSpace(analytique.Section3))
                                                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante, $"Pour la gestion analytique de niveau 2, les informations liées à Section3 ne doivent pas être renseignées."));

                                                break;

                                            case 3:
                                                if (string.IsNullOrWhiteSpace(analytique.Section1) || !existe3)
                                                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante, $"Pour la gestion analytique de niveau 3, la section analytique 1 {analytique.Section1 ?? "non renseignée"} doit être renseignée et exister."));

                                                if (string.IsNullOrWhiteSpace(analytique.Section2) || !existe2)
                                                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante, $"Pour la gestion analytique de niveau 3, la section analytique 2 {analytique.Section2 ?? "non renseignée"} doit être renseignée et exister."));

                                                if (string.IsNullOrWhiteSpace(analytique.Section3) || !existe1)
                                                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante, $"Pour la gestion analytique de niveau 3, la section analytique 3 {analytique.Section3 ?? "non renseignée"} doit être renseignée et exister."));

                                                break;
                                        }

                                        // In non-hierarchical mode the amount rules are applied
                                        // even when a section error was just added: an analytic
                                        // entry must have exactly one of debit or credit non-zero.
                                        if (analytique.Credit != 0 && analytique.Debit != 0)
                                        {
                                            listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.AnalytiqueDebitCredit));
                                        }
                                        if (analytique.Credit == 0 && analytique.Debit == 0)
                                        {
                                            listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.AnalytiqueSansMontant));
                                        }
                                    }
                                    else
                                    {
                                        // Hierarchical mode needs an existing section row whose
                                        // whole combination matches. With PAR_NIV_ANA 2 and
                                        // Section1 "A", Section2 "B", a row A/B with an empty
                                        // third level is required. Section1 alone is also accepted
                                        // at level 2 if a row with only A exists, since the first
                                        // branch only needs a level of at least 1.
                                        bool hasSection1 = !string.IsNullOrWhiteSpace(analytique.Section1);
                                        bool hasSection2 = !string.IsNullOrWhiteSpace(analytique.Section2);
                                        bool hasSection3 = !string.IsNullOrWhiteSpace(analytique.Section3);

                                        bool combinaisonTrouvee = false;

                                        // Vérification selon le niveau d’analytique attendu (1 : section1 seule, 2 : section1+2, 3 : section1+2+3)
                                        if (hasSection1 && !hasSection2 && !hasSection3 && param.PAR_NIV_ANA >= 1)
                                        {
                                            combinaisonTrouvee = sections.Any(s =>
                                                s.SEC_N1 == analytique.Section1 &&
                                                s.SEC_N2.IsNullOrEmpty() &&
                                                s.SEC_N3.IsNullOrEmpty());
                                        }
                                        else if (hasSection1 && hasSection2 && !hasSection3 && param.PAR_NIV_ANA >= 2)
                                        {
                                            combinaisonTrouvee = sections.Any(s =>
                                                s.SEC_N1 == analytique.Section1 &&
                                                s.SEC_N2 == analytique.Section2 &&
                                                s.SEC_N3.IsNullOrEmpty());
                                        }
                                        else if (hasSection1 && hasSection2 && hasSection3 && param.PAR_NIV_ANA >= 3)
                                        {
                                            combinaisonTrouvee = sections.Any(s =>
                                                s.SEC_N1 == analytique.Section1 &&
                                                s.SEC_N2 == analytique.Section2 &&
                                                s.SEC_N3 == analytique.Section3);
                                        }

                                        // Si aucune combinaison ne correspond au niveau attendu -> ajouter une erreur
                                        if (!combinaisonTrouvee)
                                        {
                                            // The message lists the three sections as given, so
                                            // missing ones show as empty between the slashes.
                                            listeErreurs.Add(new ErreurEcriture(
                                                BRIDATOEnumErreursEcriture.SectionAnalytiqueInexistante,
                                                $"La section analytique {analytique.Section1}/{analytique.Section2}/{analytique.Section3} n'existe pas ou ne correspond pas au niveau analytique attendu (niveau {param.PAR_NIV_ANA})."));
                                        }
                                        else
                                        {
                                            // The amount rules are only checked once the section
                                            // combination is found, unlike the non-hierarchical
                                            // branch.
                                            if (analytique.Credit != 0 && analytique.Debit != 0)
                                            {
                                                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.AnalytiqueDebitCredit));
                                            }
                                            if (analytique.Credit == 0 && analytique.Debit == 0)
                                            {
                                                listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.AnalytiqueSansMontant));
                                            }
                                        }

                                    }

                                }
                                // With quantities on, the analytic totals must match the line. A
                                // line without Quantite only fails when an analytic quantity is
                                // non-zero. With Quantite present, both Q1 and Q2 totals must
                                // equal it exactly; analytics of 3 and 2 against a line Q1 of 5
                                // pass for Q1.
                                if (this.QuantiteActive())
                                {
                                    bool hasQuantiteAnalytique = totalQ1Analytique != 0 || totalQ2Analytique != 0;

                                    if (ligne.Quantite == null)
                                    {
                                        if (hasQuantiteAnalytique)
                                            listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.QuantiteAnalytiqueIncoherente,
                                                $"La ligne d'écriture ne contient pas de quantité, mais les analytiques comportent des quantités non nulles."));
                                    }
                                    else
                                    {
                                        if (totalQ1Analytique != ligne.Quantite.Quantite1 || totalQ2Analytique != ligne.Quantite.Quantite2)
                                        {
                                            listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.QuantiteAnalytiqueIncoherente,
                                                $"La somme des quantités analytiques (Q1={totalQ1Analytique}, Q2={totalQ2Analytique}) "
                                                + $"ne correspond pas à la quantité de la ligne (Q1={ligne.Quantite.Quantite1}, Q2={ligne.Quantite.Quantite2})."));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A period is refused on accounts starting with 649 or 699, and its start must not
                // be after its end; equal dates pass. Both errors carry the account code.
                if (ligne.Periode != null)
                {
                    if (ligne.Compte?.StartsWith("649") == true || ligne.Compte?.StartsWith("699") == true)
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.PeriodeCompteInterdit, ligne.Compte));
                    }
                    if (ligne.Periode.DateDebut > ligne.Periode.DateFin)
                    {
                        listeErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.PeriodeDateInvalide, ligne.Compte));
                    }
                }

            }
            // Currency is checked once per entry after all lines. An empty currency is accepted in
            // both modes, and "E" is always accepted while multi-currency is off.
            var parCompta = this.GetParametreCompta();
            if (!parCompta.PAR_MULTI_DEVISE)
            {
                // With multi-currency off, any other non-empty code is refused without being
                // looked up.
                if (!ecriture.Devise.IsNullOrEmpty() && ecriture.Devise != "E")
                {
                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.MultiDeviseDesactive, $"La gestion multi devise est désactivée."));
                }
            }
            else if (!ecriture.Devise.IsNullOrEmpty())
            {
                this.GetParites();
                // A code other than "E" must exist in GetParites. A known code, and "E" itself,
                // then needs at least one rate from RecupererParitesTauxParCode, so with
                // multi-currency on, "E" without a rate is also reported.
                if (ecriture.Devise != "E" && !this.GetParites().Where(x => x.PARITES_CODE == ecriture.Devise).Any())
                {
                    listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.DeviseInexistante, $"La devise {ecriture.Devise} est introuvable."));
                }
                else
                {
                    IEnumerable<ParitesJour> paritesDevise = this.RecupererParitesTauxParCode(ecriture.Devise);
                    if (!paritesDevise.Any())
                    {
                        listeErreurs.Add(new ErreurEcriture(BRIDATOEnumErreursEcriture.DeviseTauxInexistant, $"La devise {ecriture.Devise} n'a pas de taux disponible"));
                    }
                }
            }

            // Returns every error found across both the entry and all its lines; the caller
            // decides what to do with a non-empty list.
            return listeErreurs;
        }
    }
}

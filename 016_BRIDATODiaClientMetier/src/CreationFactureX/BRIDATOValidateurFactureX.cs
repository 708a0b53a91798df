/*
 * Checks the data of one invoice before it is sent and returns a list of anomalies, each holding a
 * rule or data code and a French message for the user. Controler is the entry point: in Chorus
 * mode it runs only the line, party and VAT-number checks, and otherwise it also runs the date,
 * identifier, total, French and public-sector (B2g) checks. Private helpers append to the same
 * list through Ajouter, so anomalies come out in the order the checks run and nothing stops at the
 * first one. ConstruireMessage then turns that list into one notification text, or an empty string
 * when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles.Donnees;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.CreationFactureX
{
    /// <summary>
    /// Stateless: every member is static, and the only shared state is read-only constants, regular
    /// expressions and lookup arrays, so calls from several threads do not interfere.
    /// </summary>
    internal static class BRIDATOValidateurFactureX
    {
        /// <summary>
        /// Upper bound for the invoice number and the original invoice number (BT-1, BT-25) outside
        /// public-sector mode, checked in ControlerNumero.
        /// </summary>
        private const int LONGUEUR_NUMERO_FACTURE = 35;

        /// <summary>
        /// Longueur maximale d'une adresse électronique.
        /// </summary>
        private const int LONGUEUR_ADRESSE_ELECTRONIQUE = 125;

        /// <summary>
        /// Expected SIRET length, checked with an all-digit test in ControlerSiret.
        /// </summary>
        private const int LONGUEUR_SIRET = 14;
        /// <summary>
        /// Joins the SIREN to a suffix in an addressing mesh value, so an address "S_X" is accepted
        /// for a buyer whose legal identifier is S.
        /// </summary>
        private const string SEPARATEUR_MAILLE = "_";

        /// <summary>
        /// Length limits applied only when facture.B2g is set, through ControlerLongueur; a null or
        /// empty value is never reported by those checks.
        /// </summary>
        private const int LONGUEUR_NUMERO_B2G = 20;
        private const int LONGUEUR_REFERENCE_B2G = 50;
        private const int LONGUEUR_NOM_B2G = 99;
        private const int LONGUEUR_ADRESSE_B2G = 400;
        private const int LONGUEUR_TEXTE_B2G = 1024;
        private const int LONGUEUR_IBAN_B2G = 34;

        /// <summary>
        /// Tolérance sur le contrôle réglementaire d'arrondi de la TVA (BR-S-09).
        /// </summary>
        private const decimal TOLERANCE_TVA = 0.01m;

        /// <summary>
        /// Whole-string match: letters, digits, '-', '+', '_' and '/' only, so a space or an
        /// accented letter fails; an empty string does not match, but ControlerNumero returns
        /// before reaching it.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex _numeroFacture =
            new System.Text.RegularExpressions.Regex("^[A-Za-z0-9\\-+_/]+$", System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// Charset for directory-schema electronic addresses: letters, digits, '-', '_' and '.';
        /// only checked when the address schema is AnnuaireFacturation.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex _adresseAnnuaire =
            new System.Text.RegularExpressions.Regex("^[A-Za-z0-9\\-_.]+$", System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// VAT rates accepted by ControlerReglesFrancaises; the comparison is decimal equality, so
        /// 20.0m matches 20m, while a rate absent from this array, such as 19m, is reported.
        /// </summary>
        private static readonly decimal[] _tauxAutorises =
        {
            0m, 0.9m, 1.05m, 1.75m, 2.1m, 5.5m, 7m, 8.5m, 9.2m, 9.6m,
            10m, 13m, 19.6m, 20m, 20.6m
        };

        /// <summary>
        /// Billing frameworks accepted for BT-23; their norm codes, obtained through CodeNorme,
        /// form both the allowed set and the list shown in the message.
        /// </summary>
        private static readonly BRIDATOEnumCadreFacturationFactureX[] _cadresEn16931 =
        {
            BRIDATOEnumCadreFacturationFactureX.Service,
            BRIDATOEnumCadreFacturationFactureX.Bien,
            BRIDATOEnumCadreFacturationFactureX.Mixte
        };

        /// <summary>
        /// Controle les données à facturer et renvoie la liste des anomalies : un
        /// message par anomalie, avec le code de la donnée concernée.
        /// </summary>
        public static List<BRIDATOAnomalieFactureX> Controler(FactureFacturX facture, DonneesFactureX donnees, bool envoiPaLvc)
        {
            // A new list for each call; callers get an empty list when every check passes.
            List<BRIDATOAnomalieFactureX> anomalies = new List<BRIDATOAnomalieFactureX>();
            // Chorus mode changes the label of the legal identifier in ControlerPartie messages
            // and skips the whole block below.
            bool chorus = facture.Profil == BRIDATOEnumProfilFactureX.ChorusHistorique;
            string identifiantLegal = chorus ? "SIRET" : "SIREN";

            if (!chorus)
            {
                ControlerCadreFacturation(anomalies, facture.CadreFacturation, donnees.LibelleFacture);

                if (string.IsNullOrEmpty(facture.DateEmission))
                {
                    Ajouter(anomalies, "BT-2", "La date d'émission de la facture doit être renseignée");
                }
                // The due date is required only when something remains to pay, so an invoice with
                // NetAPayer of 0 or less may omit it.
                if (string.IsNullOrEmpty(facture.DateEcheance) && facture.Totaux.NetAPayer > 0)
                {
                    Ajouter(anomalies, "BT-9", "La date d'échéance de la facture doit être renseignée");
                }
                if (facture.FactureInitiale != null && string.IsNullOrEmpty(facture.FactureInitiale.Numero))
                {
                    Ajouter(anomalies, "BT-25", "La " + donnees.LibelleFacture + " d'origine de l'avoir est introuvable ou n'est pas numérotée");
                }

                // An empty SIREN is not reported here; ControlerPartie reports it further down, so
                // the two checks never both fire for the same value.
                if (!string.IsNullOrEmpty(facture.Vendeur.IdentifiantLegal.Valeur) && !EstSiren(facture.Vendeur.IdentifiantLegal.Valeur))
                {
                    Ajouter(anomalies, "BT-30", "Le SIREN du " + donnees.LibelleCabinet + " doit comporter 9 chiffres");
                }
                if (!string.IsNullOrEmpty(facture.Acheteur.IdentifiantLegal.Valeur) && !EstSiren(facture.Acheteur.IdentifiantLegal.Valeur))
                {
                    Ajouter(anomalies, "BT-47", "Le SIREN du " + donnees.LibelleClient + " doit comporter 9 chiffres (" + donnees.LibelleClient + " hors France : facture à déclarer en e-reporting, pas d'envoi par la PA)");
                }
                // Totals, national rules and B2g rules run in this order, which sets the order of
                // their messages in the final notification.
                ControlerCalculs(anomalies, facture, donnees.LibelleFacture);
                ControlerReglesFrancaises(anomalies, facture, donnees);
                if (facture.B2g)
                {
                    ControlerReglesB2g(anomalies, facture, donnees);
                }
                // A credit note (Avoir) whose TTC total is below zero is rejected; a total of
                // exactly zero passes.
                if (facture.TypeDocument == BRIDATOEnumTypeDocumentFactureX.Avoir && facture.Totaux.TotalTtc < 0m)
                {
                    Ajouter(anomalies, "BT-3", "Un avoir ne peut pas avoir un total négatif : faire une " + donnees.LibelleFacture + " qui référence l'avoir, ou une " + donnees.LibelleFacture + " rectificative");
                }
                if (facture.Lignes.Count == 0)
                {
                    Ajouter(anomalies, "BG-25", "La " + donnees.LibelleFacture + " doit comporter au moins une ligne facturée");
                }
                if (facture.Acheteur.AdresseElectronique == null)
                {
                    Ajouter(anomalies, "BT-49", "L'adresse électronique de facturation du " + donnees.LibelleClient + " doit être renseignée (maille d'adressage PDP ou SIRET)");
                }
                // The seller address is required only when envoiPaLvc is set; otherwise a missing
                // BT-34 address is accepted.
                if (envoiPaLvc && facture.Vendeur.AdresseElectronique == null)
                {
                    Ajouter(anomalies, "BT-34", "L'envoi des factures électroniques n'est pas activé pour le " + donnees.LibelleCabinet + " (paramètre FACTURES / ENVOI_FACTURE_ELECTRONIQUE)");
                }
            }

            // Le détail des lignes vaut pour les deux modes (Factur-X et Chorus).
            ControlerLignes(anomalies, facture.Lignes);

            // Runs in both modes: name, legal identifier and country code of the seller, with the
            // seller's BT codes passed in.
            ControlerPartie(anomalies, facture.Vendeur, donnees.LibelleCabinet, identifiantLegal, "BT-27", "BT-30", "BT-40");
            // The seller VAT number is required in Chorus mode, or when at least one line carries
            // a VAT category; an invoice whose lines all lack a category skips it.
            if (string.IsNullOrEmpty(facture.Vendeur.NumeroTva) && (chorus || facture.Lignes.Any(ligne => ligne.CategorieTva.HasValue)))
            {
                Ajouter(anomalies, "BT-31", "Le N° de TVA Intracomm. du " + donnees.LibelleCabinet + " doit être renseigné");
            }
            // A transfer account with no IBAN is reported only outside Chorus mode; a null
            // CompteVirement means no transfer, so nothing is checked.
            if (!chorus && facture.CompteVirement != null && string.IsNullOrEmpty(facture.CompteVirement.Iban))
            {
                Ajouter(anomalies, "BT-84", "Le mode de règlement est un virement, l'IBAN du " + donnees.LibelleCabinet + " doit être renseigné");
            }

            // Buyer identity is checked last, so buyer anomalies follow all seller ones in the
            // list.
            ControlerPartie(anomalies, facture.Acheteur, donnees.LibelleClient, identifiantLegal, "BT-44", "BT-47", "BT-55");

            return anomalies;
        }

        /// <summary>
        /// Construit le message de notification des anomalies d'une facture.
        /// </summary>
        public static string ConstruireMessage(DonneesFactureX donnees, IEnumerable<BRIDATOAnomalieFactureX> anomalies)
        {
            // Uses the underlying record held in donnees.Facture, so both overloads give the same
            // text.
            return ConstruireMessage(donnees.Facture, anomalies);
        }

        /// <summary>
        /// Construit le message de notification des anomalies d'une facture.
        /// </summary>
        public static string ConstruireMessage(BRIDATOEnrFacture facture, IEnumerable<BRIDATOAnomalieFactureX> anomalies)
        {
            // Each message is followed by a line break; with no anomalies the concatenation is
            // empty.
            string liste = string.Concat(anomalies.Select(anomalie => anomalie.Message + Environment.NewLine));
            // An empty list gives an empty string rather than a title with no body, which callers
            // can test for.
            if (liste.Length == 0)
            {
                return string.Empty;
            }

            // The title depends on sNum: an empty sNum gives the project wording built from
            // BRIDATOOutilsFactureX.Identifiant, and otherwise the invoice wording with sNum.
            string titre = string.IsNullOrEmpty(facture.sNum) ? "Données manquantes pour le Projet " + BRIDATOOutilsFactureX.Identifiant(facture) : "Données erronées/manquantes pour la Facture " + facture.sNum;
            // Layout is title, date, sNom, a colon, a line break, the list, and one more line
            // break.
            return titre + " - " + BRIDATOOutilsFactureX.DateVersChaine(facture.dDate) + " - " + facture.sNom + " :" + Environment.NewLine + liste + Environment.NewLine;
        }

        private static void ControlerCadreFacturation(List<BRIDATOAnomalieFactureX> anomalies, string cadre, string libelleFacture)
        {
            // Builds a comma-separated list of the allowed norm codes for use in both messages.
            string autorises = string.Join(",", _cadresEn16931.Select(valeur => BRIDATOOutilsFactureX.CodeNorme(valeur)));
            if (string.IsNullOrEmpty(cadre))
            {
                Ajouter(anomalies, "BT-23", "L'identifiant de type de processus métier doit être renseigné (" + autorises + ")");
                // Returning here keeps an empty value from also being reported as a wrong code.
                return;
            }
            // Exact, case-sensitive string comparison against each allowed norm code.
            if (!_cadresEn16931.Any(valeur => BRIDATOOutilsFactureX.CodeNorme(valeur) == cadre))
            {
                Ajouter(anomalies, "BT-23", "Le type d'opération de la " + libelleFacture + " est mal renseigné :" + cadre + " il doit être " + autorises);
            }
        }

        private static void ControlerLignes(List<BRIDATOAnomalieFactureX> anomalies, List<LigneFacturX> lignes)
        {
            for (int i = 0; i < lignes.Count; i++)
            {
                LigneFacturX ligne = lignes[i];
                // Line numbers in codes and messages are 1-based: the first line (index 0) is
                // reported as "ligne 1".
                string numeroLigne = (i + 1).ToString(CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(ligne.Nom))
                {
                    Ajouter(anomalies, "BT-153 ligne " + numeroLigne, "Le libellé de la prestation  doit être renseigné pour la ligne " + numeroLigne);
                }
                // Only strictly negative prices are reported; a net price of zero passes.
                if (ligne.PrixNet < 0m)
                {
                    Ajouter(anomalies, "BT-146 ligne " + numeroLigne, "Le prix net ne doit pas être négatif pour la ligne " + numeroLigne);
                }
                // A line with no VAT category gets two anomalies, both under the same BT-151 code.
                if (!ligne.CategorieTva.HasValue)
                {
                    Ajouter(anomalies, "BT-151 ligne " + numeroLigne, "Le code type de TVA n'est pas correctement renseigné pour la ligne " + numeroLigne);
                    Ajouter(anomalies, "BT-151 ligne " + numeroLigne, "Le code de TVA doit être renseigné pour la ligne " + numeroLigne);
                }
            }
        }

        /// <summary>
        /// Shared by seller and buyer: the caller passes the BT codes and wording, so the same
        /// three presence checks report under each party's own codes.
        /// </summary>
        private static void ControlerPartie(List<BRIDATOAnomalieFactureX> anomalies, PartieFacturX partie, string libellePartie, string identifiantLegal, string donneeNom, string donneeIdentifiant, string donneePays)
        {
            if (string.IsNullOrEmpty(partie.Nom))
            {
                Ajouter(anomalies, donneeNom, "La raison sociale du " + libellePartie + " doit être renseignée");
            }
            // Only presence is tested here; the SIREN format is checked in Controler, and only
            // outside Chorus mode.
            if (string.IsNullOrEmpty(partie.IdentifiantLegal.Valeur))
            {
                Ajouter(anomalies, donneeIdentifiant, "L'identifiant d'enregistrement légal (" + identifiantLegal + ") du " + libellePartie + " doit être renseigné");
            }
            if (string.IsNullOrEmpty(partie.Adresse.CodePays))
            {
                Ajouter(anomalies, donneePays, "Le code pays du " + libellePartie + " doit être renseigné");
            }
        }

        private static void ControlerCalculs(List<BRIDATOAnomalieFactureX> anomalies, FactureFacturX facture, string libelleFacture)
        {
            TotauxFacturX totaux = facture.Totaux;
            // Sums of line amounts and of the VAT breakdown, compared below with the stored
            // totals.
            decimal sommeLignes = facture.Lignes.Sum(ligne => ligne.Montant);
            decimal sommeTva = facture.Ventilation.Sum(tva => tva.Montant);

            // Exact decimal equality: a gap of 0.01 between TotalLignes and the sum of lines is
            // already an anomaly.
            if (totaux.TotalLignes != sommeLignes)
            {
                Ajouter(anomalies, "BR-CO-10", "Le total HT de la " + libelleFacture + " (" + Montant(totaux.TotalLignes) + ") est différent de la somme de ses lignes (" + Montant(sommeLignes) + ")");
            }
            if (totaux.TotalTva != sommeTva)
            {
                Ajouter(anomalies, "BR-CO-14", "Le total de TVA de la " + libelleFacture + " (" + Montant(totaux.TotalTva) + ") est différent de la somme de sa ventilation de TVA (" + Montant(sommeTva) + ")");
            }
            // Uses TotalHt, not TotalLignes, so both totals must agree with their own sources for
            // the invoice to pass.
            if (totaux.TotalTtc != totaux.TotalHt + totaux.TotalTva)
            {
                Ajouter(anomalies, "BR-CO-15", "Le total TTC de la " + libelleFacture + " (" + Montant(totaux.TotalTtc) + ") est différent du total HT augmenté de la TVA (" + Montant(totaux.TotalHt + totaux.TotalTva) + ")");
            }
            foreach (TvaFacturX tva in facture.Ventilation)
            {
                // Expected VAT per rate, rounded to cents with midpoints away from zero: a base of
                // 1234.56 at 20 gives 246.912, so 246.91.
                decimal attendu = decimal.Round(tva.Base * tva.Taux / 100m, 2, MidpointRounding.AwayFromZero);
                // With a tolerance of 0.01, a stated amount of 246.92 against 246.91 passes, while
                // 246.93 is reported.
                if (Math.Abs(tva.Montant - attendu) > TOLERANCE_TVA)
                {
                    Ajouter(anomalies, "BR-S-09", "La TVA au taux de " + Montant(tva.Taux) + " % (" + Montant(tva.Montant) + ") est différente de la base multipliée par le taux (" + Montant(attendu) + ")");
                }
            }
        }

        private static void ControlerReglesFrancaises(List<BRIDATOAnomalieFactureX> anomalies, FactureFacturX facture, DonneesFactureX donnees)
        {
            string libelleFacture = donnees.LibelleFacture;
            ControlerNumero(anomalies, "BT-1", "Le n° de la " + libelleFacture, facture.Numero);
            // The original invoice number gets the same format checks as BT-1, but only when it is
            // present.
            if (!string.IsNullOrEmpty(facture.FactureInitiale?.Numero))
            {
                ControlerNumero(anomalies, "BT-25", "Le n° de la " + libelleFacture + " d'origine", facture.FactureInitiale.Numero);
            }
            if (facture.FactureInitiale != null && !string.IsNullOrEmpty(facture.FactureInitiale.Numero) && string.IsNullOrEmpty(facture.FactureInitiale.Date))
            {
                Ajouter(anomalies, "BT-26", "La date de la " + libelleFacture + " d'origine de l'avoir doit être renseignée");
            }

            // ControlerDate returns null for an empty or invalid date, so the comparisons below
            // skip such dates instead of failing.
            DateTime? dateEmission = ControlerDate(anomalies, "BT-2", "La date de la " + libelleFacture, facture.DateEmission);
            DateTime? dateEcheance = ControlerDate(anomalies, "BT-9", "La date d'échéance", facture.DateEcheance);
            // Only the format of the original invoice date is checked; its result is not used.
            ControlerDate(anomalies, "BT-26", "La date de la " + libelleFacture + " d'origine", facture.FactureInitiale?.Date);
            // Compared with today's date: an emission date of today passes, and any later day is
            // reported.
            if (dateEmission.HasValue && dateEmission.Value > DateTime.Today)
            {
                Ajouter(anomalies, "BT-2", "La date de la " + libelleFacture + " ne peut pas être postérieure à la date du jour");
            }
            if (dateEmission.HasValue && dateEcheance.HasValue && dateEcheance.Value < dateEmission.Value)
            {
                Ajouter(anomalies, "BT-9", "La date d'échéance ne peut pas être antérieure à la date de la " + libelleFacture);
            }

            // Takes line rates (only for lines with a VAT category) and breakdown rates, removes
            // duplicates, and keeps the ones not allowed, so each wrong rate is reported once even
            // if it appears on several lines.
            foreach (decimal taux in facture.Lignes.Where(ligne => ligne.CategorieTva.HasValue).Select(ligne => ligne.TauxTva).Concat(facture.Ventilation.Select(tva => tva.Taux)).Distinct().Where(valeur => !_tauxAutorises.Contains(valeur)))
            {
                Ajouter(anomalies, "BT-152", "Le taux de TVA " + Montant(taux) + " % n'est pas un taux autorisé en France");
            }

            IdentifiantFacturX adresse = facture.Acheteur.AdresseElectronique;
            string identifiantClient = facture.Acheteur.IdentifiantLegal.Valeur;
            // The buyer address must equal its legal identifier or start with it followed by "_":
            // for identifier 111222333, "111222333_A" passes and "1112223334" fails; the test is
            // ordinal, so case and culture play no part.
            if (adresse != null && !string.IsNullOrEmpty(identifiantClient) && adresse.Valeur != identifiantClient && !(adresse.Valeur ?? string.Empty).StartsWith(identifiantClient + SEPARATEUR_MAILLE, StringComparison.Ordinal))
            {
                Ajouter(anomalies, "BT-49", "L'adresse électronique de facturation du " + donnees.LibelleClient + " (" + adresse.Valeur + ") doit être son SIREN (" + identifiantClient + ") ou commencer par " + identifiantClient + SEPARATEUR_MAILLE);
            }
            // Length and charset checks run for both addresses, whether or not the prefix test
            // above fired.
            ControlerAdresseElectronique(anomalies, "BT-49", donnees.LibelleClient, adresse);
            ControlerAdresseElectronique(anomalies, "BT-34", donnees.LibelleCabinet, facture.Vendeur.AdresseElectronique);
        }

        /// <summary>
        /// Public-sector limits only: each call reports a value longer than its limit and ignores
        /// empty values, so required fields are enforced elsewhere.
        /// </summary>
        private static void ControlerReglesB2g(List<BRIDATOAnomalieFactureX> anomalies, FactureFacturX facture, DonneesFactureX donnees)
        {
            string libelleFacture = donnees.LibelleFacture;
            ControlerLongueur(anomalies, "BT-1", "Le n° de la " + libelleFacture + " (Chorus Pro)", facture.Numero, LONGUEUR_NUMERO_B2G);
            ControlerLongueur(anomalies, "BT-25", "Le n° de la " + libelleFacture + " d'origine (Chorus Pro)", facture.FactureInitiale?.Numero, LONGUEUR_NUMERO_B2G);
            ControlerLongueur(anomalies, "BT-12", "La référence de la " + libelleFacture + " (Chorus Pro)", facture.Contrat, LONGUEUR_REFERENCE_B2G);
            ControlerLongueur(anomalies, "BT-13", "Le n° d'engagement Chorus Pro du " + donnees.LibelleClient, facture.BonCommande, LONGUEUR_REFERENCE_B2G);
            ControlerLongueur(anomalies, "BT-27", "La raison sociale du " + donnees.LibelleCabinet + " (Chorus Pro)", facture.Vendeur.Nom, LONGUEUR_NOM_B2G);
            ControlerLongueur(anomalies, "BT-44", "La raison sociale du " + donnees.LibelleClient + " (Chorus Pro)", facture.Acheteur.Nom, LONGUEUR_NOM_B2G);
            ControlerLongueur(anomalies, "BT-35", "L'adresse du " + donnees.LibelleCabinet + " (Chorus Pro)", facture.Vendeur.Adresse.Ligne1, LONGUEUR_ADRESSE_B2G);
            ControlerLongueur(anomalies, "BT-37", "La ville du " + donnees.LibelleCabinet + " (Chorus Pro)", facture.Vendeur.Adresse.Ville, LONGUEUR_ADRESSE_B2G);
            // A null note list is treated as having no notes.
            foreach (NoteFacturX note in facture.Notes ?? new List<NoteFacturX>())
            {
                ControlerLongueur(anomalies, "BT-22", "La mention " + BRIDATOOutilsFactureX.CodeNorme(note.Sujet) + " (Chorus Pro)", note.Texte, LONGUEUR_TEXTE_B2G);
            }
            foreach (TvaFacturX tva in facture.Ventilation)
            {
                ControlerLongueur(anomalies, "BT-120", "Le motif d'exonération de TVA (Chorus Pro)", tva.MotifExoneration, LONGUEUR_TEXTE_B2G);
            }
            ControlerLongueur(anomalies, "BT-84", "L'IBAN du " + donnees.LibelleCabinet + " (Chorus Pro)", facture.CompteVirement?.Iban, LONGUEUR_IBAN_B2G);

            // Le SIRET est obligatoire sur les deux parties d'une facture Chorus Pro.
            ControlerSiret(anomalies, "BT-29", donnees.LibelleCabinet, facture.Vendeur);
            ControlerSiret(anomalies, "BT-46", donnees.LibelleClient + " (SIRET Chorus Pro)", facture.Acheteur);
        }

        /// <summary>
        /// The SIRET is read from the complementary identifier only when its schema is Siret; any
        /// other schema counts as missing.
        /// </summary>
        private static void ControlerSiret(List<BRIDATOAnomalieFactureX> anomalies, string donnee, string libellePartie, PartieFacturX partie)
        {
            string siret = partie.IdentifiantComplementaire?.Schema == BRIDATOEnumSchemaIdentifiantFactureX.Siret ? partie.IdentifiantComplementaire.Valeur : null;
            if (string.IsNullOrEmpty(siret))
            {
                Ajouter(anomalies, donnee, "Le SIRET du " + libellePartie + " doit être renseigné pour une facture Chorus Pro");
                // Each failure returns at once, so at most one SIRET anomaly is reported for each
                // party.
                return;
            }
            // Needs exactly 14 characters, all digits; char.IsDigit also accepts non-ASCII decimal
            // digits.
            if (siret.Length != LONGUEUR_SIRET || !siret.All(char.IsDigit))
            {
                Ajouter(anomalies, donnee, "Le SIRET du " + libellePartie + " (" + siret + ") doit comporter " + LONGUEUR_SIRET + " chiffres");
                return;
            }
            string identifiantLegal = partie.IdentifiantLegal.Valeur;
            // The SIRET must begin with the legal identifier; the prefix test is skipped when that
            // identifier is empty.
            if (!string.IsNullOrEmpty(identifiantLegal) && !siret.StartsWith(identifiantLegal, StringComparison.Ordinal))
            {
                Ajouter(anomalies, donnee, "Le SIRET du " + libellePartie + " (" + siret + ") doit commencer par son SIREN (" + identifiantLegal + ")");
            }
        }

        private static void ControlerLongueur(List<BRIDATOAnomalieFactureX> anomalies, string donnee, string libelle, string valeur, int longueur)
        {
            // Null or empty values pass; only a length strictly greater than the limit is
            // reported.
            if (!string.IsNullOrEmpty(valeur) && valeur.Length > longueur)
            {
                Ajouter(anomalies, donnee, libelle + " ne doit pas dépasser " + longueur + " caractères");
            }
        }

        /// <summary>
        /// An empty number returns silently; otherwise the length and charset checks are
        /// independent, so one number can get two anomalies.
        /// </summary>
        private static void ControlerNumero(List<BRIDATOAnomalieFactureX> anomalies, string donnee, string libelle, string numero)
        {
            if (string.IsNullOrEmpty(numero))
            {
                return;
            }
            if (numero.Length > LONGUEUR_NUMERO_FACTURE)
            {
                Ajouter(anomalies, donnee, libelle + " (" + numero + ") ne doit pas dépasser " + LONGUEUR_NUMERO_FACTURE + " caractères");
            }
            if (!_numeroFacture.IsMatch(numero))
            {
                Ajouter(anomalies, donnee, libelle + " (" + numero + ") ne doit contenir que des lettres, des chiffres et les caractères - + _ / (pas d'espace)");
            }
        }

        private static DateTime? ControlerDate(List<BRIDATOAnomalieFactureX> anomalies, string donnee, string libelle, string date)
        {
            if (string.IsNullOrEmpty(date))
            {
                return null;
            }
            // Fourchette 2000-2099.
            if (!DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime resultat) || resultat.Year < 2000 || resultat.Year > 2099)
            {
                Ajouter(anomalies, donnee, libelle + " (" + date + ") doit être une date valide comprise entre 2000 et 2099");
                return null;
            }
            return resultat;
        }

        private static void ControlerAdresseElectronique(List<BRIDATOAnomalieFactureX> anomalies, string donnee, string libellePartie, IdentifiantFacturX adresse)
        {
            // A missing address or an empty value is not reported here; Controler reports a null
            // address itself.
            if (adresse == null || string.IsNullOrEmpty(adresse.Valeur))
            {
                return;
            }
            if (adresse.Valeur.Length > LONGUEUR_ADRESSE_ELECTRONIQUE)
            {
                Ajouter(anomalies, donnee, "L'adresse électronique du " + libellePartie + " ne doit pas dépasser " + LONGUEUR_ADRESSE_ELECTRONIQUE + " caractères");
            }
            // The charset rule applies only to the directory schema; other schemas get the length
            // check alone.
            if (adresse.Schema == BRIDATOEnumSchemaIdentifiantFactureX.AnnuaireFacturation && !_adresseAnnuaire.IsMatch(adresse.Valeur))
            {
                Ajouter(anomalies, donnee, "L'adresse électronique du " + libellePartie + " (" + adresse.Valeur + ") ne doit contenir que des lettres, des chiffres et les caractères - _ .");
            }
        }

        private static string Montant(decimal valeur)
        {
            // French formatting with at most two decimals and no trailing zeros: 19.6 shows as
            // "19,6" and 20 as "20".
            return valeur.ToString("0.##", CultureInfo.GetCultureInfo("fr-FR"));
        }

        private static bool EstSiren(string valeur)
        {
            // Exactly nine characters that are all digits; char.IsDigit also accepts non-ASCII
            // digits.
            return valeur.Length == 9 && valeur.All(char.IsDigit);
        }

        /// <summary>
        /// The only place anomalies are created, so every entry carries both a code and a message.
        /// </summary>
        private static void Ajouter(List<BRIDATOAnomalieFactureX> anomalies, string donnee, string message)
        {
            anomalies.Add(new BRIDATOAnomalieFactureX { Donnee = donnee, Message = message });
        }
    }
}

/*
 * Fills an iFAC invoice from a Factur-X XML string. Alimenter writes the XML to a temporary file
 * owned by the instance and gives that path to the BRIDATOFacturX parser, with a sale or purchase
 * nature. It then copies the parsed result onto the invoice through static helpers that map the
 * document type, third party, amounts, lines and due dates. All of these helpers share one sign,
 * so credit-note amounts come out negative. Dispose deletes the temporary file, and any later
 * Alimenter call with non-blank XML throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TALRAVEX;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.Compta;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles;
using BRIDATO.DiaClient.Metier.SuiviFactures.Enums;
using BRIDATO.FacturX;

namespace BRIDATO.DiaClient.Metier.SuiviFactures
{
    /// <summary>
    /// Adapte la lecture Factur-X existante de COMPTEXPERT au modèle facture iFAC.
    /// Cette classe ne remplace pas le parser BRIDATOFacturX (TALRAVEX) et ne lui ajoute aucune
    /// logique de format spécifique.
    /// </summary>
    internal sealed class BRIDATOLecteurFactureX : IDisposable
    {
        /// <summary>
        /// UTF-8 without a byte order mark, so the file handed to the parser starts directly with
        /// the XML text.
        /// </summary>
        private static readonly UTF8Encoding _encodageUtf8SansBom = new UTF8Encoding(false);

        /// <summary>
        /// Built once per instance from a fresh GUID in the system temp folder. Every Alimenter
        /// call rewrites this same file, so each call replaces the previous call's content.
        /// </summary>
        private readonly string _cheminXmlTemporaire;
        /// <summary>
        /// Set by the first Dispose call. It makes later Dispose calls do nothing and makes
        /// VerifierNonDispose throw.
        /// </summary>
        private bool _dispose;

        public BRIDATOLecteurFactureX()
        {
            _cheminXmlTemporaire = Path.Combine(
                Path.GetTempPath(),
                "ifac-facturex-" + Guid.NewGuid().ToString("N") + ".xml");
        }

        /// <summary>
        /// Alimente une facture iFAC depuis le mémo XML stocké par la plateforme agréée.
        /// </summary>
        /// <param name="facture">Facture iFAC à compléter.</param>
        /// <param name="xml">Contenu XML Factur-X.</param>
        /// <returns>Rien.</returns>
        public void Alimenter(Facture facture, string xml)
        {
            // A null invoice throws at once, while a blank XML string returns and leaves the
            // invoice untouched.
            if (facture == null)
            {
                throw new ArgumentNullException(nameof(facture));
            }

            if (string.IsNullOrWhiteSpace(xml))
            {
                return;
            }

            // The disposed check comes after the blank-XML return, so blank input on a disposed
            // instance still returns without an exception.
            VerifierNonDispose();

            // The parser reads from a path rather than a string, which is why the XML goes through
            // disk first.
            File.WriteAllText(_cheminXmlTemporaire, xml, _encodageUtf8SansBom);

            BRIDATOFacturX lecteur = new BRIDATOFacturX();
            // The nature passed in is Vente for a sale invoice and Achat for every other type. A
            // false result becomes a FormatException.
            bool reussite = lecteur.AnalyseFacturX(
                _cheminXmlTemporaire,
                ConvertirNatureFacture(facture.Type));

            if (!reussite)
            {
                throw new FormatException("L'analyse du mémo Factur-X a échoué");
            }

            // A parse that succeeds but yields no invoice data is also reported as a
            // FormatException, so the invoice is never half-filled from a null result.
            BRIDATOTalravex.Facture informations = lecteur.getInfosFacturX();
            if (informations == null)
            {
                throw new FormatException("Le lecteur Factur-X n'a retourné aucune information de facture");
            }

            AlimenterDepuisTalravex(facture, informations);
        }

        /// <summary>
        /// Compatibilité avec les appels existants du pipeline plateforme agréée.
        /// </summary>
        /// <param name="facture">Facture iFAC à compléter.</param>
        /// <param name="xml">Contenu XML Factur-X.</param>
        /// <returns>Rien.</returns>
        public void AlimenterResume(Facture facture, string xml)
        {
            Alimenter(facture, xml);
        }

        /// <summary>
        /// Compatibilité avec les appels existants du pipeline plateforme agréée.
        /// </summary>
        /// <param name="facture">Facture iFAC à compléter.</param>
        /// <param name="xml">Contenu XML Factur-X.</param>
        /// <returns>Rien.</returns>
        public void AlimenterDetail(Facture facture, string xml)
        {
            Alimenter(facture, xml);
        }

        /// <summary>
        /// Supprime le fichier XML temporaire créé pour le parser historique.
        /// </summary>
        /// <returns>Rien.</returns>
        public void Dispose()
        {
            // Repeated Dispose calls return here and never touch the file again.
            if (_dispose)
            {
                return;
            }

            // The flag is set before deletion, so the instance counts as disposed even when the
            // deletion fails below.
            _dispose = true;

            // I/O and access errors are swallowed, so the temporary file may remain on disk
            // without any error reaching the caller.
            try
            {
                if (File.Exists(_cheminXmlTemporaire))
                {
                    File.Delete(_cheminXmlTemporaire);
                }
            }
            catch (IOException)
            {
                // Un fichier temporaire résiduel n'empêche pas l'import.
            }
            catch (UnauthorizedAccessException)
            {
                // Le répertoire temporaire peut être géré par l'antivirus ou Windows.
            }
        }

        private static void AlimenterDepuisTalravex(Facture facture, BRIDATOTalravex.Facture informations)
        {
            // Every amount written below is taken as an absolute value and then multiplied by this
            // sign. For example, a parsed total of 12000 becomes 120.00, and -120.00 on a credit
            // note.
            double signe = informations.bavoir ? -1.0d : 1.0d;

            facture.TypeDocument = DeterminerTypeDocument(informations.typeFacture, informations.bavoir);

            // DateTime.MinValue is treated as "no date", so the invoice keeps its existing
            // emission date.
            if (informations.date != null && informations.date.value != DateTime.MinValue)
            {
                facture.DateEmission = informations.date.value;
            }

            if (informations.Piece != null && !string.IsNullOrWhiteSpace(informations.Piece.text))
            {
                facture.NumeroFacture = informations.Piece.text.Trim();
            }

            // The third party is mapped before the amounts; it only adds or overwrites fields and
            // never clears them.
            AlimenterTiers(facture, informations.tiers);

            // A purchase order reference of "0" is treated as absent and stored as null.
            facture.NumeroBonCommande = NettoyerReference(informations.NumeroBonCommande);
            facture.NumeroFactureLiee = JoindreValeurs(informations.NumerosFacturesLiees);
            facture.AutoFacturation = informations.AutoFacturation;

            if (!string.IsNullOrWhiteSpace(informations.CodeRegimeTVA))
            {
                string codeRegime = informations.CodeRegimeTVA.Trim();

                // Codes "72" and "432" mean VAT on receipts, and any other non-blank code means
                // VAT on debits. A blank code leaves RegimeTVA unchanged.
                facture.RegimeTVA = codeRegime == "72" || codeRegime == "432"
                    ? BRIDATOEnumTypeRegimeTVA.Encaissement
                    : BRIDATOEnumTypeRegimeTVA.Debit;
            }

            facture.TypeReglement = ConvertirTypeReglement(
                informations.CodeMethodePaiement,
                informations.LibelleMethodePaiement);

            // Each of these three helpers replaces its list with a new one, so earlier taxes,
            // lines or due dates are dropped even when the source is null.
            AlimenterMontants(facture, informations, signe);
            AlimenterLignesFacture(facture, informations.ListArticle, signe);
            AlimenterEcheances(facture, informations, signe);
        }

        private static string DeterminerTypeDocument(string typeFactureXml, bool bavoir)
        {
            // Explicit types win over the credit-note flag. "FactureAcompte" with the flag set
            // still gives "Acompte" (its amounts stay negative), while an unknown type with the
            // flag set gives "Avoir".
            switch (typeFactureXml)
            {
                case "FactureAcompte":
                    return "Acompte";

                case "Avoir":
                case "AvoirAutofacturation":
                    return "Avoir";

                default:
                    return bavoir ? "Avoir" : "Facture";
            }
        }

        private static void AlimenterTiers(Facture facture, BRIDATOTalravex.Tiers tiersTalravex)
        {
            // A null third party leaves Tier untouched. Otherwise a Tier is created if missing,
            // and only non-blank trimmed values overwrite its fields.
            if (tiersTalravex == null)
            {
                return;
            }

            if (facture.Tier == null)
            {
                facture.Tier = new BRIDATOEntiteTier();
            }

            AffecterSiRenseigne(tiersTalravex.libelle, valeur =>
            {
                // The party name fills both the account label and the company name from the same
                // trimmed value.
                facture.LibelleCompte = valeur;
                facture.Tier.RaisonSociale = valeur;
            });
            AffecterSiRenseigne(tiersTalravex.siren, valeur => facture.Tier.Siren = valeur);
            AffecterSiRenseigne(tiersTalravex.siret, valeur => facture.Tier.Siret = valeur);
            AffecterSiRenseigne(tiersTalravex.telephone, valeur => facture.Tier.Telephone = valeur);
            AffecterSiRenseigne(tiersTalravex.email, valeur => facture.Tier.Mail = valeur);
            AffecterSiRenseigne(tiersTalravex.CodePostal, valeur => facture.Tier.Postal = valeur);
            AffecterSiRenseigne(tiersTalravex.Ville, valeur => facture.Tier.Bureau = valeur);
            AffecterSiRenseigne(tiersTalravex.tvaIntracomm, valeur => facture.Tier.CEE = valeur);
        }

        private static void AlimenterMontants(
            Facture facture,
            BRIDATOTalravex.Facture informations,
            double signe)
        {
            // The list is reset before the null check, so an invoice without amounts still ends up
            // with an empty tax list.
            facture.Taxe = new List<TaxeDetail>();

            if (informations.Montant == null)
            {
                return;
            }

            if (informations.Montant.TTC != null)
            {
                // Parser totals are divided by 100 here, unlike article prices and due-date
                // amounts, which are used as they come.
                facture.MontantTTC = signe * Math.Abs(informations.Montant.TTC.value / 100.0d);
            }

            if (informations.Montant.HT == null)
            {
                return;
            }

            double ht = 0.0d;
            bool montantHTRenseigne = false;

            foreach (BRIDATOTalravex.MontantHT montantHT in informations.Montant.HT)
            {
                if (montantHT == null)
                {
                    continue;
                }

                // A missing base or VAT counts as 0 in its tax entry. For example, HT 10000, TVA
                // 2000 and taux 2000 give a base of 100, VAT of 20, a rate of 20 and a TTC of 120.
                double baseHT = montantHT.HT == null
                    ? 0.0d
                    : Math.Abs(montantHT.HT.value / 100.0d);
                double montantTVA = montantHT.TVA == null
                    ? 0.0d
                    : Math.Abs(montantHT.TVA.value / 100.0d);

                // Only breakdowns with a base add to the total, so MontantHT keeps its previous
                // value when no breakdown has one.
                if (montantHT.HT != null)
                {
                    ht += baseHT;
                    montantHTRenseigne = true;
                }

                // Entries with neither base nor VAT add nothing to the tax list.
                if (montantHT.HT == null && montantHT.TVA == null)
                {
                    continue;
                }

                facture.Taxe.Add(new TaxeDetail
                {
                    MontantHT = signe * baseHT,
                    Montant = signe * montantTVA,
                    Taux = montantHT.taux / 100.0d,
                    MontantTTC = signe * (baseHT + montantTVA)
                });
            }

            if (montantHTRenseigne)
            {
                facture.MontantHT = signe * ht;
            }

            // Without a parsed total, TTC is the sum of the per-rate TTC values, which are already
            // signed.
            if (informations.Montant.TTC == null && facture.Taxe.Count > 0)
            {
                facture.MontantTTC = facture.Taxe.Sum(taxe => taxe.MontantTTC);
            }
        }

        private static void AlimenterLignesFacture(
            Facture facture,
            IEnumerable<BRIDATOTalravex.Article> articles,
            double signe)
        {
            facture.LignesFacture = new List<LigneFacture>();

            if (articles == null)
            {
                return;
            }

            foreach (BRIDATOTalravex.Article article in articles)
            {
                if (article == null)
                {
                    continue;
                }

                // The line VAT is recomputed from price and rate and rounded to 2 decimals away
                // from zero. For example, a price of 99.99 at 5.5 gives 5.49945, rounded to 5.50,
                // for a TTC of 105.49.
                double montantHT = Math.Abs(article.Prix);
                double tauxTVA = article.TVA;
                double montantTVA = Math.Round(
                    montantHT * tauxTVA / 100.0d,
                    2,
                    MidpointRounding.AwayFromZero);

                facture.LignesFacture.Add(new LigneFacture
                {
                    Numero = Nettoyer(article.LigneFact),
                    Libelle = !string.IsNullOrWhiteSpace(article.Nom)
                        ? article.Nom.Trim()
                        : Nettoyer(article.Description),
                    Quantite = article.Quantite,
                    Unite = Nettoyer(article.Unite),
                    MontantHT = signe * montantHT,
                    MontantTVA = signe * montantTVA,
                    TauxTVA = tauxTVA,
                    MontantTTC = signe * (montantHT + montantTVA)
                });
            }
        }

        private static void AlimenterEcheances(
            Facture facture,
            BRIDATOTalravex.Facture informations,
            double signe)
        {
            facture.Echeances = new List<FactureEcheance>();

            if (informations.EcheancesXML == null)
            {
                return;
            }

            // Null entries and entries dated DateTime.MinValue are dropped, and the rest are
            // sorted by ascending due date.
            foreach (BRIDATOTalravex.EcheanceFactureXML echeance in informations.EcheancesXML
                .Where(element => element != null && element.DateEcheance != DateTime.MinValue)
                .OrderBy(element => element.DateEcheance))
            {
                // Each due date gets its payment type from its own code and label, not from the
                // invoice-level one.
                BRIDATOEnumTypeReglement typeReglement = ConvertirTypeReglement(
                    echeance.CodeMethodePaiement,
                    echeance.LibelleMethodePaiement);

                facture.Echeances.Add(new FactureEcheance
                {
                    DateEcheance = echeance.DateEcheance,
                    TypeReglement = typeReglement,
                    LibelleReglement = Nettoyer(echeance.LibelleMethodePaiement),
                    MontantTTC = signe * Math.Abs(echeance.Montant)
                });
            }
        }

        private static BRIDATONatureFacturX ConvertirNatureFacture(BRIDATOEnumTypeFacture type)
        {
            return type == BRIDATOEnumTypeFacture.Vente
                ? BRIDATONatureFacturX.Vente
                : BRIDATONatureFacturX.Achat;
        }

        private static BRIDATOEnumTypeReglement ConvertirTypeReglement(string code, string libelle)
        {
            // A null code becomes empty and matches no case. A matching code always wins over the
            // label.
            switch ((code ?? string.Empty).Trim())
            {
                case "10":
                    return BRIDATOEnumTypeReglement.Espece;
                case "20":
                    return BRIDATOEnumTypeReglement.Cheque;
                case "30":
                    return BRIDATOEnumTypeReglement.Virement;
                case "48":
                    return BRIDATOEnumTypeReglement.CarteBancaire;
                case "49":
                case "59":
                    return BRIDATOEnumTypeReglement.Prelevement;
                case "58":
                    return BRIDATOEnumTypeReglement.OrdreVirementIBAN;
                case "60":
                    return BRIDATOEnumTypeReglement.LettreTraitee;
            }

            // Labels are tested case-insensitively in this order, and the first match wins. For
            // example, "virement par carte" gives CarteBancaire because "carte" is tested before
            // "virement".
            if (Contient(libelle, "carte")) { return BRIDATOEnumTypeReglement.CarteBancaire; }
            if (Contient(libelle, "chèque") || Contient(libelle, "cheque")) { return BRIDATOEnumTypeReglement.Cheque; }
            if (Contient(libelle, "espèce") || Contient(libelle, "espece") || Contient(libelle, "cash")) { return BRIDATOEnumTypeReglement.Espece; }
            if (Contient(libelle, "prélèvement") || Contient(libelle, "prelevement") || Contient(libelle, "direct debit")) { return BRIDATOEnumTypeReglement.Prelevement; }
            if (Contient(libelle, "virement") || Contient(libelle, "transfer")) { return BRIDATOEnumTypeReglement.Virement; }
            if (Contient(libelle, "lcr")) { return BRIDATOEnumTypeReglement.LCRMagnetique; }
            if (Contient(libelle, "traite")) { return BRIDATOEnumTypeReglement.LettreTraitee; }

            // Aucun is returned when neither the code nor the label matches anything.
            return BRIDATOEnumTypeReglement.Aucun;
        }

        private static string JoindreValeurs(IEnumerable<string> valeurs)
        {
            if (valeurs == null)
            {
                return null;
            }

            // Blanks are dropped, values trimmed, and duplicates that differ only by case are
            // removed, keeping the first spelling. For example, " F1 ", "f1" and "F2" give "F1,
            // F2".
            string[] liste = valeurs
                .Where(valeur => !string.IsNullOrWhiteSpace(valeur))
                .Select(valeur => valeur.Trim())
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToArray();

            // Null rather than an empty string when nothing remains, like the null input case.
            return liste.Length == 0 ? null : string.Join(", ", liste);
        }

        private static void AffecterSiRenseigne(string valeur, Action<string> affecter)
        {
            if (!string.IsNullOrWhiteSpace(valeur))
            {
                affecter(valeur.Trim());
            }
        }

        private static string Nettoyer(string valeur)
        {
            return string.IsNullOrWhiteSpace(valeur) ? null : valeur.Trim();
        }

        private static string NettoyerReference(string valeur)
        {
            string nettoyee = Nettoyer(valeur);
            // Shares Nettoyer's blank-to-null rule and additionally treats a lone "0" as no
            // reference.
            return nettoyee == "0" ? null : nettoyee;
        }

        private static bool Contient(string texte, string valeur)
        {
            // Blank text never matches, so a missing label leads to Aucun.
            return !string.IsNullOrWhiteSpace(texte)
                && texte.IndexOf(valeur, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void VerifierNonDispose()
        {
            if (_dispose)
            {
                throw new ObjectDisposedException(nameof(BRIDATOLecteurFactureX));
            }
        }
    }
}

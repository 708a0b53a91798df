/*
 * Configures one TALRAVEX recognition engine from accounting data and then uses it to read
 * invoices. The constructor resets the engine and then loads, in order, keyword expressions, VAT
 * rates and the client or supplier directory, each tiers with its learned zones; an empty keyword
 * table aborts construction. Callers then analyse a MIR path or an OCR document, read back the
 * invoice or its tiers, and push corrected HT and TVA figures, all against the same engine
 * instance. Rates and amounts reach the engine as integers in hundredths, and the extension
 * methods turn learned positions back into RecoTiers, dividing the rate by 100.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using static BRIDATO.Util.ACDOCR;

using Bridato.UtilsDivers;

using System;
using System.Linq;
using RecoTiers = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.RecoTiers;
using Tiers = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Tiers;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    /// <summary>
    ///     Metier iCompte pour TALRAVEX
    /// </summary>
    internal class MetierTalravex
    {
        /// <summary>
        /// Data-access object that supplies the keyword expressions, VAT rates, tiers and
        /// recognition zones read during construction.
        /// </summary>
        private ACDiCompteMetier metierAccesDonnees;
        /// <summary>
        /// Single engine instance; every configuration step and every later analysis works on it,
        /// so its state carries over between calls.
        /// </summary>
        private TALRAVEX.BRIDATOTalravex bridatoTalravex;

        public MetierTalravex(ACDiCompteMetier metierAccesDonnees, BRIDATO.ICompte.Gestion.Entites.Enums.Facture.Type typeFacture)
        {
            this.metierAccesDonnees = metierAccesDonnees;
            this.bridatoTalravex = new TALRAVEX.BRIDATOTalravex(false);
            // The reset comes first so that the keywords, rates and tiers added next are the only
            // configuration the engine holds.
            this.bridatoTalravex.RazConfigReconnaisance();
            this.ChargerMots();
            this.ChargerTaux();
            this.ChargerTiers(typeFacture);
        }

        private void ChargerMots()
        {
            Talravex[] expressions = this.metierAccesDonnees.RecupMirfs();
            // An empty keyword table makes construction throw, so no instance exists without
            // recognition words.
            if (expressions.Length == 0)
            {
                throw new BRIDATO.Util.BRIDATOException("Le paramétrage des zones OCR est vide !");
            }
            foreach (Talravex exp in expressions)
            {
                // Type is compared in upper case, so "date" and "DATE" both match; any other type
                // value is silently ignored.
                switch (exp.Type.ToUpper())
                {
                    case "AVOIR":
                        this.bridatoTalravex.AjoutRecoAvoir(exp.Valeur);
                        break;
                    case "DATE":
                        this.bridatoTalravex.AjoutRecoDate(exp.Valeur);
                        break;
                    case "PIECE":
                        this.bridatoTalravex.AjoutRecoPiece(exp.Valeur);
                        break;
                    case "HT":
                        this.bridatoTalravex.AjouteRecoHT(exp.Valeur);
                        break;
                    case "TTC":
                        this.bridatoTalravex.AjouteRecoTTC(exp.Valeur);
                        break;
                    case "TVA":
                        this.bridatoTalravex.AjouteRecoTVA(exp.Valeur);
                        break;
                    case "SEPFACT":
                        this.bridatoTalravex.AjoutSeparateurFacture(exp.Valeur);
                        break;
                }
            }
        }

        private void ChargerTaux()
        {
            // Every rate gets the same wide validity window, from the end of 1999 to the end of
            // 2099.
            DateTime debut = new DateTime(1999, 12, 31);
            DateTime fin = new DateTime(2099, 12, 31);
            // Rates are in hundredths of a percent: 550 is 5.5 %, 2000 is 20 %, and 0 covers
            // exempt lines.
            int[] tauxArray = new int[] { 550, 1000, 2000, 210, 700, 0 };
            var tauxRecuperes = new System.Collections.Generic.List<int>();

            // Sorting by code, then newest validity first, only fixes the order in which extra
            // rates are registered; duplicates are removed by rate value, not by code.
            Tva[] tvas = this.metierAccesDonnees.RecupTvas()
               .OrderBy(t => t.Code)
               .ThenByDescending(t => t.DateValidite)
               .ToArray();

            foreach (int taux in tauxArray)
            {
                bridatoTalravex.AjouteTauxTVA(debut, fin, taux);
                tauxRecuperes.Add(taux);
            }

            // With zero or one rate in the table, only the fixed list above is registered.
            if (tvas.Length > 1)
            {
                foreach (Tva tva in tvas)
                {
                    if (tva.Code != "NON_AFFECTE")
                    {
                        if (tva.Taux.HasValue)
                        {
                            // Scales the rate by 100 and rounds it, e.g. a Taux of 20 gives 2000,
                            // which is already in the list and is skipped, while 8.5 gives 850 and
                            // is added.
                            int tauxEnPourcentage = (int)Math.Round(tva.Taux.Value * 100);

                            if (tauxRecuperes.IndexOf(tauxEnPourcentage) == -1)
                            {
                                bridatoTalravex.AjouteTauxTVA(debut, fin, tauxEnPourcentage);
                                tauxRecuperes.Add(tauxEnPourcentage);
                            }
                        }
                    }
                }
            }
        }

        private void ChargerTiers(BRIDATO.ICompte.Gestion.Entites.Enums.Facture.Type typeFacture)
        {
            this.bridatoTalravex.RazTiers();
            Tiers[] annuaire;
            // Sales invoices use the client directory; every other invoice type uses the supplier
            // directory.
            if (typeFacture == BRIDATO.ICompte.Gestion.Entites.Enums.Facture.Type.Vente)
            {
                annuaire = this.metierAccesDonnees.RecupTiersClient();
            }
            else
            {
                annuaire = this.metierAccesDonnees.RecupTiersFournisseur();
            }
            // All recognition zones are loaded once, then filtered for each tiers inside the loop.
            RecoTiers[] recoTiers = this.metierAccesDonnees.RecupRecoTierss();

            foreach (Tiers t in annuaire)
            {
                TALRAVEX.BRIDATOTalravex.Tiers tiers = new TALRAVEX.BRIDATOTalravex.Tiers();
                tiers.compte = t.CptCode;
                tiers.libelle = t.Rs;
                tiers.siren = t.Siren;
                tiers.telephone = t.Tel;
                tiers.libre = t.ZoneOcr;
                tiers.email = t.AdrEmail;
                // Zones are linked by TierCode matching the tiers Id, not its account code.
                foreach (RecoTiers rt in recoTiers.Where(rt => rt.TierCode == t.Id))
                {
                    switch (rt.Type.ToUpper())
                    {
                        case "HT":
                            // The rate is rounded, multiplied by 100, turned into text and parsed,
                            // so a rounded rate of 5.5 becomes "550" and then 550, the same unit
                            // used by ChargerTaux.
                            int taux = int.Parse((rt.Taux).ArrondiMonnetaire() * 100 + "");
                            tiers.ajouteRecoHT(taux, rt.Left, rt.Top, rt.Right, rt.Bottom, 1);
                            break;
                        case "TVA":
                            int taux2 = int.Parse((rt.Taux).ArrondiMonnetaire() * 100 + "");
                            tiers.ajouteRecoTVA(taux2, rt.Left, rt.Top, rt.Right, rt.Bottom, 1);
                            // Also registers this rate on the tiers itself, with both dates set to
                            // DateTime.MinValue because new DateTime() has that value.
                            tiers.AjouteTauxTVA(new DateTime(), new DateTime(), taux2);
                            break;
                        case "TTC":
                            tiers.ajouteRecoTTC(rt.Left, rt.Top, rt.Right, rt.Bottom, 1);
                            break;
                        case "PIECE":
                            tiers.ajouteRecoPiece(rt.Left, rt.Top, rt.Right, rt.Bottom, 1);
                            break;
                        case "DATE":
                            tiers.ajouteRecoDate(rt.Left, rt.Top, rt.Right, rt.Bottom, 1);
                            break;
                    }
                }
                // The tiers is added even when it has no learned zones.
                this.bridatoTalravex.AjouteTiers(tiers);
            }
        }

        /// <summary>
        /// Charge le fichier MIR.
        /// </summary>
        /// <param name="cheminMir">Chemin MIR.</param>
        /// <returns>Facture Talravex </returns>
        public TALRAVEX.BRIDATOTalravex.Facture RecupInfoFactureTalravex(string cheminMir = "")
        {
            // An empty or null path returns null without running any analysis.
            if (string.IsNullOrEmpty(cheminMir))
                return null;

            bridatoTalravex.AnalyseMir(cheminMir);
            return bridatoTalravex.getInfoFacture(false);
        }

        /// <summary>
        /// Charge le document OCR.
        /// </summary>
        /// <param name="document">Document OCR.</param>
        /// <returns>Facture Talravex </returns>
        public TALRAVEX.BRIDATOTalravex.Facture RecupInfoFactureTalravex(OCRDocument document)
        {
            bridatoTalravex.AnalyseMir(document);
            return bridatoTalravex.getInfoFacture(false);
        }

        /// <summary>
        /// Récupérer les infos de reconnaissance du tiers.
        /// </summary>
        /// <returns>Tiers Talravex</returns>
        public TALRAVEX.BRIDATOTalravex.Tiers RecupApprentissageTiers()
        {
            // Asks the same engine for its invoice info again and returns only the tiers part, or
            // null when no invoice info comes back.
            TALRAVEX.BRIDATOTalravex.Facture facture = bridatoTalravex.getInfoFacture(false);
            return facture == null ? null : facture.tiers;
        }

        public void MajDonneesHt(double taux, double montant)
        {
            // Converts both values to hundredths, e.g. a rate of 20 and an amount of 123.45 become
            // 2000 and 12345.
            int tauxZ = int.Parse((taux).ArrondiMonnetaire() * 100 + "");
            int montantZ = int.Parse((montant).ArrondiMonnetaire() * 100 + "");
            bridatoTalravex.DefiniHT(tauxZ, montantZ);
        }

        public void MajDonneesTva(double taux, double montant)
        {
            // Same conversion as MajDonneesHt, but the values are passed to the engine's TVA
            // setter.
            int tauxZ = int.Parse((taux).ArrondiMonnetaire() * 100 + "");
            int montantZ = int.Parse((montant).ArrondiMonnetaire() * 100 + "");
            bridatoTalravex.DefiniTVA(tauxZ, montantZ);
        }
    }

    /// <summary>
    /// Turns positions learned by the engine back into RecoTiers entities, reversing the scaling
    /// applied in ChargerTiers.
    /// </summary>
    public static class ExtensionTalravex
    {
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.RecoTiers ToRecoTiers(this TALRAVEX.BRIDATOTalravex.Tiers.positionApprentissage pos, int tiersCode, string typeReco, double taux = 0)
        {
            // Coordinates are kept to four decimals, and the rate is divided by 100, so an engine
            // rate of 550 is stored as 5.5.
            return new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.RecoTiers
            {
                Type = typeReco,
                TierCode = tiersCode,
                Top = pos.top.ArrondiDecimal(4),
                Left = pos.left.ArrondiDecimal(4),
                Right = pos.right.ArrondiDecimal(4),
                Bottom = pos.bottom.ArrondiDecimal(4),
                Taux = (taux / 100).ArrondiMonnetaire()
            };
        }

        public static RecoTiers ToRecoTiers(this TALRAVEX.BRIDATOTalravex.Tiers.positionApprentissageHTTVA pos, int tiersCode, string typeReco)
        {
            // A position without a zone yields null, so callers must skip null results.
            if (pos.Zone != null)
                return pos.Zone.ToRecoTiers(tiersCode, typeReco, pos.taux);
            return null;
        }
    }
}

/*
 * Gathers everything needed to emit a FACTUR-X invoice from the DiaClient database: the invoice
 * and its lines, the firm, the client file and its billing file, country codes, payment type,
 * bank, addressing and legal mentions. Collecter drives the path: it loads the invoice, resolves
 * the firm and files through per-instance caches, builds the VAT breakdown with Ventiler, then
 * takes the totals either from the header or from that breakdown. For unedited or old-version
 * invoices, Ventiler fills in missing service codes on lines, saves them in one call, and uses the
 * VAT rate in force at the invoice date. The caches of firm, files, services and rates last as
 * long as the instance, so one collector can serve several invoices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles.Donnees;
using BRIDATO.Log;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.CreationFactureX
{
    /// <summary>
    /// Rassemble les informations d'une facture de DiaClient pour les transformer en
    /// une facture conforme FACTUR-X (norme EN 16931). Les codes de prestation absents
    /// des lignes d'une ancienne facture sont complétés et enregistrés.
    /// <para>
    /// Pour une facture non éditée, les montants de l'en-tête ne sont pas repris : ils
    /// sont reconstitués depuis la ventilation de la TVA.
    /// </para>
    /// </summary>
    internal sealed class BRIDATOCollecteurFactureX
    {
        /// <summary>
        /// Section of the company settings read for the three legal mentions and the electronic
        /// sending switch.
        /// </summary>
        private const string SECTION_PARAMETRES = "FACTURES";
        /// <summary>
        /// Marker that identifies a comment line, either by its service code or by its RTF text
        /// once converted to plain text.
        /// </summary>
        private const string LIBELLE_COMMENTAIRE = "*";
        /// <summary>
        /// Country code used whenever the country table gives no two-letter code, for the firm, the
        /// billing address or the delivery address.
        /// </summary>
        private const string CODE_PAYS_DEFAUT = "FR";

        /// <summary>
        /// Kept for settings and terminology lookups; each table below is built on this same
        /// connection.
        /// </summary>
        private readonly BRIDATOBddDiaClientCnx _cnxDia;
        private readonly BRIDATOTableFacture _tableFacture;
        private readonly BRIDATOTableLignfact _tableLignfact;
        private readonly BRIDATOTableSociete _tableSociete;
        private readonly BRIDATOTableAdresse _tableAdresse;
        private readonly BRIDATOTablePays _tablePays;
        private readonly BRIDATOTableReglement _tableReglement;
        private readonly BRIDATOTableBanque _tableBanque;
        private readonly BRIDATOTableAdresse_pdp_fournisseur _tableAdressePdp;
        private readonly BRIDATOTablePrestation _tablePrestation;
        private readonly BRIDATOTableTaux_tva _tableTauxTva;

        /// <summary>
        /// Service cache by code; a code that was not found is stored with a null value, so it is
        /// not queried again.
        /// </summary>
        private readonly Dictionary<string, BRIDATOEnrPrestation> _prestations =
            new Dictionary<string, BRIDATOEnrPrestation>();

        /// <summary>
        /// Single-entry cache of the firm, valid while _codeCabinet matches the invoice's company
        /// code.
        /// </summary>
        private BRIDATOEnrSociete _cabinet;
        private string _codeCabinet;
        /// <summary>
        /// Single-entry cache of the client file, valid while _idDossier matches the invoice's
        /// address id.
        /// </summary>
        private BRIDATOEnrAdresse _dossier;
        private long _idDossier;
        /// <summary>
        /// Billing file cache keyed by _idDossierFacturation; a null result is cached too, and
        /// callers then fall back to the client file.
        /// </summary>
        private BRIDATOEnrAdresse _dossierFacturation;
        private long _idDossierFacturation;
        /// <summary>
        /// Loaded once from the whole rate table on the first TauxEnVigueur call, then reused for
        /// every later lookup.
        /// </summary>
        private BRIDATOEnrTaux_tva[] _tauxTva;

        public BRIDATOCollecteurFactureX(BRIDATOBddDiaClientCnx cnxDia)
        {
            _cnxDia = cnxDia;
            _tableFacture = new BRIDATOTableFacture(cnxDia);
            _tableLignfact = new BRIDATOTableLignfact(cnxDia);
            _tableSociete = new BRIDATOTableSociete(cnxDia);
            _tableAdresse = new BRIDATOTableAdresse(cnxDia);
            _tablePays = new BRIDATOTablePays(cnxDia);
            _tableReglement = new BRIDATOTableReglement(cnxDia);
            _tableBanque = new BRIDATOTableBanque(cnxDia);
            _tableAdressePdp = new BRIDATOTableAdresse_pdp_fournisseur(cnxDia);
            _tablePrestation = new BRIDATOTablePrestation(cnxDia);
            _tableTauxTva = new BRIDATOTableTaux_tva(cnxDia);
        }

        /// <summary>
        /// Collecte toutes les données nécessaires à l'émission du flux FACTUR-X pour la
        /// facture <paramref name="idFacture" />.
        /// </summary>
        public DonneesFactureX Collecter(long idFacture)
        {
            // Zero and negative ids are rejected before any database access.
            if (idFacture < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(idFacture),
                    "Un identifiant de facture valide est obligatoire");
            }

            // La facture : refus clair si elle a disparu.
            BRIDATOEnrFacture facture = _tableFacture.SelectUnEnregistrement(idFacture)
                                    ?? throw new ArgumentException("Facture " + idFacture + " introuvable", nameof(idFacture));
            // Either of these two lookups throws if its record is missing, so the invoice cannot
            // be collected without its firm and client file.
            BRIDATOEnrSociete cabinet = Cabinet(facture);
            BRIDATOEnrAdresse dossier = Dossier(facture);
            BRIDATOEnrAdresse dossierFacturation = DossierFacturation(dossier);

            // A missing result becomes an empty array, so Ventiler and the returned data never see
            // null lines.
            BRIDATOEnrLignfact[] lignes = _tableLignfact.RecupererParFacture(idFacture)
                                      ?? Array.Empty<BRIDATOEnrLignfact>();
            // The delivery address is read from the JSON in sAdrlivraison only when a delivery
            // address id is set; unreadable or blank JSON gives null.
            AdresseLivraisonFactureX adresseLivraison = facture.idAdrLivraison > 0
                ? LireAdresseLivraison(facture.sAdrlivraison)
                : null;

            // La ventilation est calculée avant les montants : pour une facture non
            // éditée, les montants en sont reconstitués.
            Dictionary<long, decimal> tauxEnVigueurLignes = new Dictionary<long, decimal>();
            List<VentilationTvaFactureX> ventilation = Ventiler(facture, dossier, lignes, tauxEnVigueurLignes);

            // Here only the edited flag counts; Ventiler also treats an edited invoice as old when
            // EstAncienneFacture holds, and it then uses the rates in force, while the totals
            // below still come from the header.
            bool ancienne = !facture.bEdite;
            // For an unedited invoice, HT is the sum of the already rounded bases and TTC adds the
            // rounded VAT of each rate.
            decimal montantHt = ancienne ? ventilation.Sum(tva => tva.BaseHt) : facture.rHt;
            decimal montantTtc = ancienne ? ventilation.Sum(tva => tva.BaseHt + tva.MontantTva) : facture.rTtc;
            // TVA is derived as TTC minus HT for unedited invoices, or when the header VAT is
            // zero: with rHt 100 and rTtc 120 but rTva 0, MontantTva becomes 20.
            decimal montantTva = ancienne || facture.rTva == 0 ? montantTtc - montantHt : facture.rTva;

            // TypeReglement falls back to 0 and the IBAN and addressing mesh fall back to empty
            // strings when nothing is found; FactureInitiale is loaded only for an invoice that
            // references another one.
            return new DonneesFactureX
            {
                Facture = facture,
                Lignes = lignes,
                Cabinet = cabinet,
                Dossier = dossier,
                DossierFacturation = dossierFacturation,
                CodePaysCabinet = CodePaysOuDefaut(_tablePays.SelectUnEnregistrement(cabinet.sPaysCode)?.sCodea2),
                CodePaysFacturation = CodePaysOuDefaut(_tablePays.RecupererParLibelle(facture.sPays)?.sCodea2),
                AdresseLivraison = adresseLivraison,
                CodePaysLivraison = adresseLivraison == null
                    ? null
                    : CodePaysOuDefaut(_tablePays.RecupererParLibelle(adresseLivraison.Pays)?.sCodea2),
                TypeReglement = _tableReglement.SelectUnEnregistrement(facture.sRegCode ?? string.Empty)?.iType ?? 0,
                IbanCabinet = _tableBanque.RecupererParDefaut(facture.sSocCode)?.sIban ?? string.Empty,
                MailleAdressage = _tableAdressePdp.RecupererParAdrId(dossierFacturation.idId)?.sMailleAdressage ?? string.Empty,
                MentionEscompte = _cnxDia.parametres.getParamSociete(SECTION_PARAMETRES, "MENTION3", facture.sSocCode, false),
                MentionPenalites = _cnxDia.parametres.getParamSociete(SECTION_PARAMETRES, "MENTION8", facture.sSocCode, false),
                MentionIndemnite = _cnxDia.parametres.getParamSociete(SECTION_PARAMETRES, "MENTION9", facture.sSocCode, false),
                FactureInitiale = facture.idRef != 0 ? _tableFacture.SelectUnEnregistrement(facture.idRef) : null,
                EnvoiElectroniqueActif = _cnxDia.parametres.getParamBool(SECTION_PARAMETRES, "ENVOI_FACTURE_ELECTRONIQUE", false),
                Ventilation = ventilation,
                TauxEnVigueurLignes = tauxEnVigueurLignes,
                MontantHt = montantHt,
                MontantTva = montantTva,
                MontantTtc = montantTtc,
                LibelleCabinet = _cnxDia.RecupererTerminologie("SOCIETE").ToLower(),
                LibelleClient = _cnxDia.RecupererTerminologie("ADRESSE").ToLower(),
                LibelleFacture = _cnxDia.RecupererTerminologie("FACTURE"),
            };
        }

        /// <summary>
        /// Établit la ventilation de la TVA par taux, en sous-totalisant les
        /// lignes. Les lignes «commentaire» sont ignorées.
        /// <para>
        /// Pour une facture non éditée ou ancienne, les codes de prestation absents des
        /// lignes sont complétés depuis la prestation, puis le taux et les comptes sont
        /// ceux en vigueur à la date de la facture. Sinon, ils sont repris de la ligne.
        /// </para>
        /// </summary>
        /// <param name="tauxEnVigueurLignes">Alimenté avec le taux en vigueur retenu pour
        /// chaque ligne, par identifiant de ligne.</param>
        private List<VentilationTvaFactureX> Ventiler(BRIDATOEnrFacture facture, BRIDATOEnrAdresse dossier, IEnumerable<BRIDATOEnrLignfact> lignes,
            Dictionary<long, decimal> tauxEnVigueurLignes)
        {
            // Lines whose codes were completed, saved together after the loop.
            List<BRIDATOEnrLignfact> lignesModifiees = new List<BRIDATOEnrLignfact>();
            List<RegroupementTva> regroupements = new List<RegroupementTva>();
            // Unedited invoices, and those kept from an older version, take the rate from the rate
            // table rather than from the line.
            bool ancienne = !facture.bEdite || EstAncienneFacture(facture);
            // The date stays in yyyyMMdd text so TauxEnVigueur can compare it with validity dates
            // by plain ordinal order; today's date is used when the invoice has none.
            string dateFacture = !string.IsNullOrEmpty(facture.dDate)
                ? facture.dDate
                : DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            // The invoice's VAT client code takes precedence over the client file's.
            string codeTvaClient = !string.IsNullOrEmpty(facture.sTvacliCode)
                ? facture.sTvacliCode
                : dossier.sTvacliCode;
            foreach (BRIDATOEnrLignfact ligne in lignes.Where(ligne => ligne.sPrestCode != LIBELLE_COMMENTAIRE))
            {
                decimal taux;
                string compte;
                string compteDeductible;
                if (ancienne)
                {
                    // Completion runs before the rate lookup because it may fill in the
                    // sTvaprestCode that the lookup uses.
                    if (CompleterCodesPrestation(ligne, Prestation(ligne.sPrestCode)))
                    {
                        lignesModifiees.Add(ligne);
                    }
                    // When no rate matches, the line is logged, counted at 0 percent and left out
                    // of tauxEnVigueurLignes.
                    BRIDATOEnrTaux_tva tauxEnVigueur = TauxEnVigueur(codeTvaClient, ligne.sTvaprestCode, dateFacture);
                    if (tauxEnVigueur == null)
                    {
                        BRIDATOLog.Log($"FACTUR-X : taux de TVA introuvable pour {codeTvaClient} / {ligne.sTvaprestCode} (facture {facture.idId}).");
                    }
                    taux = tauxEnVigueur?.rTaux ?? 0;
                    if (tauxEnVigueur != null)
                    {
                        tauxEnVigueurLignes[ligne.idId] = tauxEnVigueur.rTaux;
                    }
                    compte = tauxEnVigueur?.sCompte ?? string.Empty;
                    compteDeductible = tauxEnVigueur?.sCompteDed ?? string.Empty;
                }
                else
                {
                    // The line stores the rate as a fraction, so 0.055 becomes 5.5 percent;
                    // rounding to six places absorbs floating-point noise from the conversion.
                    taux = Math.Round((decimal)ligne.rTauxtva * 100, 6);
                    compte = ligne.sNumcomptetva ?? string.Empty;
                    compteDeductible = ligne.sNumcomptetvaHa ?? string.Empty;
                }

                // This check comes after completion and the rate lookup, so a line whose text is
                // only the marker can still be saved with completed codes and appear in
                // tauxEnVigueurLignes while adding nothing to the totals.
                if (BRIDATOOutilsFactureX.ConvertirRtfEnTexte(ligne.s) == LIBELLE_COMMENTAIRE)
                {
                    continue;
                }
                // A group is keyed by rate only. Two lines at the same rate but with different
                // accounts therefore fall into a single entry.
                RegroupementTva regroupement = regroupements.FirstOrDefault(r => r.Taux == taux);
                if (regroupement == null)
                {
                    // The accounts are those of the first line met at this rate.
                    regroupement = new RegroupementTva { Taux = taux, Compte = compte, CompteDeductible = compteDeductible };
                    regroupements.Add(regroupement);
                }
                regroupement.BaseHt += ligne.rPv;
                // VAT is accumulated unrounded: three lines of 0.10 at 5.5 percent add 0.0165,
                // rounded to 0.02, where rounding each line would give 0.03.
                regroupement.MontantTva += ligne.rPv * taux / 100;
            }

            // Only old or unedited invoices can add lines here, and the save happens once, after
            // every line has been processed.
            if (lignesModifiees.Count > 0)
            {
                _tableLignfact.SauvegardeEnregistrements(lignesModifiees.ToArray());
            }
            // Du taux le plus élevé au plus faible.
            return regroupements
                .Select(regroupement => new VentilationTvaFactureX
                {
                    Taux = regroupement.Taux,
                    BaseHt = Math.Round(regroupement.BaseHt, 2, MidpointRounding.AwayFromZero),
                    MontantTva = Math.Round(regroupement.MontantTva, 2, MidpointRounding.AwayFromZero),
                })
                .OrderByDescending(ventilation => ventilation.Taux)
                .ToList();
        }

        /// <summary>Accumulateur de ventilation, le montant TVA n'est arrondi qu'à l'écriture.</summary>
        private sealed class RegroupementTva
        {
            public decimal Taux { get; set; }
            public string Compte { get; set; }
            public string CompteDeductible { get; set; }
            public decimal BaseHt { get; set; }
            public decimal MontantTva { get; set; }
        }

        /// <summary>
        /// Returns the invoice's firm, querying the company table only when the company code
        /// differs from the cached one; a null code is treated as empty.
        /// </summary>
        private BRIDATOEnrSociete Cabinet(BRIDATOEnrFacture facture)
        {
            string codeCabinet = facture.sSocCode ?? string.Empty;
            if (_cabinet == null || !string.Equals(_codeCabinet, codeCabinet, StringComparison.Ordinal))
            {
                // A missing firm stops the collection with an exception tagged BG-4, naming the
                // firm with the database's own terminology.
                _cabinet = _tableSociete.SelectUnEnregistrement(codeCabinet)
                    ?? throw new BRIDATODonneeIntrouvableFactureXException(facture, "BG-4",
                        "Le " + _cnxDia.RecupererTerminologie("SOCIETE").ToLower() + " " + codeCabinet + " de la facture est introuvable");
                _codeCabinet = codeCabinet;
            }
            return _cabinet;
        }

        /// <summary>
        /// Returns the invoice's client file, querying only when the address id differs from the
        /// cached one.
        /// </summary>
        private BRIDATOEnrAdresse Dossier(BRIDATOEnrFacture facture)
        {
            if (_dossier == null || _idDossier != facture.idAdr)
            {
                // A missing client file stops the collection with an exception tagged BG-7.
                _dossier = _tableAdresse.SelectUnEnregistrement(facture.idAdr)
                    ?? throw new BRIDATODonneeIntrouvableFactureXException(facture, "BG-7",
                        "Le " + _cnxDia.RecupererTerminologie("ADRESSE").ToLower() + " " + facture.idAdr + " de la facture est introuvable");
                _idDossier = facture.idAdr;
            }
            return _dossier;
        }

        /// <summary>
        /// Returns the file that receives the invoice: the client file itself when it has no
        /// billing reference, or when the referenced file is missing.
        /// </summary>
        private BRIDATOEnrAdresse DossierFacturation(BRIDATOEnrAdresse dossier)
        {
            if (dossier.idFact <= 0)
            {
                return dossier;
            }
            // The cached id starts at 0 and idFact is positive here, so the first call always
            // queries; later calls with the same id reuse the result, including a null one.
            if (_idDossierFacturation != dossier.idFact)
            {
                _dossierFacturation = _tableAdresse.SelectUnEnregistrement(dossier.idFact);
                _idDossierFacturation = dossier.idFact;
                if (_dossierFacturation == null)
                {
                    // L'adresse de facturation référencée a pu disparaître.
                    BRIDATOLog.Log($"FACTUR-X : dossier de facturation {dossier.idFact} du dossier {dossier.idId} introuvable, dossier {dossier.idId} retenu.");
                }
            }
            return _dossierFacturation ?? dossier;
        }

        /// <summary>
        /// Returns the service for a code through the cache, or null for an empty code.
        /// </summary>
        private BRIDATOEnrPrestation Prestation(string codePrestation)
        {
            if (string.IsNullOrEmpty(codePrestation))
            {
                return null;
            }
            if (!_prestations.TryGetValue(codePrestation, out BRIDATOEnrPrestation prestation))
            {
                prestation = _tablePrestation.SelectUnEnregistrement(codePrestation);
                _prestations[codePrestation] = prestation;
            }
            return prestation;
        }

        /// <summary>
        /// Finds a VAT rate by client and service codes, both compared case-insensitively with null
        /// treated as empty.
        /// </summary>
        private BRIDATOEnrTaux_tva TauxEnVigueur(string codeTvaClient, string codeTvaPrestation, string date)
        {
            if (_tauxTva == null)
            {
                _tauxTva = _tableTauxTva.RecupererTous() ?? Array.Empty<BRIDATOEnrTaux_tva>();
            }
            string client = codeTvaClient ?? string.Empty;
            string prestation = codeTvaPrestation ?? string.Empty;
            // The first entry in table order wins among those with no validity date or a date on
            // or before the invoice date, so which rate is chosen depends on the order
            // RecupererTous returns.
            return _tauxTva.FirstOrDefault(taux => string.Equals(taux.sTvacliCode ?? string.Empty, client, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(taux.sTvaprestCode ?? string.Empty, prestation, StringComparison.OrdinalIgnoreCase)
                    && (string.IsNullOrEmpty(taux.dDateValid) || string.CompareOrdinal(taux.dDateValid, date) <= 0));
        }

        /// <summary>
        /// Complète les codes de taux de TVA et de compte de vente de la ligne depuis la
        /// prestation lorsqu'ils sont absents. La ligne est alors à enregistrer.
        /// </summary>
        /// <returns><code>true</code> si une modification a été apportée à la ligne.</returns>
        private static bool CompleterCodesPrestation(BRIDATOEnrLignfact ligne, BRIDATOEnrPrestation prestation)
        {
            // A line without a positive id is never completed, so it is never added to the lines
            // to save.
            if (prestation is null || ligne.idId <= 0)
            {
                return false;
            }
            bool modifiee = false;
            // Only empty codes are filled, and only from a non-empty service code; existing codes
            // on the line are kept.
            if (string.IsNullOrEmpty(ligne.sTvaprestCode) && !string.IsNullOrEmpty(prestation.sTvaprestCode))
            {
                ligne.sTvaprestCode = prestation.sTvaprestCode;
                modifiee = true;
            }
            if (string.IsNullOrEmpty(ligne.sVentprestCode) && !string.IsNullOrEmpty(prestation.sVentprestCode))
            {
                ligne.sVentprestCode = prestation.sVentprestCode;
                modifiee = true;
            }
            return modifiee;
        }

        /// <summary>
        /// A null, empty or blank code gives the default country.
        /// </summary>
        private static string CodePaysOuDefaut(string codeA2)
        {
            return !string.IsNullOrWhiteSpace(codeA2) ? codeA2 : CODE_PAYS_DEFAUT;
        }

        /// <summary>
        /// Une facture conservée d'une ancienne version de DiaClient n'a pas
        /// d'identifiant unique mais porte un numéro.
        /// </summary>
        private static bool EstAncienneFacture(BRIDATOEnrFacture facture)
        {
            // An invoice with no unique key but with a number is treated as coming from the older
            // version; one with neither is not.
            return facture.idKey == 0 && !string.IsNullOrEmpty(facture.sNum);
        }

        /// <summary>
        /// Turns the stored JSON into a delivery address, or null when the text is blank,
        /// unreadable or has every field blank.
        /// </summary>
        private static AdresseLivraisonFactureX LireAdresseLivraison(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            AdresseLivraisonFactureX adresse;
            try
            {
                adresse = JsonConvert.DeserializeObject<AdresseLivraisonFactureX>(json);
            }
            catch (JsonException e)
            {
                // A malformed address is logged and ignored rather than stopping the collection.
                BRIDATOLog.Log("FACTUR-X : adresse de livraison illisible (" + e.Message + ").");
                return null;
            }
            return adresse != null && !EstVide(adresse) ? adresse : null;
        }

        /// <summary>
        /// True when name, the three address lines, postal code, city and country are all null,
        /// empty or whitespace.
        /// </summary>
        private static bool EstVide(AdresseLivraisonFactureX adresse)
        {
            return new[] { adresse.Nom, adresse.Ligne1, adresse.Ligne2, adresse.Ligne3, adresse.CodePostal, adresse.Ville, adresse.Pays }
                .All(string.IsNullOrWhiteSpace);
        }
    }
}

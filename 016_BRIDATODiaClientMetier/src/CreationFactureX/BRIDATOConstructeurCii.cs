/*
 * Converts a FactureFacturX model into a CrossIndustryInvoiceXml tree ready for embedding.
 * Construire is the only public entry point. It fills the context, document header and
 * transaction, and hands lines, parties, delivery and settlement to private helpers. Those helpers
 * share CreerIdentifiant, CreerAdresse and CreerDate, and keep no state beyond the date format
 * constant. Amounts go through Normaliser and enum values through CodeNorme. Totals are copied
 * from the model, never recomputed, and most absent optional inputs leave the matching node null.
 */
namespace BRIDATO.DiaClient.Metier.CreationFactureX;

using System.Globalization;
using System.Linq;
using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles.Donnees;
using DateStringValue = BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar.DateStringValue;
using DateTimeStringNode = BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar.DateTimeStringNode;
using DocumentContextParameter = BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar.DocumentContextParameter;
using ExchangedDocumentContext = BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar.ExchangedDocumentContext;
using FormattedDateTimeNode = BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar.FormattedDateTimeNode;

/// <summary>
/// Traduit la facture Factur-X en document Cross Industry Invoice.
/// </summary>
internal static class BRIDATOConstructeurCii
{
    /// <summary>
    /// Both CreerDate and CreerFactureInitiale attach this format code to the date string. The
    /// string itself is passed through unchanged, so callers must already supply dates in that
    /// shape.
    /// </summary>
    private const string FORMAT_DATE = "102";   // AAAAMMJJ

    /// <summary>
    /// Construit l'arbre XML de la facture X, prêt à être embarqué dans le PDF.
    /// </summary>
    public static CrossIndustryInvoiceXml Construire(FactureFacturX facture)
    {
        // Lignes, Vendeur, Acheteur, Livraison, Ventilation and Totaux are dereferenced here or in
        // the helpers without a null check, so each must be set. TypeCode is the enum's integer
        // value written in invariant culture; for example, a member valued 380 yields "380". A
        // null Notes gives a null IncludedNotes, while an empty Notes gives an empty list.
        CrossIndustryInvoiceXml racine = new CrossIndustryInvoiceXml
        {
            Context = new ExchangedDocumentContext
            {
                BusinessProcess = new DocumentContextParameter { ID = facture.CadreFacturation },
                Guideline = new DocumentContextParameter { ID = BRIDATOOutilsFactureX.CodeNorme(facture.Profil) }
            },
            Document = new ExchangedDocument
            {
                ID = facture.Numero,
                TypeCode = ((int)facture.TypeDocument).ToString(CultureInfo.InvariantCulture),
                IssueDateTime = CreerDate(facture.DateEmission),
                // null tant qu'il n'y a pas de commentaire.
                IncludedNotes = facture.Notes?.Select(note => new IncludedNote
                {
                    Content = note.Texte,
                    SubjectCode = BRIDATOOutilsFactureX.CodeNorme(note.Sujet)
                }).ToList()
            },
            Transaction = new SupplyChainTradeTransaction
            {
                LineItems = facture.Lignes.Select(CreerLigne).ToList(),
                Agreement = new HeaderTradeAgreement
                {
                    BuyerReference = facture.ReferenceAcheteur,
                    SellerTradeParty = CreerPartie(facture.Vendeur),
                    BuyerTradeParty = CreerPartie(facture.Acheteur),
                    BuyerOrder = facture.BonCommande != null ? new ReferencedDocument { IssuerAssignedID = facture.BonCommande } : null,
                    Contract = facture.Contrat != null ? new ReferencedDocument { IssuerAssignedID = facture.Contrat } : null
                },
                Delivery = CreerLivraison(facture.Livraison),
                Settlement = CreerReglement(facture)
            }
        };
        return racine;
    }

    /// <summary>
    /// Une ligne détaillée de facture.
    /// </summary>
    private static SupplyChainTradeLineItem CreerLigne(LigneFacturX ligne)
    {
        // A null Nom becomes an empty product name. When CategorieTva is null, both the tax type
        // code and the category code become empty strings. RateApplicablePercent is still
        // normalised from TauxTva in every case.
        return new SupplyChainTradeLineItem
        {
            Document = new LineDocument { LineID = ligne.Identifiant },
            Product = new TradeProduct { Name = ligne.Nom ?? string.Empty },
            Agreement = new LineTradeAgreement
            {
                NetPrice = new TradePrice { ChargeAmount = BRIDATOOutilsFactureX.Normaliser(ligne.PrixNet) }
            },
            Delivery = new LineTradeDelivery
            {
                BilledQuantity = new Quantity
                {
                    UnitCode = BRIDATOOutilsFactureX.CodeNorme(ligne.Unite),
                    Value = BRIDATOOutilsFactureX.Normaliser(ligne.Quantite)
                }
            },
            Settlement = new LineTradeSettlement
            {
                TradeTax = new LineTradeTax
                {
                    TypeCode = ligne.CategorieTva != null ? BRIDATOOutilsFactureX.CodeNorme(BRIDATOEnumTypeTaxeFactureX.Tva) : string.Empty,
                    CategoryCode = ligne.CategorieTva == null ? string.Empty : BRIDATOOutilsFactureX.CodeNorme(ligne.CategorieTva.Value),
                    RateApplicablePercent = BRIDATOOutilsFactureX.Normaliser(ligne.TauxTva)
                },
                MonetarySummation = new LineMonetarySummation { LineTotalAmount = BRIDATOOutilsFactureX.Normaliser(ligne.Montant) }
            }
        };
    }

    /// <summary>
    /// Une partie (vendeur ou acheteur).
    /// </summary>
    private static TradeParty CreerPartie(PartieFacturX partie)
    {
        // IdentifiantLegal and Adresse are always converted and so must be present. The global ID
        // and the electronic address are built only when their source is non-null. The VAT
        // registration is built only for a non-empty NumeroTva and is tagged with the
        // intra-community VAT scheme.
        return new TradeParty
        {
            GlobalID = partie.IdentifiantComplementaire == null ? null : CreerIdentifiant(partie.IdentifiantComplementaire),
            Name = partie.Nom,
            LegalOrganization = new LegalOrganization { ID = CreerIdentifiant(partie.IdentifiantLegal) },
            PostalAddress = CreerAdresse(partie.Adresse),
            URIUniversalCommunication = partie.AdresseElectronique == null ? null : new UniversalCommunication { URIID = CreerIdentifiant(partie.AdresseElectronique) },
            TaxRegistration = string.IsNullOrEmpty(partie.NumeroTva) ? null : new TaxRegistration { ID = CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.TvaIntracommunautaire, partie.NumeroTva) }
        };
    }

    /// <summary>
    /// Le bloc livraison.
    /// </summary>
    private static HeaderTradeDelivery CreerLivraison(LivraisonFacturX livraison)
    {
        // ShipToTradeParty is always created, even when every source field is empty, and a null
        // Nom becomes an empty string. The delivery event, despatch advice and receiving advice
        // are each null when their source value is null.
        return new HeaderTradeDelivery
        {
            ShipToTradeParty = new ShipToTradeParty
            {
                ID = livraison.Identifiant,
                GlobalID = livraison.IdentifiantGlobal == null ? null : CreerIdentifiant(livraison.IdentifiantGlobal),
                Name = livraison.Nom ?? string.Empty,
                PostalAddress = livraison.Adresse == null ? null : CreerAdresse(livraison.Adresse)
            },
            DeliveryEvent = livraison.Date == null ? null : new SupplyChainEvent { OccurrenceDateTime = CreerDate(livraison.Date) },
            DespatchAdvice = livraison.AvisExpedition == null ? null : new ReferencedDocument { IssuerAssignedID = livraison.AvisExpedition },
            ReceivingAdvice = livraison.AvisReception == null ? null : new ReferencedDocument { IssuerAssignedID = livraison.AvisReception }
        };
    }

    /// <summary>
    /// Le bloc règlement et les totaux, repris tels quels : jamais de calcul ici.
    /// </summary>
    private static HeaderTradeSettlement CreerReglement(FactureFacturX facture)
    {
        // Read once so that every header total below comes from this single object.
        TotauxFacturX totaux = facture.Totaux;
        // Computed once and passed to every CreerTva call, so all VAT breakdown entries carry the
        // same due-date type code.
        string exigibilite = BRIDATOOutilsFactureX.CodeNorme(facture.ExigibiliteTva);
        // CreditorAccount is set only when a transfer account exists, and PaymentTerms only when a
        // due date exists. Of the totals, only TaxTotalAmount is wrapped with a currency
        // attribute, and it reuses facture.Devise. InvoiceReferencedDocuments holds exactly one
        // entry when FactureInitiale is present and is null otherwise.
        return new HeaderTradeSettlement
        {
            InvoiceCurrencyCode = facture.Devise,
            PaymentMeans = new PaymentMeans
            {
                TypeCode = BRIDATOOutilsFactureX.CodeNorme(facture.MoyenPaiement),
                CreditorAccount = facture.CompteVirement == null ? null : new CreditorFinancialAccount { IBANID = facture.CompteVirement.Iban, AccountName = facture.CompteVirement.Titulaire }
            },
            TradeTaxes = facture.Ventilation.Select(tva => CreerTva(tva, exigibilite)).ToList(),
            PaymentTerms = facture.DateEcheance == null ? null : new PaymentTerms { DueDateDateTime = CreerDate(facture.DateEcheance) },
            MonetarySummation = new HeaderMonetarySummation
            {
                LineTotalAmount = BRIDATOOutilsFactureX.Normaliser(totaux.TotalLignes),
                TaxBasisTotalAmount = BRIDATOOutilsFactureX.Normaliser(totaux.TotalHt),
                TaxTotalAmount = new CurrencyAmount { CurrencyID = facture.Devise, Value = BRIDATOOutilsFactureX.Normaliser(totaux.TotalTva) },
                GrandTotalAmount = BRIDATOOutilsFactureX.Normaliser(totaux.TotalTtc),
                TotalPrepaidAmount = BRIDATOOutilsFactureX.Normaliser(totaux.Acompte),
                DuePayableAmount = BRIDATOOutilsFactureX.Normaliser(totaux.NetAPayer)
            },
            InvoiceReferencedDocuments = facture.FactureInitiale != null ? [CreerFactureInitiale(facture.FactureInitiale)] : null
        };
    }

    /// <summary>
    /// Une ligne de la ventilation de TVA.
    /// </summary>
    private static TradeTax CreerTva(TvaFacturX tva, string exigibilite)
    {
        // The tax type code is always the VAT code, whatever the category. An exemption reason
        // that is null or empty becomes null, so it is left out of the node instead of being
        // written as an empty string.
        return new TradeTax
        {
            CalculatedAmount = BRIDATOOutilsFactureX.Normaliser(tva.Montant),
            TypeCode = BRIDATOOutilsFactureX.CodeNorme(BRIDATOEnumTypeTaxeFactureX.Tva),
            ExemptionReason = string.IsNullOrEmpty(tva.MotifExoneration) ? null : tva.MotifExoneration,
            BasisAmount = BRIDATOOutilsFactureX.Normaliser(tva.Base),
            CategoryCode = BRIDATOOutilsFactureX.CodeNorme(tva.Categorie),
            DueDateTypeCode = exigibilite,
            RateApplicablePercent = BRIDATOOutilsFactureX.Normaliser(tva.Taux)
        };
    }

    /// <summary>
    /// La facture initiale d'un avoir ou d'une facture rectificative.
    /// </summary>
    private static InvoiceReferencedDocument CreerFactureInitiale(FactureInitialeFacturX initiale)
    {
        // When FormatDateOmis is set, the format code is dropped and only the raw date string is
        // kept. Unlike CreerDate, a null date here becomes an empty string.
        return new InvoiceReferencedDocument
        {
            IssuerAssignedID = initiale.Numero,
            FormattedIssueDateTime = new FormattedDateTimeNode
            {
                DateTimeString = new DateStringValue
                {
                    Format = initiale.FormatDateOmis ? null : FORMAT_DATE,
                    Value = initiale.Date ?? string.Empty
                }
            }
        };
    }

    /// <summary>
    /// Une adresse postale au format CII.
    /// </summary>
    private static TradeAddress CreerAdresse(AdresseFacturX adresse)
    {
        // An empty second line or city name becomes null. The postcode, first line and country
        // code are copied exactly as given, including null or empty values.
        return new TradeAddress
        {
            PostcodeCode = adresse.CodePostal,
            LineOne = adresse.Ligne1,
            LineTwo = string.IsNullOrEmpty(adresse.Ligne2) ? null : adresse.Ligne2,
            CityName = string.IsNullOrEmpty(adresse.Ville) ? null : adresse.Ville,
            CountryID = adresse.CodePays
        };
    }

    /// <summary>
    /// Un identifiant avec schéma.
    /// </summary>
    private static SchemeIdentifier CreerIdentifiant(IdentifiantFacturX identifiant)
    {
        // Delegates to the scheme/value overload. The identifier itself must be non-null, which is
        // why callers test the optional identifiers before calling.
        return CreerIdentifiant(identifiant.Schema, identifiant.Valeur);
    }

    /// <summary>
    /// Un identifiant avec schéma. Le schéma est toujours renseigné ; une valeur absente devient vide.
    /// </summary>
    private static SchemeIdentifier CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX schema, string valeur)
    {
        // The scheme code is always filled in, while a null value becomes empty; for example,
        // (scheme, null) gives SchemeID set and Value "".
        return new SchemeIdentifier
        {
            SchemeID = BRIDATOOutilsFactureX.CodeNorme(schema),
            Value = valeur ?? string.Empty
        };
    }

    /// <summary>
    /// Une date au format CII.
    /// </summary>
    private static DateTimeStringNode CreerDate(string date)
    {
        // The value is neither validated nor reformatted. A null date yields a node whose Value is
        // null, while the format code is still set.
        return new DateTimeStringNode
        {
            DateTimeString = new DateStringValue { Format = FORMAT_DATE, Value = date }
        };
    }
}

/*
 * Plain data classes that describe an invoice as one tree: a FactureFacturX root holds the
 * parties, delivery, payment details, lines, totals, tax breakdown, notes and an optional
 * reference to an initial invoice. They hold no logic, so every value, including totals and tax
 * amounts, must be filled in by the caller, and nothing here checks that they agree. Dates are
 * kept as plain strings with no format enforced. Only Lignes and Ventilation start as empty lists;
 * every other reference property is null until assigned.
 */
using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Modeles.Donnees
{
    public class FactureFacturX
    {
        public BRIDATOEnumProfilFactureX Profil { get; set; }

        public bool B2g { get; set; }

        public string CadreFacturation { get; set; }

        public string Numero { get; set; }

        public BRIDATOEnumTypeDocumentFactureX TypeDocument { get; set; }

        public string DateEmission { get; set; }

        /// <summary>
        /// Unlike Lignes and Ventilation, Notes has no initializer, so it is null on a new instance
        /// and code that adds notes must create the list first.
        /// </summary>
        public List<NoteFacturX> Notes { get; set; }

        public string ReferenceAcheteur { get; set; }

        public PartieFacturX Vendeur { get; set; }

        public PartieFacturX Acheteur { get; set; }

        public string BonCommande { get; set; }

        public string Contrat { get; set; }

        public LivraisonFacturX Livraison { get; set; }

        public string Devise { get; set; }

        public BRIDATOEnumMoyenPaiementFactureX MoyenPaiement { get; set; }

        public CompteVirementFacturX CompteVirement { get; set; }

        public BRIDATOEnumExigibiliteTvaFactureX ExigibiliteTva { get; set; }

        public string DateEcheance { get; set; }

        /// <summary>
        /// Initialized so lines can be added right away; a new invoice starts with zero lines
        /// rather than null.
        /// </summary>
        public List<LigneFacturX> Lignes { get; set; } = new List<LigneFacturX>();

        public TotauxFacturX Totaux { get; set; }

        /// <summary>
        /// Also initialized to an empty list, so a new invoice has an empty tax breakdown rather
        /// than a null one.
        /// </summary>
        public List<TvaFacturX> Ventilation { get; set; } = new List<TvaFacturX>() { };

        public FactureInitialeFacturX FactureInitiale { get; set; }
    }

    public class FactureInitialeFacturX
    {
        public string Numero { get; set; }

        public string Date { get; set; }

        public bool FormatDateOmis { get; set; }
    }

    public class NoteFacturX
    {
        public string Texte { get; set; }

        public BRIDATOEnumSujetNoteFactureX Sujet { get; set; }
    }

    public class CompteVirementFacturX
    {
        public string Iban { get; set; }

        public string Titulaire {  get; set; }
    }

    /// <summary>
    /// One entry of Ventilation; Base and Montant are stored as supplied and are not derived from
    /// Taux here.
    /// </summary>
    public class TvaFacturX
    {
        public BRIDATOEnumCategorieTvaFactureX Categorie { get; set; }

        public decimal Taux { get; set; }

        public decimal Base { get; set; }

        public decimal Montant { get; set; }

        public string MotifExoneration { get; set; }
    }

    /// <summary>
    /// Amounts are only stored; nothing here computes or checks how NetAPayer relates to TotalTtc
    /// and Acompte.
    /// </summary>
    public class TotauxFacturX
    {
        public decimal TotalLignes { get; set; }

        public decimal TotalHt { get; set; }

        public decimal TotalTva { get; set; }

        public decimal TotalTtc { get; set; }

        public decimal Acompte { get; set; }

        public decimal NetAPayer { get; set; }
    }

    public class LigneFacturX
    {
        public string Identifiant { get; set; }

        public string Nom { get; set; }

        public decimal PrixNet { get; set; }

        public decimal Quantite { get; set; }

        public BRIDATOEnumUniteMesureFactureX Unite { get; set; }

        /// <summary>
        /// Nullable, so a line can leave its tax category unset, while TauxTva still defaults to 0.
        /// </summary>
        public BRIDATOEnumCategorieTvaFactureX? CategorieTva { get; set; }

        public decimal TauxTva { get; set; }

        public decimal Montant { get; set; }
    }

    public class LivraisonFacturX
    {
        public string Identifiant { get; set; }

        public IdentifiantFacturX IdentifiantGlobal { get; set; }

        public string Nom {  get; set; }

        public AdresseFacturX Adresse { get; set; }

        public string Date { get; set; }

        public string AvisExpedition { get; set; }

        public string AvisReception { get; set; }
    }

    /// <summary>
    /// The same shape is used for both Vendeur and Acheteur.
    /// </summary>
    public class PartieFacturX
    {
        public IdentifiantFacturX IdentifiantComplementaire { get; set; }

        public string Nom {  get; set; }

        public IdentifiantFacturX IdentifiantLegal { get; set; }

        public AdresseFacturX Adresse { get; set; }

        public IdentifiantFacturX AdresseElectronique { get; set; }

        public string NumeroTva { get; set; }
    }

    public class AdresseFacturX
    {
        public string CodePostal { get; set; }

        public string Ligne1 {  get; set; }

        public string Ligne2 { get; set; }

        public string Ville { get; set; }

        public string CodePays {  get; set; }
    }

    /// <summary>
    /// A value paired with its scheme, reused for legal and complementary identifiers, electronic
    /// addresses and the delivery's global identifier.
    /// </summary>
    public class IdentifiantFacturX
    {
        public BRIDATOEnumSchemaIdentifiantFactureX Schema { get; set; }
        
        public string Valeur { get; set; }
    }
}

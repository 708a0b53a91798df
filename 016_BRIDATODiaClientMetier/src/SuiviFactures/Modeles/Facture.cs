/*
 * Builds an invoice either from a depot record or from an accounting row, and works out its
 * processing state from the other properties each time Etat is read. Both constructors leave
 * Echeances empty, so callers fill it afterwards. Etat depends on the instalments, so it must be
 * read after they are added. The depot constructor sets only the date, identifier, invoice type
 * and the FactureX flag. The accounting constructor also fills the platform status, settlement
 * type, lettering, the third party and the signed amount.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.Compta;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using BRIDATO.DiaClient.Metier.SuiviFactures.Enums;
using BRIDATOEnumEtat = BRIDATO.DiaClient.Metier.SuiviFactures.Enums.BRIDATOEnumEtat;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class Facture
    {
        public long Code { get; set; }

        public long IdentifiantGed { get; set; }

        public long IdentifiantPaniere { get; set; }

        public BRIDATOEnumSourceFacture Source { get; set; }

        public BRIDATOEnumTypeFacture Type { get; set; }
        public bool FactureX { get; set; }
        public string TypeDocument { get; set; }

        /// <summary>
        /// Has no backing field: DeterminerEtat runs on every read, so a change to Statut, Type,
        /// Lettrage or Echeances shows up at once.
        /// </summary>
        public BRIDATOEnumEtat Etat { get => DeterminerEtat(); }

        public BRIDATOEnumStatutFacture Statut { get; set; }

        public DateTime DateSatut { get; set; }

        public string UuidFacturePic { get; set; }

        public string CodeMotifStatut { get; set; }

        public string CommentaireStatut { get; set; }

        public DateTime DateEmission { get; set; }

        public string LibelleCompte { get; set; }

        public bool CompteLettrable { get; set; }

        public List<LigneFacture> LignesFacture { get; set; }  = new List<LigneFacture>();

        public BRIDATOEntiteTier Tier { get; set; }

        public string NumeroFacture { get; set; }

        public double MontantHT { get; set; }

        public List<TaxeDetail> Taxe { get; set; }

        public BRIDATOEnumTypeReglement TypeReglement { get; set; }

        public double MontantTTC { get; set; }

        public string ReferenceDocument { get; set; }

        public bool Rapprochement { get; set; }

        public string Commentaire { get; set; }

        public string NumeroFactureLiee { get; set; }

        public string NumeroBonCommande { get; set; }

        public BRIDATOEnumTypeRegimeTVA RegimeTVA { get; set; }

        public bool AutoFacturation { get; set; }

        public List<FactureEcheance> Echeances { get; set; }

        public bool FactureHistorique { get; set; }

        public Reglement Reglement { get; set; }

        public string Lettrage { get; set; }

        public bool LettragePartiel { get; set; }

        /// <summary>
        /// System.Text.Json leaves this property out of serialized output.
        /// </summary>
        [JsonIgnore]
        public BRIDATOEnumTypeFactureIcone? TypeIcone { get; set; }

        public Facture()
        {
        }

        /// <summary>
        /// Source, the lists and TypeReglement are set before the null check, so even a null record
        /// gives non-null lists. FactureX is then false, because a null value never equals 1.
        /// </summary>
        public Facture(BRIDATOEnrPaniere_doc enr)
        {
            Source = BRIDATOEnumSourceFacture.Paniere;
            FactureX = enr?.iFacturex == 1;

            Tier = new BRIDATOEntiteTier();
            Taxe = new List<TaxeDetail>();
            Echeances = new List<FactureEcheance>();
            TypeReglement = BRIDATOEnumTypeReglement.Aucun;

            if (enr == null)
            {
                return;
            }

            IdentifiantPaniere = enr.idId;

            // The depot date is parsed from a string in year-month-day form.
            DateEmission = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(enr.dDateDepot, BRIDATO.Util.BRIDATODate.Format.DATE_YYYYMMDD);

            // The enum check comes before the cast, so an unknown iType leaves Type at its
            // default. Type also stays unchanged when no invoice type maps to the family.
            if (enr.oType_idepot != null && Enum.IsDefined(typeof(BRIDATOEnumFamilleType), enr.oType_idepot.iType))
            {
                BRIDATOEnumTypeFacture? typeFacture = BRIDATOAttributFamilleTypeIDepot.RecupererTypeFacture((BRIDATOEnumFamilleType)enr.oType_idepot.iType);
                if (typeFacture.HasValue)
                {
                    Type = typeFacture.Value;
                }
            }
        }

        /// <summary>
        /// The row is used without a null check.
        /// </summary>
        public Facture(DonneesFacture donneesFacture)
        {
            Code = donneesFacture.ECR_CODE;
            Source = BRIDATOEnumSourceFacture.Comptabilite;

            if (!string.IsNullOrEmpty(donneesFacture.ECR_GED))
            {
                // Only the second ';'-separated segment is read. For example, "x;42" gives 42 and
                // "x;abc" gives 0. A value without ';' leaves IdentifiantGed at 0.
                string[] donneesECR_GED = donneesFacture.ECR_GED.Split(';');
                if (donneesECR_GED.Length > 1)
                {
                    bool succes = long.TryParse(donneesECR_GED[1], out long codeGed);
                    IdentifiantGed = succes ? codeGed : 0;
                }
            }

            Statut = (BRIDATOEnumStatutFacture)donneesFacture.SP_STATUT;
            DateSatut = donneesFacture.SP_DATE;
            UuidFacturePic = donneesFacture.SP_DOC_PIC;
            CodeMotifStatut = donneesFacture.SP_MOTIF_REJET;
            CommentaireStatut = donneesFacture.SP_COMMENTAIRE;
            // The icon is set only when a platform UUID is present; otherwise the current value,
            // null on a new object, is kept.
            TypeIcone = !string.IsNullOrEmpty(UuidFacturePic) ? BRIDATOEnumTypeFactureIcone.FactureElectroniquePaLvc : TypeIcone;

            if (!string.IsNullOrEmpty(donneesFacture.LE_REGL))
            {
                // char.Parse needs exactly one character, and the character's code is the
                // candidate enum value. It is used only if the enum defines it, otherwise the
                // default is kept.
                int typeReglement = char.Parse(donneesFacture.LE_REGL);
                if (Enum.IsDefined(typeof(BRIDATOEnumTypeReglement), typeReglement))
                {
                    TypeReglement = (BRIDATOEnumTypeReglement)typeReglement;
                }
            }

            // The journal nature is cast without an enum check, so an unknown value still becomes
            // a Type.
            Type = (BRIDATOEnumTypeFacture)donneesFacture.JNL_NATURE;
            Lettrage = donneesFacture.LE_LET;
            LettragePartiel = donneesFacture.LE_LET_PARTIEL;
            // The DateTime constructor throws if year, month or day is out of range.
            DateEmission = new DateTime(donneesFacture.ECR_ANNEE, donneesFacture.ECR_MOIS, donneesFacture.LE_JOUR);
            LibelleCompte = donneesFacture.CPT_LIB;
            // Only an exact "O" marks the account as lettrable.
            CompteLettrable = !string.IsNullOrEmpty(donneesFacture.CPT_LETTRABLE) && donneesFacture.CPT_LETTRABLE.Equals("O");
            Tier = new BRIDATOEntiteTier(donneesFacture);
            // Falls back to the piece number when the row has no invoice number.
            NumeroFacture = string.IsNullOrEmpty(donneesFacture.LE_FACTURE) ? donneesFacture.LE_PIECE : donneesFacture.LE_FACTURE;
            MontantHT = 0;
            Taxe = new List<TaxeDetail>();
            // For nature 2, credit is negative and debit positive; for other natures the signs are
            // reversed. For example, nature 2 with credit 0 and debit 120 gives 120, and credit 50
            // gives -50. If both sides are nonzero, the side tested for zero wins.
            if (donneesFacture.JNL_NATURE == 2)
            {
                MontantTTC = donneesFacture.LE_CRE_ORG == 0 ? donneesFacture.LE_DEB_ORG : -donneesFacture.LE_CRE_ORG;
            }
            else
            {
                MontantTTC = donneesFacture.LE_DEB_ORG == 0 ? donneesFacture.LE_CRE_ORG : -donneesFacture.LE_DEB_ORG;
            }
            ReferenceDocument = donneesFacture.ECR_GED;
            Echeances = new List<FactureEcheance>();
        }

        /// <summary>
        /// First match wins, so the order matters. A disputed invoice is always EnLitige. A refused
        /// or rejected Vente is ACorriger and never reaches the Traitee check below. Depot invoices
        /// are settled without looking at instalments.
        /// </summary>
        private BRIDATOEnumEtat DeterminerEtat()
        {
            if (Statut == BRIDATOEnumStatutFacture.EnLitige)
            {
                return BRIDATOEnumEtat.EnLitige;
            }

            if (Type == BRIDATOEnumTypeFacture.Vente && (Statut == BRIDATOEnumStatutFacture.Refusee || Statut == BRIDATOEnumStatutFacture.Rejetee))
            {
                return BRIDATOEnumEtat.ACorriger;
            }

            if (Statut == BRIDATOEnumStatutFacture.Encaissee || Statut == BRIDATOEnumStatutFacture.Refusee || Statut == BRIDATOEnumStatutFacture.Rejetee)
            {
                return BRIDATOEnumEtat.Traitee;
            }

            if (Source == BRIDATOEnumSourceFacture.Paniere)
            {
                if (Statut == BRIDATOEnumStatutFacture.Dematerialisee)
                {
                    return BRIDATOEnumEtat.ATraiter;
                }
                else if (Statut == BRIDATOEnumStatutFacture.PaiementTransmis)
                {
                    return BRIDATOEnumEtat.Traitee;
                }
                else
                {
                    // Every type other than Achat counts as money to collect.
                    return Type != BRIDATOEnumTypeFacture.Achat ? BRIDATOEnumEtat.AEncaisser : BRIDATOEnumEtat.ARegler;
                }
            }

            // A null list counts as zero instalments.
            int nombreEcheances = Echeances?.Count ?? 0;

            // Status and full lettering settle the invoice only when there is at most one
            // instalment. With several instalments, each one is judged below.
            if (Statut == BRIDATOEnumStatutFacture.PaiementTransmis && nombreEcheances <= 1)
            {
                return BRIDATOEnumEtat.Traitee;
            }

            if (!string.IsNullOrEmpty(Lettrage) && !LettragePartiel && nombreEcheances <= 1)
            {
                return BRIDATOEnumEtat.Traitee;
            }

            if (nombreEcheances == 0)
            {
                return Type != BRIDATOEnumTypeFacture.Achat ? BRIDATOEnumEtat.AEncaisser : BRIDATOEnumEtat.ARegler;
            }

            // Purchases count an instalment as done once it is paid or reconciled; other types
            // need reconciliation. For example, an Achat with one paid and one open instalment
            // gives ARegler.
            if (Type == BRIDATOEnumTypeFacture.Achat)
            {
                if (Echeances.All(echeance => echeance.DateReglement.HasValue || echeance.Rapprochement))
                {
                    return BRIDATOEnumEtat.Traitee;
                }
                else
                {
                    return BRIDATOEnumEtat.ARegler;
                }
            }
            else
            {
                if (Echeances.All(echeance => echeance.Rapprochement))
                {
                    return BRIDATOEnumEtat.Traitee;
                }
                else
                {
                    return BRIDATOEnumEtat.AEncaisser;
                }
            }
        }
    }
}

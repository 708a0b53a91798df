/*
 * Holds one flat record of invoice, entry, due date, bank, journal and third-party values as
 * settable properties, with no logic of its own. Properties are grouped by name prefix, and their
 * types (long, int, double, bool, DateTime, string) fix what each value can hold.
 */
using System;
namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees
{
    /// <summary>
    /// A new instance has zero numbers, false flags, DateTime.MinValue dates and null strings until
    /// each property is assigned.
    /// </summary>
    public class DonneesFacture
    {
        public long ECR_CODE { get; set; }
        public string? ECR_GED { get; set; }
        public int ECR_ANNEE { get; set; }
        public int ECR_MOIS { get; set; }
        public int JNL_NATURE { get; set; }
        public int LE_JOUR { get; set; }
        /// <summary>
        /// Like CPT_CODE, LE_BQE_TIERS_LIBELLE and LE_BQE_DOSSIER_LIBELLE, this string is declared
        /// non-nullable but has no initializer, so it holds null until it is set.
        /// </summary>
        public string LE_LET { get; set; }
        public bool LE_LET_PARTIEL { get; set; }
        public int LE_CODE { get; set; }
        public string? LE_FACTURE { get; set; }
        public string? LE_PIECE { get; set; }
        /// <summary>
        /// Amounts here are double, so values such as 0.1 are stored in binary floating point
        /// rather than as exact decimals.
        /// </summary>
        public double LE_DEB_ORG { get; set; }
        public double LE_CRE_ORG { get; set; }
        public string? LE_REGL { get; set; }
        public string CPT_CODE { get; set; }
        public string? CPT_TYPE_TVA { get; set; }
        public string? CPT_LIB { get; set; }
        public string? CPT_LETTRABLE { get; set; }
        public string? TVA_CODE { get; set; }
        public double TVA_TAUX { get; set; }
        public long ECH_CODE { get; set; }
        /// <summary>
        /// This date and SP_DATE are non-nullable, so "no date" can only appear as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ECH_DATE { get; set; }
        public double ECH_MONTANT { get; set; }
        public string? ECH_REGL { get; set; }
        public string? ECH_BQE_TIERS_LIBELLE { get; set; }
        public int ECH_BQE_DOSSIER { get; set; }
        public string? ECH_BQE_DOSSIER_LIBELLE { get; set; }
        public string LE_BQE_TIERS_LIBELLE { get; set; }
        public int LE_BQE_DOSSIER { get; set; }
        public string LE_BQE_DOSSIER_LIBELLE { get; set; }
        public long LE_CODE_ECHEANCE { get; set; }
        public long ECH_VAL_ECR { get; set; }
        public int ECR_ANNEE_PAIEMENT { get; set; }
        public int ECR_MOIS_PAIEMENT { get; set; }
        public int LE_JOUR_PAIEMENT { get; set; }
        public string? BQE_IBAN { get; set; }
        public int BQE_CODE { get; set; }
        public string? BQE_LIB { get; set; }
        public string? JNL_CODE { get; set; }
        public string? JNL_CF0 { get; set; }
        public string? TIER_RS { get; set; }
        public string? SP_DOC_PIC { get; set; }
        public int SP_STATUT { get; set; }
        public DateTime SP_DATE { get; set; }
        public string? SP_MOTIF_REJET { get; set; }
        public string? SP_COMMENTAIRE { get; set; }
        public string? TIER_PRENOM { get; set; }
        public string? TIER_SIREN { get; set; }
        public string? TIER_NIC { get; set; }
        public string? TIER_NUM_VOIE { get; set; }
        public string? TIER_NAT_VOIE { get; set; }
        public string? TIER_POSTAL { get; set; }
        public string? TIER_BUREAU { get; set; }
        public string? TIER_TEL { get; set; }
        public string? TIER_ADR_EMAIL { get; set; }
        public string? TIER_APE { get; set; }
        public string? TIER_CPLT { get; set; }
        public string? TIER_HAMEAU { get; set; }
        public string? TIER_FAX { get; set; }
        public string? TIER_REGL { get; set; }
        public string? TIER_PAYS { get; set; }
        public string? TIER_TITRE { get; set; }
        public int TIER_CODE { get; set; }
        public bool TIER_BAP_BAE_AUTO { get; set; }
        /// <summary>
        /// Only these two dates are nullable, so they alone can record that no value was given.
        /// </summary>
        public DateTime? ECH_DATE_REGL_EXTERNE { get; set; }
        public DateTime? LE_DATE_REGL_EXTERNE { get; set; }
    }
}

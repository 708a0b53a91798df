/*
 * Third-party record with column-style properties, keyed by TIER_CODE. The second constructor
 * copies seven values from an API BRIDATOEntiteTiers: RaisonSociale, Telephone, Email, Siren, Nic,
 * NumeroIntracom and CompteCode. Every other property keeps its default, so strings stay null and
 * TIER_CODE and BQE_CODE stay 0.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class Tiers
    {
        public String TIER_RS { get; set; }
        public String TIER_TEL { get; set; }
        public String TIER_ADR_EMAIL { get; set; }
        public String TIER_SIREN { get; set; }
        public String TIER_NIC { get; set; }
        /// <summary>
        /// A non-nullable int, so "no bank" can only be expressed as 0.
        /// </summary>
        public int BQE_CODE { get; set; }
        public String TIER_CEE { get; set; }
        public String CPT_CODE { get; set; }
        /// <summary>
        /// Marks TIER_CODE as the entity key for DataAnnotations-aware consumers; the constructor
        /// from BRIDATOEntiteTiers never sets it.
        /// </summary>
        [Key]
        public int TIER_CODE { get; set; }
        public String TIER_PRENOM { get; set; }
        public String TIER_FAX { get; set; }
        public String TIER_NUM_VOIE { get; set; }
        public String TIER_NAT_VOIE { get; set; }
        public String TIER_POSTAL { get; set; }
        public String TIER_CPLT { get; set; }
        public String TIER_HAMEAU { get; set; }
        public String TIER_PAYS { get; set; }
        public String TIER_TITRE { get; set; }
        public String TIER_BUREAU { get; set; }
        public String TIER_ADR_EMAIL_RELANCE { get; set; }
        public String TIER_FRP { get; set; }
        public String TIER_CDI { get; set; }
        public String TIER_PROFESSION { get; set; }
        public String TIER_INSEE { get; set; }
        public String TIER_APE { get; set; }
        public String TIER_ZONE_OCR { get; set; }
        public String TIER_TYPE_REL { get; set; }
        public String TIER_REGL { get; set; }

        public Tiers()
        {

        }

        /// <summary>
        /// Reads tiers without a null check, so a null argument throws NullReferenceException on
        /// the first property access.
        /// </summary>
        public Tiers(BRIDATOEntiteTiers tiers)
        {
            this.TIER_RS = tiers.RaisonSociale;
            this.TIER_TEL = tiers.Telephone;
            this.TIER_ADR_EMAIL = tiers.Email;
            this.TIER_SIREN = tiers.Siren;
            this.TIER_NIC = tiers.Nic;
            this.TIER_CEE = tiers.NumeroIntracom;
            this.CPT_CODE = tiers.CompteCode;
        }
    }
}

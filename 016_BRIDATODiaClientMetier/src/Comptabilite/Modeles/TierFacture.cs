/*
 * Flattens a BRIDATOEntiteTier into TIER_-prefixed fields, copying each value one to one except
 * TIER_SIRET, which is composed. The parameterless constructor leaves every field null so callers
 * can fill it themselves.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.Compta;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles
{
    public class TierFacture
    {
        /// <summary>
        /// The first property read dereferences tier, so a null argument throws before any field is
        /// set.
        /// </summary>
        public TierFacture(BRIDATOEntiteTier tier)
        {
            this.CPT_CODE = tier.CodeCompte;
            this.TIER_RS = tier.RaisonSociale;
            this.TIER_ADR_EMAIL = tier.Mail;
            this.TIER_APE = tier.APE;
            this.TIER_BUREAU = tier.Bureau;
            this.TIER_CPLT = tier.Complement;
            this.TIER_HAMEAU = tier.Hameau;
            this.TIER_INSEE = tier.Insee;
            this.TIER_NAT_VOIE = tier.NatureVoie;
            this.TIER_NIC = tier.NIC;
            this.TIER_NUM_VOIE = tier.NumeroVoie;
            this.TIER_POSTAL = tier.Postal;
            this.TIER_PRENOM = tier.Prenom;
            // Siren is copied as is and also concatenated with NIC for TIER_SIRET. Concatenation
            // treats null as empty: "123456789" and "00012" give "12345678900012", and a null NIC
            // yields the Siren alone.
            this.TIER_SIREN = tier.Siren;
            // SIRET is built from the Siren and NIC values of the entity, not from a separate field.
            this.TIER_SIRET = tier.Siren + tier.NIC;
            this.TIER_TEL = tier.Telephone;
        }

        public TierFacture()
        {
        }

        public string CPT_CODE { get; set; }
        public string TIER_RS { get; set; }
        public string TIER_NUM_VOIE { get; set; }
        public string TIER_NAT_VOIE { get; set; }
        public string TIER_HAMEAU { get; set; }
        public string TIER_CPLT { get; set; }
        public string TIER_POSTAL { get; set; }
        public string TIER_BUREAU { get; set; }
        public string TIER_TEL { get; set; }
        public string TIER_INSEE { get; set; }
        public string TIER_SIREN { get; set; }
        public string TIER_NIC { get; set; }
        public string TIER_APE { get; set; }
        public string TIER_PRENOM { get; set; }
        public string TIER_SIRET { get; set; }
        public string TIER_ADR_EMAIL { get; set; }
    }
}

/*
 * Holds a third party's identity, address, contact and bank details. The second constructor copies
 * them from an accounting row, and Code is left unset.
 */
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class Tier
    {
        public string Code { get; set; }

        public string Iban { get; set; }

        public string RaisonSocial { get; set; }
        
        public string LibelleBanqueTier { get; set; }

        public string TierPrenom { get; set; }

        public string TierSiret { get; set; }

        public string TierSiren { get; set; }

        public string TierNumVoie { get; set; }

        public string TierNatVoie { get; set; }

        public string TierPostal { get; set; }

        public string TierBureau { get; set; }

        public string TierTel { get; set; }

        public string TierMail { get; set; }

        public string TierNAF { get; set; }
        
        public string TierComplement { get; set; }
        
        public string TierHameau { get; set; }
        
        public string TierFax { get; set; }

        public Tier()
        {
        }

        public Tier(DonneesFacture donneesFacture)
        {
            // Bank IBAN and label come from the BQE_ columns of the same row, not from separate
            // bank data.
            Iban = donneesFacture.BQE_IBAN;
            RaisonSocial = donneesFacture.TIER_RS;
            LibelleBanqueTier = donneesFacture.BQE_LIB;
            TierPrenom = donneesFacture.TIER_PRENOM;
            TierSiren = donneesFacture.TIER_SIREN;
            // The SIRET is built by joining SIREN and NIC as strings. A null part counts as empty,
            // so two null parts give an empty string, not null.
            TierSiret = donneesFacture.TIER_SIREN + donneesFacture.TIER_NIC;
            TierNumVoie = donneesFacture.TIER_NUM_VOIE;
            TierNatVoie = donneesFacture.TIER_NAT_VOIE;
            TierPostal = donneesFacture.TIER_POSTAL;
            TierBureau = donneesFacture.TIER_BUREAU;
            TierTel = donneesFacture.TIER_TEL;
            TierMail = donneesFacture.TIER_ADR_EMAIL;
            TierNAF = donneesFacture.TIER_APE;
            TierComplement = donneesFacture.TIER_CPLT;
            TierHameau = donneesFacture.TIER_HAMEAU;
            TierFax = donneesFacture.TIER_FAX;
        }
    }
}

using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Modeles
{
    public class BRIDATOOptionsFactureX
    {
        /// <summary>
        /// Adresse électronique du vendeur dans l'annuaire de facturation
        /// La Voie Client (maille d'adressage : SIREN_suffixe).
        /// </summary>
        public string AdresseElectroniquePaLvc { get; set; } = "123456789_PALVC_VENDEUR_CDV";

        public string Devise { get; set; } = "EUR";

        public BRIDATOEnumUniteMesureFactureX UniteMesure { get; set; } = BRIDATOEnumUniteMesureFactureX.Unite;

        /// <summary>
        /// Exigibilité de la TVA (BT-8), à l'encaissement par défaut.
        /// </summary>
        public BRIDATOEnumExigibiliteTvaFactureX ExigibiliteTva { get; set; } = BRIDATOEnumExigibiliteTvaFactureX.Encaissement;

        public string MotifExonerationTva { get; set; } = "Exempt VAT";

        public string MentionEscompteParDefaut { get; set; } = "Les règlements reçus avant la date d'échéance ne donneront pas lieu à escompte.";

        /// <summary>
        /// A default legal mention printed on the invoice when no other text is given.
        /// </summary>
        public string MentionPenalitesParDefaut { get; set; } = "Tout retard de paiement engendre une pénalité exigible à compter de la date d'échéance, calculée sur la base de trois fois le taux d'intérêt légal.";

        public string MentionIndemniteParDefaut { get; set; } = "Indemnité forfaitaire pour frais de recouvrement en cas de retard de paiement : 40 €.";
    }
}

using System.ComponentModel;

namespace BRIDATO.DiaClient.Gestion.PA.Enum
{
    /// <summary>
    /// Forme de la maille d'adressage de facturation électronique (SIREN[_SIRET[_routage]] ou SIREN_suffixe).
    /// Les appelants nomment les mêmes valeurs de plusieurs façons.
    /// </summary>
    public enum BRIDATOEnumTypeMailleAdressage
    {
        [Description("maille non renseignée")]
        Aucune = 0,
        /// <summary>
        /// Aliases share one value, so ToString may return any of the names for that value. Compare
        /// by value, not by name. Enum.GetValues repeats the shared values.
        /// </summary>
        [Description("maille non renseignée")]
        Inconnu = Aucune,

        [Description("maille SIREN")]
        Siren = 1,
        [Description("maille SIREN")]
        SIREN = Siren,
        [Description("maille SIREN")]
        SirenSeul = Siren,

        [Description("maille SIREN_SIRET")]
        SirenSiret = 2,
        [Description("maille SIREN_SIRET")]
        SIRET = SirenSiret,
        [Description("maille SIREN_SIRET")]
        SireSiret = SirenSiret,

        [Description("maille SIREN_SIRET_code de routage")]
        SirenSiretCodeRoutage = 3,
        [Description("maille SIREN_SIRET_code de routage")]
        SireSiretCoderoutage = SirenSiretCodeRoutage,

        [Description("maille SIREN_suffixe")]
        SirenSuffixe = 4,
        [Description("maille SIREN_suffixe")]
        SIREN_SUFFIXE = SirenSuffixe,
        [Description("maille SIREN_suffixe")]
        SireSuffixe = SirenSuffixe
    }
}

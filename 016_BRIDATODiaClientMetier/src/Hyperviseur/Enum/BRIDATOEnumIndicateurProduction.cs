using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    /// <summary>
    /// Unlike the other lists this one starts at 0. GedGrc is therefore also the value an unset
    /// field holds.
    /// </summary>
    public enum BRIDATOEnumIndicateurProduction
    {
        // -------------------------------------------------
        // Id 03 = Défini dans le graphe SP_EBASE_INDICATEURS_PRODUCTION
        // Id 05 = Source de la traduction des libélés .TXT RefProductionGroupe
        // -------------------------------------------------

        [Description("GED / GRC")]
        GedGrc = 0,

        [Description("Comptabilité")]
        Comptabilite = 1,

        [Description("Paie")]
        Paie = 2,

        [Description("Gestion Interne")]
        GestionInterne = 3,

    }
}

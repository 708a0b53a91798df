using System;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum
{
    /// <summary>
    /// Production area an indicator belongs to. Paie is declared, but no member in
    /// BRIDATOEnumIndicateur uses it.
    /// </summary>
    public enum BRIDATOEnumProduction
    {
        [System.ComponentModel.Description("GRC / GED")]
        GrcGed = 0,
        [System.ComponentModel.Description("Comptabilité")]
        Comptabilite = 1,
        [System.ComponentModel.Description("Paie")]
        Paie = 2,
        [System.ComponentModel.Description("Gestion Interne")]
        GestionInterne = 3,
    }
}

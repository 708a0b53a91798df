using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    /// <summary>
    /// Each value is the number of months covered; for example, Trimestre = 3 means the last three
    /// months. A value can therefore be used directly as a month count. There is no 0 member, so an
    /// unset field matches no named period.
    /// </summary>
    public enum BRIDATOEnumPeriode
    {
        // Identifiant 03 = ENUM REF_TRAITEMENT_PERIODE 
        // Identifiant 09 = Libellé des périodes
        // Identifiant 10 = Order by

        [Description("Dernier mois")]
        Mois = 1,

        [Description("3 derniers mois")]
        Trimestre = 3,

        [Description("6 derniers mois")]
        Semestre = 6,

        [Description("12 derniers mois")]
        Annee = 12
    }
}

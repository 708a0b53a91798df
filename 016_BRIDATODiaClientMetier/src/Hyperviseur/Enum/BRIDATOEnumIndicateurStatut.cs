using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    /// <summary>
    /// Several Description labels differ from the member names, for example Anomalie is shown as
    /// "Accepté partiellement". Display text must come from the attribute, not from the name.
    /// </summary>
    public enum BRIDATOEnumIndicateurStatut
    {
        // ----------------------------------------------
        // Id 03 = Défini dans le graphe SP_EBASE_INDICATEURS_STATUT
        // Id 09 = Refus : TRAD.REFERENCE
        // Id 10 = Statut : TRAD.REFERENCE ( "Désactivé pour le moment.")
        // ----------------------------------------------
        [Description("Aucun")]
        Aucun = 0,

        [Description("Non calculé")]
        NonCalculable = 1,

        [Description("Non applicable")]
        NonApplicable = 2,

        [Description("En cours de traitement")]
        EnAttente = 3,

        [Description("Généré et accepté")]
        Accepte = 4,

        [Description("Accepté partiellement")]
        Anomalie = 5,

        [Description("Refusé")]
        Refus = 6
    }
}

/*
 * Three kinds of indicator filtering, numbered from zero without gaps.
 */
namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    public enum BRIDATOEnumTypeFiltrageIndicateurs
    {
        Alerte = 0,
        Graphique = 1,
        Notification = 2,
    }
}

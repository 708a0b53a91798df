/*
 * Table operation kinds numbered 1 to 4, Ajout through Impression.
 */
namespace BRIDATO.iPaie.Gestion.Securite
{
    public enum BRIDATOEnumSecuriteTableType
    {
        Ajout = 1,
        Suppression = 2,
        Modification = 3,
        Impression = 4
    }
}

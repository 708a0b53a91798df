/*
 * Chift environment; Developpement is the zero default value.
 */
namespace BRIDATO.DiaClient.Metier.Chift.Enums
{
    public enum BRIDATOEnumChiftEnvironnement
    {
        Developpement,
        Test,
        Production
    }
}

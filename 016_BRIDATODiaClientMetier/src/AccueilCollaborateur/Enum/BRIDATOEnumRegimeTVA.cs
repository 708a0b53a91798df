/*
 * Four TVA regime values. NonApplicable is 0, so an unassigned field of this type holds it.
 */
namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum
{
    public enum BRIDATOEnumRegimeTVA
    {
        NonApplicable = 0,
        Mensuelle = 1,
        Trimestrielle = 2,
        Annuelle = 3
    }
}

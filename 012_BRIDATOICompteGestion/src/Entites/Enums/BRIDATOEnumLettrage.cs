/*
 * Four lettrage filter modes, numbered 0 to 3 in declaration order.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    public enum BRIDATOEnumLettrage
    {
        LettreEtNonLettre,
        NonLettre,
        Lettre,
        NonLettreEtLettragePartiel
    }
}

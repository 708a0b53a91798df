/*
 * Short-backed enum naming four applications, numbered 0 to 3 in declaration order.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    public static class ListeApplication
    {
        [System.Flags]
        public enum Nom : short
        {
            ICompta = 0,
            ComptabiliteEntrepriseWeb = 1,
            IComptes = 2,
            IFacture =3
        }
    }
}

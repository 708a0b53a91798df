/*
 * The nested Type enum separates Achat (0) from Vente (1).
 */
namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    public static class Facture
    {
        public enum Type
        {
           Achat = 0,
           Vente = 1
        }
    }
}

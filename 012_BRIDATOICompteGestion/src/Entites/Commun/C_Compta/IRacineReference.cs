/*
 * Declares an integer Id with Rac, Lib and PrCode strings.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IRacineReference
    {
        int Id { get; set; }
        string Rac { get; set; }
        string Lib { get; set; }
        string PrCode { get; set; }

    }
}

/*
 * Declares a record with an integer Id and the Lib, Racines and PrCode strings.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ICategorie
    {
        int Id { get; set; }
        string Lib { get; set; }
        string Racines { get; set; }
        string PrCode { get; set; }
    }
}

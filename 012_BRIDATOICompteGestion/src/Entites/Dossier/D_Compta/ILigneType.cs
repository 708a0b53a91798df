/*
 * Declares Formule and Montant as strings, unlike the double TvaMontant and Qte. Any arithmetic on
 * Montant needs parsing first, and the parse depends on the culture's decimal separator.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILigneType
    {
        int Id { get; set; }
        string Lib { get; set; }
        int Ordre { get; set; }
        string Cpt { get; set; }
        string Col { get; set; }
        string Formule { get; set; }
        string EtCode { get; set; }
        string TvaCode { get; set; }
        double TvaMontant { get; set; }
        double Qte { get; set; }
        string Unite { get; set; }
        string Montant { get; set; }
    }
}

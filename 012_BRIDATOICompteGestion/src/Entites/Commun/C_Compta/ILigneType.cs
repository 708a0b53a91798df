/*
 * Declares a line placed by its integer Ordre, with Cpt, Col, EtCode and TvaCode strings and
 * TvaMontant and Qte doubles. Formule and Montant are kept as strings.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ILigneType
    {
        int Id { get; set; }
        string Lib { get; set; }
        int Ordre { get; set; }
        string Cpt { get; set; }
        string Col { get; set; }
        string EtCode { get; set; }
        string TvaCode { get; set; }
        double TvaMontant { get; set; }
        double Qte { get; set; }
        string Unite { get; set; }
        string Formule { get; set; }
        string Montant { get; set; }
    }
}

/*
 * Declares a Cle and Valeur string pair with a DateImport and an integer LimCodeIhm.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IParamImport
    {
        int Id { get; set; }
        string Cle { get; set; }
        string Valeur { get; set; }
        System.DateTime DateImport { get; set; }
        int LimCodeIhm { get; set; }
    }
}

/*
 * Declares several double amounts side by side: MtCalc, MtSaisie, MtAnterieur, MtCompta and
 * MtRegul. It also holds a Taux with DateTaux and the LctCode, TvaCode and RefRepart codes, and no
 * member ties the amounts together.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ISaisieHt
    {
        int Id { get; set; }
        double MtCalc { get; set; }
        double MtSaisie { get; set; }
        int LctCode { get; set; }
        string TvaCode { get; set; }
        double MtAnterieur { get; set; }
        double MtCompta { get; set; }
        double MtRegul { get; set; }
        System.DateTime DateTaux { get; set; }
        double Taux { get; set; }
        string RefRepart { get; set; }
    }
}

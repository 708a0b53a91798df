/*
 * Declares a record keyed by an integer Id, with Lib, Sep, FormatDates and CarIgno strings and an
 * integer NbLigIgnore. It has the string slots Lin, Deg, Uo, Na and Duree, plus four boolean
 * flags.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IIntImmo
    {
        int Id { get; set; }
        string Lib { get; set; }
        string Sep { get; set; }
        bool SupprExist { get; set; }
        bool CalcNum { get; set; }
        int NbLigIgnore { get; set; }
        string Lin { get; set; }
        string Deg { get; set; }
        string Uo { get; set; }
        string Na { get; set; }
        string Duree { get; set; }
        bool RecalcTxDeg { get; set; }
        bool ModifDatesDeg { get; set; }
        string FormatDates { get; set; }
        string CarIgno { get; set; }
    }
}

/*
 * Declares a string-keyed record with the CptCDeb, CptCFin, CptFDeb and CptFFin strings, a
 * TypeSep, the IbCode and IeCode integers and a Commentaire. It also has the flags Radical,
 * FormatWin, RazFichiers, Cent and SupprZero.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IInterface
    {
        string Id { get; set; }
        string Lib { get; set; }
        string CptCDeb { get; set; }
        string CptCFin { get; set; }
        string CptFDeb { get; set; }
        string CptFFin { get; set; }
        bool Radical { get; set; }
        string TypeSep { get; set; }
        bool FormatWin { get; set; }
        bool RazFichiers { get; set; }
        bool Cent { get; set; }
        int IbCode { get; set; }
        int IeCode { get; set; }
        bool SupprZero { get; set; }
        string Commentaire { get; set; }
    }
}

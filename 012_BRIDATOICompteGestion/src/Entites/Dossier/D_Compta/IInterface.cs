/*
 * Declares a read-write record keyed by a string Id with two Deb/Fin string pairs, CptCDeb/CptCFin
 * and CptFDeb/CptFFin, along with format options and int IbCode and IeCode values.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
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
        /// <summary>
        /// TypeSep is a string, while Radical, FormatWin, RazFichiers, Cent and SupprZero are plain
        /// bool flags.
        /// </summary>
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

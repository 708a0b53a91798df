/*
 * Declares a string-keyed record with Sep and FormatDate strings. Entete, Date, Libelle, Debit,
 * Credit, Piece, DateValeur and CodeOperation are all held as integers.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IBridatoBanqueInterface
    {
        string Id { get; set; }
        string LibInt { get; set; }
        string Sep { get; set; }
        int Entete { get; set; }
        int Date { get; set; }
        int Libelle { get; set; }
        int Debit { get; set; }
        int Credit { get; set; }
        int Piece { get; set; }
        int DateValeur { get; set; }
        string FormatDate { get; set; }
        int CodeOperation { get; set; }
    }
}

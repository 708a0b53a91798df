/*
 * Declares a read-write record of one line tied to an int HeCode. It holds Jour, Ordre, Piece and
 * Lib, Org and Piv amount pairs, Let, Letp1 and LetPartiel, two quantities with units, and Tva,
 * Regl and Facture fields.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IHistoLigneEcriture
    {
        int Id { get; set; }
        /// <summary>
        /// Jour is a byte and Ordre a short, so they hold at most 255 and 32767 respectively.
        /// </summary>
        byte Jour { get; set; }
        short Ordre { get; set; }
        string Piece { get; set; }
        string Lib { get; set; }
        double DebOrg { get; set; }
        double CreOrg { get; set; }
        double DebPiv { get; set; }
        double CrePiv { get; set; }
        bool Conv { get; set; }
        string Let { get; set; }
        bool Letp1 { get; set; }
        DateTime Rapp { get; set; }
        int HeCode { get; set; }
        double Qte { get; set; }
        string Unite { get; set; }
        string CptCode { get; set; }
        string TvaCode { get; set; }
        string Ged { get; set; }
        int RbqCode { get; set; }
        string UnCode { get; set; }
        double Taux { get; set; }
        string Url { get; set; }
        string Note { get; set; }
        string Regl { get; set; }
        DateTime DateTva { get; set; }
        bool LetPartiel { get; set; }
        string Facture { get; set; }
        /// <summary>
        /// Qte2 and UnCode2 form a second quantity beside Qte and UnCode, while Unite is a separate
        /// string.
        /// </summary>
        double Qte2 { get; set; }
        string UnCode2 { get; set; }
    }
}

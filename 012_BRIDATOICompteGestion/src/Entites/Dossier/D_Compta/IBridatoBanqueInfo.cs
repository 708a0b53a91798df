/*
 * Declares a read-write record with int Code and LiCode, a Lib, a Date and a Libcplt. It also
 * holds a double Releve, a Piece and Cpt, Deb and Cre doubles, and LiOpe and LiGed strings.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBridatoBanqueInfo
    {
        int Id { get; set; }
        int Code { get; set; }
        int LiCode { get; set; }
        string Lib { get; set; }
        DateTime Date { get; set; }
        string Libcplt { get; set; }
        double Releve { get; set; }
        string Piece { get; set; }
        string Cpt { get; set; }
        string Note { get; set; }
        double Deb { get; set; }
        double Cre { get; set; }
        string LiOpe { get; set; }
        string LiGed { get; set; }
    }
}

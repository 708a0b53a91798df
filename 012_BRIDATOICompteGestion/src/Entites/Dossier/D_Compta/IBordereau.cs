/*
 * Declares a read-write record with a Type, a DateTime Date, a Piece, a Mon and a JnlCode, plus a
 * Select flag.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBordereau
    {
        int Id { get; set; }
        string Type { get; set; }
        DateTime Date { get; set; }
        string Piece { get; set; }
        string Mon { get; set; }
        string JnlCode { get; set; }
        bool Select { get; set; }
    }
}

using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Ventilation of a bank line; the same shape as IBridatoBanqueInfo without LiOpe.
    /// </summary>
    public interface IBridatoBanqueVentile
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
        string LiGed { get; set; }
    }
}

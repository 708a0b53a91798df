/*
 * Declares a read-write record of an Operation with six double amounts, Creance through Autres, a
 * TvaCode, an int CtCode, a DateTaux and a ReportEx flag.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IDusTva
    {
        int Id { get; set; }
        string Operation { get; set; }
        double Creance { get; set; }
        double CreanceDout { get; set; }
        double EffetARec { get; set; }
        double EscNonEch { get; set; }
        double AvanceClt { get; set; }
        double Autres { get; set; }
        bool ReportEx { get; set; }
        int CtCode { get; set; }
        string TvaCode { get; set; }
        DateTime DateTaux { get; set; }
    }
}

/*
 * Declares a read-write record of an Operation with a TvaCode, double TauxTva, MtTtc and
 * MtTtcCalc, a DateTaux, an int CtCode and a ReportEx flag.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IEncTva
    {
        int Id { get; set; }
        string Operation { get; set; }
        string TvaCode { get; set; }
        double TauxTva { get; set; }
        bool ReportEx { get; set; }
        int CtCode { get; set; }
        double MtTtc { get; set; }
        double MtTtcCalc { get; set; }
        DateTime DateTaux { get; set; }
    }
}

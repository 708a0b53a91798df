/*
 * Declares a record keyed by Id and by the CabCode, DosCode and ColCode strings. DebutEx, FinEx
 * and DateGen are non-nullable DateTime values. The rest are several string codes, a file name and
 * an integer JdcPrepare.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IArchivageAdnCompta
    {
        int Id { get; set; }
        string CabCode { get; set; }
        string DosCode { get; set; }
        string ColCode { get; set; }
        DateTime DebutEx { get; set; }
        DateTime FinEx { get; set; }
        DateTime DateGen { get; set; }
        string Acs { get; set; }
        string Acsmem { get; set; }
        string Ars { get; set; }
        string Arsmem { get; set; }
        string Adsnum { get; set; }
        string Num { get; set; }
        string NomFichier { get; set; }
        int JdcPrepare { get; set; }
    }
}

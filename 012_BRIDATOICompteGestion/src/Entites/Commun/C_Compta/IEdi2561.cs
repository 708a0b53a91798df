/*
 * Declares a record keyed by Id, DosCode and CabCode. Val, Gen and Edi261Periode are non-nullable
 * DateTime values, and Mem, Rect, Nomi and Quater are strings.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IEdi2561
    {
        int Id { get; set; }
        string DosCode { get; set; }
        string CabCode { get; set; }
        DateTime Val { get; set; }
        DateTime Gen { get; set; }
        string Mem { get; set; }
        string Rect { get; set; }
        string Nomi { get; set; }
        DateTime Edi261Periode { get; set; }
        string Quater { get; set; }
    }
}

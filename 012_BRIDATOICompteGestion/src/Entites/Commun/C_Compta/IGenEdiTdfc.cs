/*
 * Declares a record keyed by Id, DosCode and CabCode. Date and Heure are two separate DateTime
 * properties, as are DateReceptCr and HeureReceptCr, so a full moment is split across each pair
 * and code must combine them itself. NumDecl is a string while TmpNumDecl is an int. MttTeleregler
 * is a double and PremEnvoi is a flag.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IGenEdiTdfc
    {
        int Id { get; set; }
        string Num { get; set; }
        int Millesime { get; set; }
        DateTime Date { get; set; }
        DateTime Heure { get; set; }
        string Fichier { get; set; }
        string TypeEnvoi { get; set; }
        string TypeDecl { get; set; }
        bool PremEnvoi { get; set; }
        DateTime DateReceptCr { get; set; }
        string MotifCr { get; set; }
        string NiveauAcc { get; set; }
        DateTime HeureReceptCr { get; set; }
        string TypeEdi { get; set; }
        string DosCode { get; set; }
        string MotifArs { get; set; }
        string AttestationOg { get; set; }
        double MttTeleregler { get; set; }
        string ColCode { get; set; }
        string IdentDest { get; set; }
        string Rof { get; set; }
        string NiveauAcs { get; set; }
        string CabCode { get; set; }
        DateTime Periode { get; set; }
        int TmpNumDecl { get; set; }
        int Dads { get; set; }
        string NumDecl { get; set; }
    }
}

/*
 * Declares a read-write record linking a CptCode to an int DaaId and an ArbogedCh string, with a
 * Lib, a Date and a DocInclusDa flag.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IDocumentCompte
    {
        int Id { get; set; }
        string CptCode { get; set; }
        int DaaId { get; set; }
        string ArbogedCh { get; set; }
        string Lib { get; set; }
        DateTime Date { get; set; }
        bool DocInclusDa { get; set; }
    }
}

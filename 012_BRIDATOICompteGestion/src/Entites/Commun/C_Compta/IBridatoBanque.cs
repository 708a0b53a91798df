/*
 * Declares a record keyed by Id, with DosCode, CabCode and the string codes Bqcpt, Bqrib, Bqban,
 * Bqgui, Iban, Swift, Jnl and Cpt. Perd is a DateTime while Perf is a string. Sldd and Sldf are
 * doubles, and the record ends with a Transfert date, Nomfic and Contenu strings, and the Avanc
 * and CodeReplica integers.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IBridatoBanque
    {
        int Id { get; set; }
        string Bqcpt { get; set; }
        string Bqrib { get; set; }
        string Bqban { get; set; }
        string Bqgui { get; set; }
        string Iban { get; set; }
        string Swift { get; set; }
        string DosCode { get; set; }
        string Jnl { get; set; }
        string Cpt { get; set; }
        DateTime Perd { get; set; }
        string Perf { get; set; }
        double Sldd { get; set; }
        double Sldf { get; set; }
        DateTime Transfert { get; set; }
        string Nomfic { get; set; }
        string Contenu { get; set; }
        int Avanc { get; set; }
        int CodeReplica { get; set; }
        string CabCode { get; set; }
    }
}

/*
 * Declares a read-write dated Montant with a Val flag and an int ValEcr. It also carries int
 * BqeDossier and BqeTiers, a Regl, and int LeCode and CodeMdb values.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IEcheance
    {
        int Id { get; set; }
        DateTime Date { get; set; }
        double Montant { get; set; }
        bool Val { get; set; }
        int BqeDossier { get; set; }
        int BqeTiers { get; set; }
        string Regl { get; set; }
        int LeCode { get; set; }
        int CodeMdb { get; set; }
        int ValEcr { get; set; }
    }
}

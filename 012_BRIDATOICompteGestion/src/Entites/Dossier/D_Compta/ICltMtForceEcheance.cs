/*
 * Declares a read-write dated Montant for a Cpt, with a Val flag and an int ValEcr. System
 * supplies DateTime.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICltMtForceEcheance
    {
        int Id { get; set; }
        string Cpt { get; set; }
        DateTime Date { get; set; }
        double Montant { get; set; }
        bool Val { get; set; }
        int ValEcr { get; set; }
    }
}

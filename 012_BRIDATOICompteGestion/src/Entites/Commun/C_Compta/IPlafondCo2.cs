/*
 * Declares a dated entry that pairs a double TxCo2 with a double Montant.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IPlafondCo2
    {
        int Id { get; set; }
        DateTime Date { get; set; }
        double TxCo2 { get; set; }
        double Montant { get; set; }
    }
}

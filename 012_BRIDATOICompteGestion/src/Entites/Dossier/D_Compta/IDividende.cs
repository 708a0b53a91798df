/*
 * Declares a read-write record of an Nbpart and a Montant, with Decision, Paiement, Div2561 and
 * PaiementIcc dates, PrvtSociaux, four Is amounts and a Commentaire.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IDividende
    {
        int Id { get; set; }

        double Nbpart { get; set; }
        double Montant { get; set; }
        DateTime Decision { get; set; }
        DateTime Paiement { get; set; }
        double PrvtSociaux { get; set; }
        string Commentaire { get; set; }
        /// <summary>
        /// All four dates are non-nullable DateTime, so each must hold some value even when unset.
        /// </summary>
        DateTime Div2561 { get; set; }
        DateTime PaiementIcc { get; set; }
        double AssietteIs { get; set; }
        double NoncomprisIs { get; set; }
        double IsDu { get; set; }
        double ComprisIs { get; set; }
    }
}

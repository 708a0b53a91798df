/*
 * Declares a read-write record with int Lot, Ordre and BridatoCode, a Cpt, and a
 * Dat/Pie/Lib/Deb/Cre/Nat set. Alongside these it holds a second set with the m suffix and int
 * CperCode and LeCode links.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBridatoBanqueLigne
    {
        int Id { get; set; }
        int Lot { get; set; }
        int Ordre { get; set; }
        int BridatoCode { get; set; }
        string Cpt { get; set; }
        DateTime Dat { get; set; }
        string Pie { get; set; }
        string Lib { get; set; }
        double Deb { get; set; }
        double Cre { get; set; }
        string Nat { get; set; }
        /// <summary>
        /// Datm, Piem, Libm, Debm, Crem and Natm mirror Dat, Pie, Lib, Deb, Cre and Nat one for
        /// one, with the same types.
        /// </summary>
        DateTime Datm { get; set; }
        string Piem { get; set; }
        string Libm { get; set; }
        double Debm { get; set; }
        double Crem { get; set; }
        string Natm { get; set; }
        string Libcpt { get; set; } //Intitulé du compte
        int CperCode { get; set; }
        string Ope { get; set; }
        string Regl { get; set; }
        string Note { get; set; }
        int LeCode { get; set; }
    }
}

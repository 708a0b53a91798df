/*
 * Declares a read-write record for one party, with a Morale flag, name fields, a
 * fractional-capable double Nbpart, two address blocks, contact fields, Datn data, Siret and
 * paired Retenu/Rettx settings. System is imported only for the DateTime type of Datn.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IAssocie
    {
        int Id { get; set; }
        bool Morale { get; set; }
        string Titre { get; set; }
        string Rs { get; set; }
        string Prenom { get; set; }
        string Nomjf { get; set; }

        double Nbpart { get; set; }

        int Numv { get; set; }
        string Btq { get; set; }
        string Natv { get; set; }
        string Cplt { get; set; }
        string Cp { get; set; }
        string Bur { get; set; }
        string Pays { get; set; }

        string Mail { get; set; }
        string Tel { get; set; }
        string Fax { get; set; }

        /// <summary>
        /// Datn is a non-nullable DateTime, so implementations must hold some date even when none
        /// is known.
        /// </summary>
        DateTime Datn { get; set; }
        string Depn { get; set; }
        string ComnCode { get; set; }
        string Comn { get; set; }
        string Paysn { get; set; }

        string Prof { get; set; }
        string Siret { get; set; }

        bool Rep3165 { get; set; }
        bool Pfl { get; set; }
        /// <summary>
        /// Retenu pairs an int with the double Rettx, and RetenuAutre/RettxAutre repeat that same
        /// int-and-double pair.
        /// </summary>
        int Retenu { get; set; }
        double Rettx { get; set; }

        /// <summary>
        /// NumCpt and NumCptIcc run in parallel, as do Pfl and PflIcc.
        /// </summary>
        string NumCpt { get; set; }
        string NumCptIcc { get; set; }
        bool PflIcc { get; set; }

        int RetenuAutre { get; set; }
        double RettxAutre { get; set; }

        /// <summary>
        /// NumvFin through PaysFin repeat Numv, Natv, Cplt, Cp, Bur and Pays as a second address
        /// set; this second set has no Btq counterpart.
        /// </summary>
        int NumvFin { get; set; }
        string NatvFin { get; set; }
        string CpltFin { get; set; }
        string CpFin { get; set; }
        string BurFin { get; set; }
        string PaysFin { get; set; }

        int InfoRsi { get; set; }
    }
}

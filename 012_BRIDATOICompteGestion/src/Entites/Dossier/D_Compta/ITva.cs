/*
 * Contract for a Tva record, keyed by both a string Code and an int Id, with a validity date; its
 * rate is held as text in TauxStr.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    using System;
    public interface ITva
    {
        string Code { get; set; }

        DateTime DateValidite { get; set; }

        string Lib { get; set; }

        /// <summary>
        /// TauxStr is a string, so callers must parse it before doing any arithmetic with the rate.
        /// </summary>
        string TauxStr { get; set; }

        string Ca3Ded { get; set; }

        string Ca12Ded { get; set; }

        string Ca3Col { get; set; }

        string Ca12Col { get; set; }

        string CptDeductible { get; set; }

        string CptCollectee { get; set; }

        int Id { get; set; }

        string ColOgbic03 { get; set; }
    }
}

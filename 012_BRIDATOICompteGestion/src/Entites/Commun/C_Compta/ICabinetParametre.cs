/*
 * Declares settings keyed by a string Id that mix boolean flags, short and integer codes, string
 * slots, e-mail strings and two non-nullable dates.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ICabinetParametre
    {
        string Id { get; set; }
        /// <summary>
        /// LongCpt is a short, so it cannot hold a value above 32767.
        /// </summary>
        short LongCpt { get; set; }
        bool Ech { get; set; }
        bool CtrlCpt { get; set; }
        string DupInt { get; set; }
        string RazLib { get; set; }
        string RazNumCpt { get; set; }
        string Cpt09 { get; set; }
        /// <summary>
        /// La0 through La9 are ten separate properties, not an array, so code that walks them must
        /// name each one.
        /// </summary>
        string La0 { get; set; }
        string La1 { get; set; }
        string La2 { get; set; }
        string La3 { get; set; }
        string La4 { get; set; }
        string La5 { get; set; }
        string La6 { get; set; }
        string La7 { get; set; }
        string La8 { get; set; }
        string La9 { get; set; }
        bool AffRs { get; set; }
        string NumAgrDgi { get; set; }
        string EmailEditdfc { get; set; }
        string EmailEditva { get; set; }
        string AliasTedeco { get; set; }
        /// <summary>
        /// DateCpt, like DateAgrOga below, is a non-nullable DateTime, so a missing date cannot be
        /// stored as null and must be some DateTime value.
        /// </summary>
        DateTime DateCpt { get; set; }
        int NumGenJour { get; set; }
        string NumAgrOga { get; set; }
        bool Signe { get; set; }
        string DosCode { get; set; }
        bool PosDecre { get; set; }
        /// <summary>
        /// ParSaisie0 through ParSaisie5 are likewise six separate string properties rather than an
        /// indexed collection.
        /// </summary>
        string ParSaisie0 { get; set; }
        string ParSaisie1 { get; set; }
        string ParSaisie2 { get; set; }
        string ParSaisie3 { get; set; }
        string ParSaisie4 { get; set; }
        string ParSaisie5 { get; set; }
        short Saisie { get; set; }
        string AffTabBord { get; set; }
        DateTime DateAgrOga { get; set; }
        string EmailEdipaye { get; set; }
        int OrientDotations { get; set; }
        int OrientInventaire { get; set; }
        string EmailEdirequete { get; set; }
        int ChoixEtebac { get; set; }
        string MasqPiece { get; set; }
        string MasqDate { get; set; }
        string AffDateEdition { get; set; }
    }
}

/*
 * Contract for an Usufruitier record holding identity fields, a share count and two parallel
 * address blocks, one suffixed Deb and one Fin, each with Num, Adresse, Cplt, Cp, Ville and Pays
 * fields.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    using System;

    public interface IUsufruitier
    {
        int Id { get; set; }

        int CodeNupro { get; set; }

        int AssCode { get; set; }

        string Titre { get; set; }

        string Nom { get; set; }

        string Prenom { get; set; }

        string Siret { get; set; }

        string ComnCode { get; set; }

        string Comn { get; set; }

        string Paysn { get; set; }

        /// <summary>
        /// NumDeb and NumFin are ints, unlike the other address fields, so a non-numeric value
        /// cannot be stored in them.
        /// </summary>
        int NumDeb { get; set; }

        string AdresseDeb { get; set; }

        string CpltDeb { get; set; }

        string CpDeb { get; set; }

        string VilleDeb { get; set; }

        string PaysDeb { get; set; }

        int NumFin { get; set; }

        string AdresseFin { get; set; }

        string CpltFin { get; set; }

        string CpFin { get; set; }

        string VilleFin { get; set; }

        string PaysFin { get; set; }

        /// <summary>
        /// Nbpart is a double, so it can hold a fractional count.
        /// </summary>
        double Nbpart { get; set; }

        DateTime Datn { get; set; }

        /// <summary>
        /// Morale is a plain bool and has no unset state.
        /// </summary>
        bool Morale { get; set; }

        string Nomjf { get; set; }

        string Depn { get; set; }
    }
}

/*
 * Declares a read-write bank record with Etab, Guichet, Cpt, Iban and Swift identifiers, a postal
 * address, an int TierCode and Rum data. System is imported only for DateTime.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBanque
    {
        int Id { get; set; }
        string Lib { get; set; }
        string Dom { get; set; }
        string Etab { get; set; }
        string Guichet { get; set; }
        string Cpt { get; set; }
        string Regl { get; set; }
        int TierCode { get; set; }
        string NumVoie { get; set; }
        string NatVoie { get; set; }
        string Hameau { get; set; }
        string Cplt { get; set; }
        string Postal { get; set; }
        string Bureau { get; set; }
        string Iban { get; set; }
        string Swift { get; set; }
        string Rum { get; set; }
        /// <summary>
        /// DateRum and DateFrst are non-nullable DateTime, so implementations must store some date
        /// even when neither has been set.
        /// </summary>
        DateTime DateRum { get; set; }
        DateTime DateFrst { get; set; }
    }
}

/*
 * Declares the same nineteen members as IBanque, with the same names and types. Because it is a
 * separate interface, an implementation of one is not usable as the other unless it declares both.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IBanque_tiers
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
        DateTime DateRum { get; set; }
        DateTime DateFrst { get; set; }
    }
}

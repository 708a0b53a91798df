/*
 * Declares a Type and Valeur string pair with an integer Id.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ITalravex
    {
        string Type { get; set; }
        string Valeur { get; set; }
        int Id { get; set; }
    }
}

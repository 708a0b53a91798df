/*
 * Lists invoice statuses under fixed integer codes that run from 200 to 215 in steps of one.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public enum StatutFacture
    {
        /// <summary>
        /// An unset StatutFacture holds 0, and no member has that value.
        /// </summary>
        Deposee = 200,
        EmisePlateforme = 201,
        RecuePlateforme = 202,
        MiseADisposition = 203,
        PriseEnCharge = 204,
        Aprouvee = 205,
        AprouveePartiellement = 206,
        EnLitige = 207,
        Suspendue = 208,
        Completee = 209,
        Refusee = 210,
        PaiementTransmis = 211,
        Encaisee = 212,
        Rejetee = 213,
        Visee = 214,
        NonVisee = 215,

    }
}

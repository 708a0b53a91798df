/*
 * Header for an edition: Societe, Titre, EditionProvisoire, Devise and the DateDebut to DateFin
 * period; its strings start null, not empty.
 */
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    internal sealed class EnteteEditionDto
    {
        public string Societe { get; set; }
        public string Titre { get; set; }
        public string EditionProvisoire { get; set; }
        public string Devise { get; set; }
        public DateTime DateDebut { get; set; }
        public DateTime DateFin { get; set; }
    }
}

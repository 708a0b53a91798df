/*
 * One sub-tile: id, title, whether N+1 and N-1 exist, date of the last entry, and a Solde for each
 * of N+1, N and N-1.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Tuiles
{
    public class SousTuile
    {
        public int Id { get; set; }

        public string Titre { get; set; }

        public bool PresenceNP1 { get; set; }

        public bool PresenceNM1 { get; set; }

        public DateTime DerniereEcriture { get; set; }

        public Solde SoldeNP1 { get; set; }

        public Solde SoldeN { get; set; }

        public Solde SoldeNM1 { get; set; }
    }
}

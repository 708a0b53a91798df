/*
 * Maps event records from two different namespaces into one model of id, comment and start date.
 * The two constructors have identical bodies because the two record types share the same field
 * names.
 */
using System;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.DiaClient.Modeles.Email
{
    public class EvenementPaie
    {
        public long Id { get; set; }
        public string Commentaire { get; set; }
        public DateTime DateDebut { get; set; }

        public EvenementPaie(BRIDATOEnrEvenements evenement)
        {
            Id = evenement.idId;
            Commentaire = evenement.sComment;
            // The date string and time string are concatenated, then parsed as one value in the
            // date-and-time format.
            DateDebut = BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb + evenement.hHeureDeb, BRIDATODate.Format.DateHeure);
        }

        public EvenementPaie(BRIDATO.iPaie.Gestion.BRIDATOEnrEvenements evenement)
        {
            Id = evenement.idId;
            Commentaire = evenement.sComment;
            DateDebut = BRIDATODate.DateChaineVersDateTime(evenement.dDateDeb + evenement.hHeureDeb, BRIDATODate.Format.DateHeure);
        }
    }
}

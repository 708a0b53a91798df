// Stand-in for BRIDATO.PaieExpert.Calcul.Dossier.IJSS (GestionIJSS, LigneIJSS,
// DonneesIJSSAnterieures) of the payroll engine (vendor assembly): the daily sickness allowances
// (IJSS) of a contract's leave events. Reference: the gross pay of the three calculated payslips
// before the month the leave starts; daily base = their sum / 91.25; allowance = half of it per
// day, after three waiting days.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;
using BRIDATO.PaieExpert.Metier;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Calcul.Dossier.IJSS
{
    [DataContract]
    public class LigneIJSS
    {
        [DataMember] public long IdEvenement { get; set; }
        [DataMember] public DateTime DateDebut { get; set; }
        [DataMember] public DateTime DateFin { get; set; }
        [DataMember] public int NbJours { get; set; }
        [DataMember] public int NbJoursCarence { get; set; }
        [DataMember] public double IndemniteJournaliere { get; set; }
        [DataMember] public double Montant { get; set; }
    }

    [DataContract]
    public class DonneesIJSSAnterieures
    {
        [DataMember] public long IdEvenement { get; set; }
        /// <summary>Mois de référence (AAAAMM) et brut de chacun.</summary>
        [DataMember] public string[] Periodes { get; set; }
        [DataMember] public double[] SalairesBruts { get; set; }
        [DataMember] public double SalaireJournalierBase { get; set; }
        [DataMember] public double IndemniteJournaliere { get; set; }
    }

    public class GestionIJSS
    {
        private const int JoursCarence = 3;
        private readonly BRIDATOBddDiaClientCnx cnxDia;

        public GestionIJSS(BRIDATOBddDiaClientCnx cnxDia)
        {
            this.cnxDia = cnxDia;
        }

        private static DateTime Date(string aaaammjj) => DateTime.ParseExact(aaaammjj, "yyyyMMdd", CultureInfo.InvariantCulture);

        public List<LigneIJSS> RecupererIJSS(int idContrat)
        {
            using (var cnxPaie = new BRIDATOMetierBddPaie(cnxDia).ConnecterBasePaie())
            {
                var table = new BRIDATOTableEvenements(cnxPaie);
                table.SQLSelectEnregistrements(new[] { new BRIDATOEnrEvenements { idContrat = idContrat } }, "EVTS_DATE_DEB");
                return table.enregistrements.Select(evt =>
                {
                    var donnees = Calculer(cnxPaie, evt);
                    int nbJours = (int)(Date(evt.dDateFin) - Date(evt.dDateDeb)).TotalDays + 1;
                    int carence = Math.Min(JoursCarence, nbJours);
                    return new LigneIJSS
                    {
                        IdEvenement = evt.idId,
                        DateDebut = Date(evt.dDateDeb),
                        DateFin = Date(evt.dDateFin),
                        NbJours = nbJours,
                        NbJoursCarence = carence,
                        IndemniteJournaliere = donnees.IndemniteJournaliere,
                        Montant = Math.Round((nbJours - carence) * donnees.IndemniteJournaliere, 2)
                    };
                }).ToList();
            }
        }

        public DonneesIJSSAnterieures RecupererDonneesIJSSAnterieures(int idEvt)
        {
            using (var cnxPaie = new BRIDATOMetierBddPaie(cnxDia).ConnecterBasePaie())
            {
                var evt = new BRIDATOTableEvenements(cnxPaie).SelectUnEnregistrement((long)idEvt)
                    ?? throw new Exception("Evénement " + idEvt + " introuvable");
                return Calculer(cnxPaie, evt);
            }
        }

        private static DonneesIJSSAnterieures Calculer(BRIDATOBddMySQLCnx cnxPaie, BRIDATOEnrEvenements evt)
        {
            var bulletins = new BRIDATOTableBulletin(cnxPaie).RecupererBulletinsCalculesAvant(evt.idContrat, evt.dDateDeb.Substring(0, 6), 3);
            double journalier = Math.Round(bulletins.Sum(b => b.dBrut) / 91.25, 2);
            return new DonneesIJSSAnterieures
            {
                IdEvenement = evt.idId,
                Periodes = bulletins.Select(b => b.sPeriode).ToArray(),
                SalairesBruts = bulletins.Select(b => b.dBrut).ToArray(),
                SalaireJournalierBase = journalier,
                IndemniteJournaliere = Math.Round(journalier / 2, 2)
            };
        }
    }
}

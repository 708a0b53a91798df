// Stand-in for BRIDATO.PaieExpert.Calcul.Dossier.Dsn.CalculDsn of the payroll engine (vendor
// assembly): totals, per month, the calculated payslips of the current file into its DSN
// (DONNEES_SUPERVISEUR_DSN), at most maxTour months per call; a DSN already accepted
// (CertifOK) is left as it is. Then the file's DSN are to generate.
using System;
using System.Linq;
using System.Threading;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;
using BRIDATO.PaieExpert.Gestion.Superviseur;
using BRIDATO.PaieExpert.Metier;

namespace BRIDATO.PaieExpert.Calcul.Dossier.Dsn
{
    public class CalculDsn : TraitementDossierPaie
    {
        private static long nbDsnCalculees;
        private static long nbDsnErreur;

        /// <summary>DSN calculées depuis le démarrage du processus.</summary>
        public static long NbDsnCalculees => Interlocked.Read(ref nbDsnCalculees);

        public static long NbDsnErreur => Interlocked.Read(ref nbDsnErreur);

        private readonly int maxTour;

        public CalculDsn(BRIDATOBddDiaClientCnx cnxDia, CancellationToken ct, Action<Exception, string> gererException, int maxTour)
            : base(cnxDia, ct, gererException)
        {
            this.maxTour = maxTour;
        }

        public override bool Executer(BRIDATOEnrAvancement_dossier avancement)
        {
            bool ok = true;
            using (var cnxPaie = new BRIDATOMetierBddPaie(cnxDia).ConnecterBasePaie())
            {
                var tableBulletin = new BRIDATOTableBulletin(cnxPaie);
                var tableDsn = new BRIDATOTableDonnees_superviseur_dsn(cnxPaie);
                var periodes = tableBulletin.RecupererBulletins(BRIDATOEnrBulletin.Etat.Calcule).Select(b => b.sPeriode).Distinct().OrderBy(p => p).Take(maxTour);
                foreach (var periode in periodes)
                {
                    if (ct.IsCancellationRequested)
                        return false;
                    try
                    {
                        tableDsn.SQLSelectEnregistrements(new[] { new BRIDATOEnrDonnees_superviseur_dsn { sPeriode = periode } });
                        var dsn = tableDsn.enregistrements.FirstOrDefault() ?? new BRIDATOEnrDonnees_superviseur_dsn { sPeriode = periode };
                        if (dsn.iEtat == (int)BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.CertifOK)
                            continue;
                        var bulletins = tableBulletin.RecupererBulletinsCalcules(periode);
                        dsn.iNbSalaries = bulletins.Select(b => b.idContrat).Distinct().Count();
                        dsn.dBrut = Math.Round(bulletins.Sum(b => b.dBrut), 2);
                        dsn.dCotisations = Math.Round(bulletins.Sum(b => b.dCotisations), 2);
                        dsn.dNet = Math.Round(bulletins.Sum(b => b.dNet), 2);
                        dsn.iEtat = (int)BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.Calculee;
                        tableDsn.SauvegardeEnregistrement(dsn);
                        Interlocked.Increment(ref nbDsnCalculees);
                    }
                    catch (Exception ex)
                    {
                        ok = false;
                        Interlocked.Increment(ref nbDsnErreur);
                        gererException(ex, "DSN " + periode);
                    }
                }
            }
            avancement.bDsnACalculer = false;
            avancement.bDsnAGenerer = true;
            new BRIDATOMetierPaieSuperviseur(cnxDia).ResetAvancementDossierATraiter(new[] { avancement });
            return ok;
        }
    }
}

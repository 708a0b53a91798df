// Stand-in for BRIDATO.PaieExpert.Calcul.Dossier.Bulletin.BoucleCalcul of the payroll engine
// (vendor assembly): calculates and saves the payslips waiting in the current file, at most
// maxTour per call; once none waits, the file's payslips are done and its DSN is to calculate.
using System;
using System.Threading;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;
using BRIDATO.PaieExpert.Gestion.Superviseur;
using BRIDATO.PaieExpert.Metier;

namespace BRIDATO.PaieExpert.Calcul.Dossier.Bulletin
{
    public class BoucleCalcul : TraitementDossierPaie
    {
        private static long nbBulletinsCalcules;
        private static long nbBulletinsEnErreur;

        /// <summary>Bulletins calculés depuis le démarrage du processus.</summary>
        public static long NbBulletinsCalcules => Interlocked.Read(ref nbBulletinsCalcules);

        public static long NbBulletinsEnErreur => Interlocked.Read(ref nbBulletinsEnErreur);

        private readonly int maxTour;

        public BoucleCalcul(BRIDATOBddDiaClientCnx cnxDia, CancellationToken ct, Action<Exception, string> gererException, int maxTour)
            : base(cnxDia, ct, gererException)
        {
            this.maxTour = maxTour;
        }

        public override bool Executer(BRIDATOEnrAvancement_dossier avancement)
        {
            bool ok = true;
            bool resteACalculer;
            int nbCalcules = 0;
            using (var cnxPaie = new BRIDATOMetierBddPaie(cnxDia).ConnecterBasePaie())
            {
                var table = new BRIDATOTableBulletin(cnxPaie);
                foreach (var bulletin in table.RecupererBulletins(BRIDATOEnrBulletin.Etat.ACalculer, maxTour))
                {
                    if (ct.IsCancellationRequested)
                        break;
                    try
                    {
                        MoteurBulletin.Calculer(cnxDia, cnxPaie, bulletin);
                        bulletin.iEtat = (int)BRIDATOEnrBulletin.Etat.Calcule;
                        bulletin.sCommentaire = "";
                        nbCalcules++;
                        Interlocked.Increment(ref nbBulletinsCalcules);
                    }
                    catch (Exception ex)
                    {
                        ok = false;
                        bulletin.iEtat = (int)BRIDATOEnrBulletin.Etat.Erreur;
                        bulletin.sCommentaire = ex.Message;
                        Interlocked.Increment(ref nbBulletinsEnErreur);
                        gererException(ex, "BUL_ID = " + bulletin.idId);
                    }
                    table.SauvegardeEnregistrement(bulletin);
                }
                resteACalculer = table.RecupererBulletins(BRIDATOEnrBulletin.Etat.ACalculer, 1).Length > 0;
            }
            avancement.bBulletinACalculer = resteACalculer;
            if (nbCalcules > 0)
                avancement.bDsnACalculer = true;
            new BRIDATOMetierPaieSuperviseur(cnxDia).ResetAvancementDossierATraiter(new[] { avancement });
            return ok && !resteACalculer;
        }
    }
}

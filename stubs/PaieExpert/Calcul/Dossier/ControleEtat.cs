// Stand-in for BRIDATO.PaieExpert.Calcul.Dossier.ControleEtat of the payroll engine (vendor
// assembly): before calculation, puts in error the payslips to calculate whose contract has no
// base salary for the month.
using System;
using System.Threading;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;
using BRIDATO.PaieExpert.Gestion.Superviseur;
using BRIDATO.PaieExpert.Metier;

namespace BRIDATO.PaieExpert.Calcul.Dossier
{
    public class ControleEtat : TraitementDossierPaie
    {
        public ControleEtat(BRIDATOBddDiaClientCnx cnxDia, CancellationToken ct, Action<Exception, string> gererException)
            : base(cnxDia, ct, gererException) { }

        public override bool Executer(BRIDATOEnrAvancement_dossier avancement)
        {
            bool ok = true;
            using (var cnxPaie = new BRIDATOMetierBddPaie(cnxDia).ConnecterBasePaie())
            {
                var tableBulletin = new BRIDATOTableBulletin(cnxPaie);
                var tableSalaire = new BRIDATOTableSalaire_de_base(cnxPaie);
                foreach (var bulletin in tableBulletin.RecupererBulletins(BRIDATOEnrBulletin.Etat.ACalculer))
                {
                    if (ct.IsCancellationRequested)
                        break;
                    if (tableSalaire.RecupererSalaireEnVigueur(bulletin.idContrat, Bulletin.MoteurBulletin.Mois(bulletin.sPeriode)) != null)
                        continue;
                    ok = false;
                    bulletin.iEtat = (int)BRIDATOEnrBulletin.Etat.Erreur;
                    bulletin.sCommentaire = "Aucun salaire de base pour le contrat " + bulletin.idContrat + " en " + bulletin.sPeriode;
                    tableBulletin.SauvegardeEnregistrement(bulletin);
                }
            }
            return ok;
        }
    }
}

// Stand-in for BRIDATO.PaieExpert.Calcul.Dossier.Bulletin.SimulateurBulletin of the payroll engine
// (vendor assembly): calculates a payslip of the current file for display, without saving it.
using System;
using System.Collections.Generic;
using System.Threading;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;
using BRIDATO.PaieExpert.Metier;

namespace BRIDATO.PaieExpert.Calcul.Dossier.Bulletin
{
    public class SimulateurBulletin
    {
        private readonly BRIDATOBddDiaClientCnx cnxDia;
        private readonly CancellationToken ct;

        public SimulateurBulletin(BRIDATOBddDiaClientCnx cnxDia, CancellationToken ct)
        {
            this.cnxDia = cnxDia;
            this.ct = ct;
        }

        /// <summary>Bulletin du contrat pour le mois, calculé sur son salaire de base.</summary>
        public KeyValuePair<BRIDATOEnrBulletin, List<LigneBulletin>> ObtenirBulletinAAfficher(int idContrat, DateTime moisCalcul)
            => Simuler(idContrat, moisCalcul, null);

        /// <summary>Paie à l'envers : le montant du salaire de base donné est le net à payer voulu.</summary>
        public KeyValuePair<BRIDATOEnrBulletin, List<LigneBulletin>> ObtenirPaieEnvers(int idContrat, DateTime moisCalcul, BRIDATOEnrSalaire_de_base sdbPaieEnvers)
            => Simuler(idContrat, moisCalcul, sdbPaieEnvers.dMontant);

        private KeyValuePair<BRIDATOEnrBulletin, List<LigneBulletin>> Simuler(int idContrat, DateTime moisCalcul, double? netVise)
        {
            ct.ThrowIfCancellationRequested();
            using (var cnxPaie = new BRIDATOMetierBddPaie(cnxDia).ConnecterBasePaie())
            {
                var bulletin = new BRIDATOEnrBulletin { idContrat = idContrat, sPeriode = MoteurBulletin.Periode(moisCalcul), iEtat = (int)BRIDATOEnrBulletin.Etat.Calcule };
                var lignes = MoteurBulletin.Calculer(cnxDia, cnxPaie, bulletin, netVise);
                return new KeyValuePair<BRIDATOEnrBulletin, List<LigneBulletin>>(bulletin, lignes);
            }
        }
    }
}

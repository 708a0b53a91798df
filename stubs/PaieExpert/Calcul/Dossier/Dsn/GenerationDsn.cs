// Stand-in for BRIDATO.PaieExpert.Calcul.Dossier.Dsn.GenerationDsn of the payroll engine (vendor
// assembly): writes each calculated DSN of the current file to a file in the working directory
// (one "rubric,'value'" line per datum: sender, month, then per payslip the contract, gross and net
// pay, then the totals) and puts it waiting for signature (SignWait).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;
using BRIDATO.PaieExpert.Gestion.Superviseur;
using BRIDATO.PaieExpert.Metier;

namespace BRIDATO.PaieExpert.Calcul.Dossier.Dsn
{
    public class GenerationDsn : TraitementDossierPaie
    {
        private readonly string repertoireTravail;
        private readonly int maxTour;

        public GenerationDsn(BRIDATOBddDiaClientCnx cnxDia, CancellationToken ct, Action<Exception, string> gererException, string repertoireTravail, int maxTour)
            : base(cnxDia, ct, gererException)
        {
            this.repertoireTravail = repertoireTravail;
            this.maxTour = maxTour;
        }

        private static string Montant(double d) => d.ToString("0.00", CultureInfo.InvariantCulture);

        public override bool Executer(BRIDATOEnrAvancement_dossier avancement)
        {
            bool ok = true;
            using (var cnxPaie = new BRIDATOMetierBddPaie(cnxDia).ConnecterBasePaie())
            {
                var tableBulletin = new BRIDATOTableBulletin(cnxPaie);
                var tableDsn = new BRIDATOTableDonnees_superviseur_dsn(cnxPaie);
                tableDsn.SQLSelectEnregistrements(new[] { new BRIDATOEnrDonnees_superviseur_dsn { iEtat = (int)BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.Calculee } }, "DSN_PERIODE", "LIMIT " + maxTour);
                foreach (var dsn in tableDsn.enregistrements)
                {
                    if (ct.IsCancellationRequested)
                        return false;
                    try
                    {
                        var lignes = new List<string>
                        {
                            "S10.G00.00.001,'BRIDATO Paie'",
                            "S20.G00.05.001,'" + cnxDia.adresseEnCours.sCode + "'",
                            "S20.G00.05.005,'01" + dsn.sPeriode.Substring(4, 2) + dsn.sPeriode.Substring(0, 4) + "'"
                        };
                        foreach (var bulletin in tableBulletin.RecupererBulletinsCalcules(dsn.sPeriode))
                        {
                            lignes.Add("S21.G00.40.009,'" + bulletin.idContrat + "'");
                            lignes.Add("S21.G00.51.011,'" + Montant(bulletin.dBrut) + "'");
                            lignes.Add("S21.G00.50.004,'" + Montant(bulletin.dNet) + "'");
                        }
                        lignes.Add("S90.G00.90.001,'" + Montant(dsn.dBrut) + "'");
                        lignes.Add("S90.G00.90.002,'" + dsn.iNbSalaries + "'");
                        var fichier = Path.Combine(repertoireTravail, "DSN_" + cnxDia.adresseEnCours.sCode + "_" + dsn.sPeriode + ".dsn");
                        File.WriteAllLines(fichier, lignes);
                        dsn.sFichier = fichier;
                        dsn.iEtat = (int)BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.SignWait;
                        tableDsn.SauvegardeEnregistrement(dsn);
                    }
                    catch (Exception ex)
                    {
                        ok = false;
                        gererException(ex, "DSN " + dsn.sPeriode);
                    }
                }
            }
            avancement.bDsnAGenerer = false;
            new BRIDATOMetierPaieSuperviseur(cnxDia).ResetAvancementDossierATraiter(new[] { avancement });
            return ok;
        }
    }
}

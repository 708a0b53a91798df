/*
 * Turns GED criteria about a DSN into a state change on that DSN's supervisor record, reached
 * through the current address's payroll connection. The public overload acts only when NATURE is
 * NATURE_CERTIF_CONFORMITE and STATUT is OK or KO, which map to CertifOK and CertifKO. The private
 * overload selects with a template holding idDsn, takes the first record returned and saves the
 * new state only if that record is in SignWait or CertifKO.
 */
using BRIDATO.PaieExpert.Gestion.Dossier;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.BridatoPaie.GED
{
    public class BRIDATOMetierGedPaieDsn : BRIDATOMetierGedPaie
    {
        private const string STATUT_OK = "OK";
        private const string STATUT_KO = "KO";
        private const string NATURE_CERTIF_CONFORMITE = "11";

        public BRIDATOMetierGedPaieDsn(BRIDATOBddDiaClientCnx cnxD) : base(cnxD)
        {
        }

        private bool MAJEtatDsn(BRIDATOEnrDonnees_superviseur_dsn.EtatDsn etatDSD, int idDsn)
        {
            BRIDATOTableDonnees_superviseur_dsn table = new BRIDATOTableDonnees_superviseur_dsn(cnxDia.GetConnexionPaieAdresseEnCours());
            table.SQLSelectEnregistrements(new BRIDATOEnrDonnees_superviseur_dsn[] { new BRIDATOEnrDonnees_superviseur_dsn() { idDsn = idDsn } }, "", "");
            BRIDATOEnrDonnees_superviseur_dsn enrSuperviseurDsn = table.enregistrements.FirstOrDefault();
            // Returns false only when no record matches; otherwise true, even when the state is
            // left unchanged.
            if (enrSuperviseurDsn == null)
            {
                return false;
            }

            if (enrSuperviseurDsn.iEtat != (int)etatDSD)
            {
                // Example: a record in SignWait or CertifKO moves to CertifOK on OK; a record in
                // any other state is kept as it is.
                if (enrSuperviseurDsn.iEtat == (int)BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.SignWait || enrSuperviseurDsn.iEtat == (int)BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.CertifKO)
                {
                    enrSuperviseurDsn.iEtat = (int)etatDSD;
                    table.SauvegardeEnregistrement(enrSuperviseurDsn);
                }
            }
            return true;
        }

        public bool MAJEtatDsn(int idDsn, Dictionary<string, string> criteres)
        {
            // A zero id, a missing NATURE or STATUT key, another nature or another status all
            // return false without touching the database.
            if (idDsn == 0)
            {
                return false;
            }
            if ((criteres.ContainsKey("NATURE") ? criteres["NATURE"] : "") == NATURE_CERTIF_CONFORMITE)
            {
                string statut = criteres.ContainsKey("STATUT") ? criteres["STATUT"] : "";
                if (statut == STATUT_OK)
                {
                    return MAJEtatDsn(BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.CertifOK, idDsn);
                }
                if (statut == STATUT_KO)
                {
                    return MAJEtatDsn(BRIDATOEnrDonnees_superviseur_dsn.EtatDsn.CertifKO, idDsn);
                }
            }
            return false;
        }
    }
}

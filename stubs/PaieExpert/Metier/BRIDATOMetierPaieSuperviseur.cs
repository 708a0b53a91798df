// Stand-in for BRIDATO.PaieExpert.Metier.BRIDATOMetierPaieSuperviseur of the payroll engine (vendor
// assembly): what remains to be done per file, kept in c_superviseur_paie (AVANCEMENT_DOSSIER).
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Gestion.Superviseur;

namespace BRIDATO.PaieExpert.Metier
{
    public class BRIDATOMetierPaieSuperviseur
    {
        private readonly BRIDATOMetierBddPaie bdd;

        public BRIDATOMetierPaieSuperviseur(BRIDATOBddDiaClientCnx cnxDia)
        {
            this.bdd = new BRIDATOMetierBddPaie(cnxDia);
        }

        private BRIDATOEnrAvancement_dossier[] Recuperer(string condition)
        {
            using (var cnx = bdd.ConnecterSuperviseur())
                return new BRIDATOTableAvancement_dossier(cnx).Recuperer(condition);
        }

        public BRIDATOEnrAvancement_dossier[] RecupererAvancementDossierBulletinATraiter() => Recuperer("AVD_B_BULLETIN_A_CALCULER=1");

        public BRIDATOEnrAvancement_dossier[] RecupererAvancementDossierDSNATraiter() => Recuperer("AVD_B_DSN_A_CALCULER=1 OR AVD_B_DSN_A_GENERER=1");

        /// <summary>Identifiants (ADR_ID) des dossiers suivis par la supervision.</summary>
        public long[] RecupererListeDossiersBRIDATOPaie() => Recuperer("").Select(a => a.idAdr).ToArray();

        public bool RecupererDossierBloquePourRestauration(string codeDossier)
        {
            using (var cnx = bdd.ConnecterSuperviseur())
                return new BRIDATOTableAvancement_dossier(cnx).EstBloquePourRestauration(codeDossier);
        }

        /// <summary>
        /// Enregistre l'avancement des dossiers tel que rendu par le traitement (indicateurs et
        /// commentaire).
        /// </summary>
        public void ResetAvancementDossierATraiter(BRIDATOEnrAvancement_dossier[] avancements)
        {
            using (var cnx = bdd.ConnecterSuperviseur())
                new BRIDATOTableAvancement_dossier(cnx).SauvegardeEnregistrements(avancements);
        }

        /// <summary>Demande le calcul des bulletins du dossier.</summary>
        public void DemanderCalculBulletins(BRIDATOEnrAdresse dossier)
        {
            using (var cnx = bdd.ConnecterSuperviseur())
            {
                var table = new BRIDATOTableAvancement_dossier(cnx);
                var avancement = table.Recuperer("ADR_ID=" + dossier.idId).FirstOrDefault()
                    ?? new BRIDATOEnrAvancement_dossier { idAdr = dossier.idId, sCodeAdr = dossier.sCode };
                avancement.bBulletinACalculer = true;
                table.SauvegardeEnregistrement(avancement);
            }
        }

        /// <summary>Indique si une fiche de paramétrage est disponible pour le dossier.</summary>
        public void AffecterFicheParamDispo(int idAdr, bool dispo)
        {
            using (var cnx = bdd.ConnecterSuperviseur())
            {
                var table = new BRIDATOTableAvancement_dossier(cnx);
                var avancement = table.Recuperer("ADR_ID=" + idAdr).FirstOrDefault() ?? new BRIDATOEnrAvancement_dossier { idAdr = idAdr };
                avancement.bFicheParamDispo = dispo;
                table.SauvegardeEnregistrement(avancement);
            }
        }
    }
}

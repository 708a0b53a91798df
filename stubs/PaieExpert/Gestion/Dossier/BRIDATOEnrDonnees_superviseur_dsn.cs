// Stand-in for BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrDonnees_superviseur_dsn /
// BRIDATOTableDonnees_superviseur_dsn of the payroll engine (vendor assembly): one monthly DSN of a
// file's payroll base and its state (table DONNEES_SUPERVISEUR_DSN).
using System;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Gestion.Dossier
{
    public class BRIDATOTableDonnees_superviseur_dsn : BRIDATOTable<BRIDATOEnrDonnees_superviseur_dsn>
    {
        public BRIDATOTableDonnees_superviseur_dsn(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrDonnees_superviseur_dsn);
    }

    [BRIDATOAttributTableBdd("DONNEES_SUPERVISEUR_DSN", false)]
    public class BRIDATOEnrDonnees_superviseur_dsn : BRIDATOEnr
    {
        /// <summary>
        /// Etat d'une DSN : calculée, générée en attente de signature, certificat de conformité
        /// reçu ou refusé.
        /// </summary>
        public enum EtatDsn
        {
            Calculee = 1,
            SignWait = 2,
            CertifOK = 3,
            CertifKO = 4
        }

        [BRIDATOAttributRubriqueBdd(sBrut: "DSN_ID", bClef: true, iLongueur: 5)]
        private long private_idDsn = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "DSN_PERIODE", iLongueur: 1)]
        private string private_sPeriode = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "DSN_I_ETAT", iLongueur: 13)]
        private int private_iEtat = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "DSN_I_NB_SALARIES", iLongueur: 13)]
        private int private_iNbSalaries = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "DSN_BRUT", iLongueur: 5)]
        private double private_dBrut = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "DSN_NET", iLongueur: 5)]
        private double private_dNet = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "DSN_COTISATIONS", iLongueur: 5)]
        private double private_dCotisations = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "DSN_FICHIER", iLongueur: 1)]
        private string private_sFichier = "";

        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableDonnees_superviseur_dsn);

        public long idDsn { get => private_idDsn; set { if (value != private_idDsn) { private_idDsn = value; AjouteHistoriqueModification("private_idDsn"); } } }
        /// <summary>Mois déclaré (AAAAMM).</summary>
        public string sPeriode { get => private_sPeriode; set { value = value ?? ""; if (value != private_sPeriode) { private_sPeriode = value; AjouteHistoriqueModification("private_sPeriode"); } } }
        public int iEtat { get => private_iEtat; set { if (value != private_iEtat) { private_iEtat = value; AjouteHistoriqueModification("private_iEtat"); } } }
        public int iNbSalaries { get => private_iNbSalaries; set { if (value != private_iNbSalaries) { private_iNbSalaries = value; AjouteHistoriqueModification("private_iNbSalaries"); } } }
        public double dBrut { get => private_dBrut; set { if (value != private_dBrut) { private_dBrut = value; AjouteHistoriqueModification("private_dBrut"); } } }
        public double dNet { get => private_dNet; set { if (value != private_dNet) { private_dNet = value; AjouteHistoriqueModification("private_dNet"); } } }
        public double dCotisations { get => private_dCotisations; set { if (value != private_dCotisations) { private_dCotisations = value; AjouteHistoriqueModification("private_dCotisations"); } } }
        /// <summary>Fichier DSN généré.</summary>
        public string sFichier { get => private_sFichier; set { value = value ?? ""; if (value != private_sFichier) { private_sFichier = value; AjouteHistoriqueModification("private_sFichier"); } } }
    }
}

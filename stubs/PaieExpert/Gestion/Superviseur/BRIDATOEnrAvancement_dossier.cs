// Stand-in for BRIDATO.PaieExpert.Gestion.Superviseur.BRIDATOEnrAvancement_dossier /
// BRIDATOTableAvancement_dossier of the payroll engine (vendor assembly): what remains to be done
// for a file (payslips, DSN), in the supervision base c_superviseur_paie (table AVANCEMENT_DOSSIER).
using System;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Gestion.Superviseur
{
    public class BRIDATOTableAvancement_dossier : BRIDATOTable<BRIDATOEnrAvancement_dossier>
    {
        public BRIDATOTableAvancement_dossier(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement() => typeof(BRIDATOEnrAvancement_dossier);

        public BRIDATOEnrAvancement_dossier[] Recuperer(string condition)
        {
            SQLSelectEnregistrements(condition, "ADR_ID", "");
            return enregistrements;
        }

        /// <summary>Vrai si le dossier (par son code) est bloqué pour une restauration.</summary>
        public bool EstBloquePourRestauration(string codeDossier)
            => SQLCompte("ADR_CODE=" + outilSQL.Quote(codeDossier) + " AND AVD_B_BLOQUE_RESTAURATION=1") > 0;
    }

    [BRIDATOAttributTableBdd("AVANCEMENT_DOSSIER", false)]
    public class BRIDATOEnrAvancement_dossier : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd(sBrut: "ADR_ID", bClef: true, iLongueur: 5)]
        private long private_idAdr = 0;
        [BRIDATOAttributRubriqueBdd(sBrut: "ADR_CODE", iLongueur: 1)]
        private string private_sCodeAdr = "";
        [BRIDATOAttributRubriqueBdd(sBrut: "AVD_B_BULLETIN_A_CALCULER", iLongueur: 1)]
        private bool private_bBulletinACalculer = false;
        [BRIDATOAttributRubriqueBdd(sBrut: "AVD_B_DSN_A_CALCULER", iLongueur: 1)]
        private bool private_bDsnACalculer = false;
        [BRIDATOAttributRubriqueBdd(sBrut: "AVD_B_DSN_A_GENERER", iLongueur: 1)]
        private bool private_bDsnAGenerer = false;
        [BRIDATOAttributRubriqueBdd(sBrut: "AVD_B_BLOQUE_RESTAURATION", iLongueur: 1)]
        private bool private_bBloqueRestauration = false;
        [BRIDATOAttributRubriqueBdd(sBrut: "AVD_B_FICHE_PARAM_DISPO", iLongueur: 1)]
        private bool private_bFicheParamDispo = false;
        [BRIDATOAttributRubriqueBdd(sBrut: "AVD_COMMENTAIRE", iLongueur: 1)]
        private string private_sCommentaire = "";

        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableAvancement_dossier);

        public long idAdr { get => private_idAdr; set { if (value != private_idAdr) { private_idAdr = value; AjouteHistoriqueModification("private_idAdr"); } } }
        public string sCodeAdr { get => private_sCodeAdr; set { value = value ?? ""; if (value != private_sCodeAdr) { private_sCodeAdr = value; AjouteHistoriqueModification("private_sCodeAdr"); } } }
        public bool bBulletinACalculer { get => private_bBulletinACalculer; set { if (value != private_bBulletinACalculer) { private_bBulletinACalculer = value; AjouteHistoriqueModification("private_bBulletinACalculer"); } } }
        public bool bDsnACalculer { get => private_bDsnACalculer; set { if (value != private_bDsnACalculer) { private_bDsnACalculer = value; AjouteHistoriqueModification("private_bDsnACalculer"); } } }
        public bool bDsnAGenerer { get => private_bDsnAGenerer; set { if (value != private_bDsnAGenerer) { private_bDsnAGenerer = value; AjouteHistoriqueModification("private_bDsnAGenerer"); } } }
        public bool bBloqueRestauration { get => private_bBloqueRestauration; set { if (value != private_bBloqueRestauration) { private_bBloqueRestauration = value; AjouteHistoriqueModification("private_bBloqueRestauration"); } } }
        public bool bFicheParamDispo { get => private_bFicheParamDispo; set { if (value != private_bFicheParamDispo) { private_bFicheParamDispo = value; AjouteHistoriqueModification("private_bFicheParamDispo"); } } }
        public string sCommentaire { get => private_sCommentaire; set { value = value ?? ""; if (value != private_sCommentaire) { private_sCommentaire = value; AjouteHistoriqueModification("private_sCommentaire"); } } }
    }
}
